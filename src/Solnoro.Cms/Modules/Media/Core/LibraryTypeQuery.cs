/*
 * Query for library types that adds a title filter to its base paging. Default gives a fresh query
 * with no title set.
 */
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Media.Core
{
    public class LibraryTypeQuery : Query
    {
        public static LibraryTypeQuery Default
        {
            get { return new LibraryTypeQuery(); }
        }

        public string Title { get; set; }
    }
}
