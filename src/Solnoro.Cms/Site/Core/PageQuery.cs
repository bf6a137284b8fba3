using Solnoro.Framework.Data;

namespace Solnoro.Cms.Site.Core
{
    public class PageQuery : Query
    {
        public static PageQuery Default
        {
            get { return new PageQuery(); }
        }

        /// <summary>
        /// Gets or sets the display name of the page type.
        /// </summary>
        public string PageType { get; set; }

        public string Title { get; set; }

        public string MenuName { get; set; }
    }
}
