/*
 * Registers the "cms" area's default route, looking up controllers only in the area's own
 * namespace so same-named controllers elsewhere do not clash.
 */
using System.Web.Mvc;

namespace Solnoro.WebApp.Areas.cms
{
    public class CmsAreaRegistration : AreaRegistration
    {
        public override string AreaName
        {
            get { return "cms"; }
        }

        public override void RegisterArea(AreaRegistrationContext context)
        {
            // Action defaults to Index and id is optional, so "/cms/pages" runs
            // PagesController.Index.
            context.MapRoute(
                "cms_default",
                "cms/{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new[] { "Solnoro.WebApp.Areas.cms.Controllers" });
        }
    }
}
