/*
 * Authorization filter that sends unauthenticated users to a configured login page before the
 * standard authorize check runs.
 */
using System.Web;
using System.Web.Mvc;

namespace Solnoro.WebApp.Areas.Solnoro.Filters
{
    public class SolnoroAuthorize : AuthorizeAttribute
    {
        public string LoginPage { get; set; }

        public override void OnAuthorization(AuthorizationContext filterContext)
        {
            // When LoginPage is empty, unauthenticated users get only the base check's result.
            if (!string.IsNullOrWhiteSpace(this.LoginPage) && 
                !filterContext.HttpContext.User.Identity.IsAuthenticated)
            {
                filterContext.HttpContext.Response.Redirect(this.LoginPage);
            }
            base.OnAuthorization(filterContext);

        }
    }
}
