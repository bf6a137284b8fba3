using System.IO;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Core
{
    public static class MediaService
    {
        /// <summary>
        /// Gets the folder of a library's files: _content/_media/&lt;library id&gt; in the site.
        /// </summary>
        public static string GetCollectionPath(Library library)
        {
            return Path.Combine(DataStore.MapPath("~/_content/_media"), library.ID.ToString());
        }
    }
}
