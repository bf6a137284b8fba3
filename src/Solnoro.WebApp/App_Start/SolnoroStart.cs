using System.Linq;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using AutoMapper;

namespace Solnoro.WebApp
{
    /// <summary>
    /// Starts the application: routes, the dependency resolver and the mapper.
    /// </summary>
    public static class SolnoroStart
    {
        public static void Start()
        {
            AreaRegistration.RegisterAllAreas();
            RouteTable.Routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { action = "Index", id = UrlParameter.Optional },
                new[] { "Solnoro.WebApp.Controllers" });

            ViewEngines.Engines.Clear();
            ViewEngines.Engines.Add(new CaseInsensitiveViewEngine());

            var resolver = new SolnoroDependencyResolver();
            DependencyResolver.SetResolver(resolver);
            GlobalConfiguration.Configuration.DependencyResolver = resolver;

            var profiles = typeof(SolnoroStart).Assembly.GetTypes().Where(x => typeof(Profile).IsAssignableFrom(x) && !x.IsAbstract);
            Mapper.Initialize(config =>
            {
                // Only the maps the profiles declare, as AutoMapper 4 had: AutoMapper 8's inline maps fail on the
                // article profile's maps into string[] members.
                config.CreateMissingTypeMaps = false;
                foreach (var profile in profiles)
                    config.AddProfile((Profile)resolver.GetService(profile));
            });

            GlobalConfiguration.Configuration.EnsureInitialized();
        }
    }
}
