/*
 * MVC authorize filter that first redirects unauthenticated users to LoginPage, when that is set,
 * and then runs the standard AuthorizeAttribute checks.
 */
using System.Web;
using System.Web.Mvc;

namespace Solnoro.WebApp.Areas.cms.Filters
{
    public class SolnoroAuthorize : AuthorizeAttribute
    {
        public string LoginPage { get; set; }

        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            if (!string.IsNullOrWhiteSpace(LoginPage))
            {
                if (!filterContext.HttpContext.User.Identity.IsAuthenticated)
                {
                    filterContext.HttpContext.Response.Redirect(LoginPage);
                }
            }
            // The base check still runs after a redirect, so its Roles and Users rules apply as
            // usual.
            base.OnAuthorization(filterContext);
        }
    }
}
