/*
 * Serves both MVC and Web API from one instance. It builds types from the two named assemblies
 * through their largest constructor, resolving each parameter through GetService in turn. Abstract
 * types, interfaces and all other types give null, which makes MVC and Web API use their own
 * defaults.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http.Controllers;
using System.Web.Http.Dependencies;
using System.Web.Mvc;

namespace Solnoro.WebApp
{
    /// <summary>
    /// Builds the application's own types through their constructors, for MVC and Web API: a new controller
    /// for each request, one instance of everything else (services, repositories, profiles) for the application.
    /// </summary>
    public class SolnoroDependencyResolver : System.Web.Mvc.IDependencyResolver, System.Web.Http.Dependencies.IDependencyResolver
    {
        private readonly ConcurrentDictionary<Type, object> _singletons = new ConcurrentDictionary<Type, object>();

        public object GetService(Type serviceType)
        {
            if (serviceType.IsAbstract || serviceType.IsInterface || !IsOwn(serviceType))
                return null;
            if (typeof(IController).IsAssignableFrom(serviceType) || typeof(IHttpController).IsAssignableFrom(serviceType))
                return Create(serviceType);
            // GetOrAdd may run Create more than once when threads race, but keeps and returns a
            // single result.
            return _singletons.GetOrAdd(serviceType, Create);
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return Enumerable.Empty<object>();
        }

        public IDependencyScope BeginScope()
        {
            // Returning itself makes every Web API request share the same singletons, and Dispose
            // does nothing, so they live as long as the application.
            return this;
        }

        public void Dispose()
        {
        }

        private static bool IsOwn(Type type)
        {
            var name = type.Assembly.GetName().Name;
            return name == "Solnoro.WebApp" || name == "Solnoro.Stubs";
        }

        private object Create(Type type)
        {
            // The constructor with the most parameters wins; a parameter whose type this resolver
            // does not build gets null, and a type with no public constructor makes First throw.
            var constructor = type.GetConstructors().OrderByDescending(x => x.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(x => GetService(x.ParameterType)).ToArray();
            return constructor.Invoke(arguments);
        }
    }
}
