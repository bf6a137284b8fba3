using System.Collections.Generic;
using System.Linq;
using Solnoro.Cms.Site;

namespace Solnoro.Cms.Web.Mvc
{
    public enum CmsPageContextMode
    {
        Live
    }

    /// <summary>
    /// What the page view shows: the page, its template's layout, its widgets by section and its resources.
    /// </summary>
    public class CmsPageContext
    {
        public CmsPageContext(CmsPageContextMode mode)
        {
            Mode = mode;
        }

        public CmsPageContextMode Mode { get; private set; }

        public Page Page { get; private set; }

        /// <summary>
        /// Gets the layout file of the page's template, or null when the page has none.
        /// </summary>
        public string Layout { get; private set; }

        public ILookup<string, Widget> Widgets { get; private set; }

        public IList<PageResource> Resources { get; private set; }

        public CmsPageContext Build(Page page)
        {
            Page = page;
            Layout = page.Template != null ? page.Template.VirtualPath : null;
            Widgets = page.Widgets.ToLookup(x => x.Section);
            Resources = page.Resources;
            return this;
        }
    }

    public static class CmsPageHelper
    {
        /// <summary>
        /// Gets the view that shows a page through its template; one view serves every page.
        /// </summary>
        public static string CmsPagePath(System.Guid pageId)
        {
            return "~/Views/Shared/CmsPage.cshtml";
        }
    }
}
