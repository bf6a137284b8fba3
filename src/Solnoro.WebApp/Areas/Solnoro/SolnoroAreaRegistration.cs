/*
 * Registers the Solnoro area, which adds a Web API route and an MVC route that share the solnoro
 * URL prefix.
 */
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace Solnoro.WebApp.Areas.Solnoro
{
    public class SolnoroAreaRegistration : AreaRegistration 
    {
        public override string AreaName 
        {
            get 
            {
                return "Solnoro";
            }
        }

        public override void RegisterArea(AreaRegistrationContext context) 
        {
            var config = GlobalConfiguration.Configuration;
            // Web API routes go on the global HttpConfiguration because the area context maps MVC
            // routes only; id may be omitted, as in solnoro/api/news/list.
            config.Routes.MapHttpRoute(
                name: "SolnoroApi",
                routeTemplate: "solnoro/api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );
            // Controller lookup covers the area's and the root Controllers namespaces, so a root
            // controller such as ArticleController also answers Solnoro/Article/List.
            context.MapRoute(
                "Solnoro_default",
                "Solnoro/{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional }, new[] { "Solnoro.WebApp.Areas.Solnoro.Controllers", "Solnoro.WebApp.Controllers" }
            );
        }
    }
}
