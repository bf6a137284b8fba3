/*
 * Search criteria for page text blocks: a title pattern and a page ID, where Guid.Empty means any
 * page.
 */
using System;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.GenericContent.Core
{
    public class GenericContentQuery : Query
    {
        public static GenericContentQuery Default
        {
            get { return new GenericContentQuery(); }
        }

        public string Title { get; set; }

        public Guid PageID { get; set; }
    }
}
