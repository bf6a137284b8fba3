/*
 * Web API filters that make sure the WebMatrix Simple Membership database is set up before an
 * action runs. Each attribute keeps its own static instance, flag and lock and calls
 * LazyInitializer.EnsureInitialized. The initializer therefore runs at most once for each
 * attribute class in an app domain, through its parameterless constructor. If that constructor
 * throws, the flag stays false, so the next request tries again. The initializer turns off EF's
 * initializer for UserContext and creates the database if it is absent. It then binds WebSecurity
 * to the solnoro_User table on the ApplicationServices connection string, and any failure is
 * wrapped in an InvalidOperationException.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Threading;
using System.Web.Http.Controllers;
using Solnoro.WebApp.Areas.Solnoro.Models.Account;
using WebMatrix.WebData;
using System.Web.Http.Filters;


namespace Solnoro.WebApp.Areas.cms.Filters
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class HttpInitializeSimpleMembershipAttribute : ActionFilterAttribute
    {
        private static SimpleMembershipInitializer _initializer;
        private static bool _isInitialized;
        private static object _initializerLock = new object();

        public override void OnActionExecuting(HttpActionContext actionContext)
        {

            // The bool flag and the lock let exactly one thread build the initializer; the
            // instance itself is kept only so the flag pattern has a target.
            LazyInitializer.EnsureInitialized(ref _initializer, ref _isInitialized,
            ref _initializerLock);

        }

        private class SimpleMembershipInitializer
        {
            public SimpleMembershipInitializer()
            {
                // Passing null turns off EF's automatic initialization for UserContext, so only
                // the existence check below decides whether the database is created.
                Database.SetInitializer<UserContext>(null);

                try
                {
                    using (var context = new UserContext())
                    {
                        if (!context.Database.Exists())
                        {
                            ((IObjectContextAdapter)context).ObjectContext.CreateDatabase();
                        }
                    }

                    // UserID and UserName are the id and name columns of solnoro_User;
                    // autoCreateTables lets WebSecurity create its membership tables when they are
                    // missing.
                    WebSecurity.InitializeDatabaseConnection("ApplicationServices", "solnoro_User", "UserID", "UserName", autoCreateTables: true);

                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("The ASP.NET Simple Membership database could not be initialized. For more information, please see http://go.microsoft.com/fwlink/?LinkId=256588", ex);
                }
            }
        }
    }


    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class InitializeSimpleMembershipAttribute : ActionFilterAttribute
    {
        private static SimpleMembershipInitializer _initializer;
        private static bool _isInitialized;
        private static object _initializerLock = new object();

        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            // Ensure ASP.NET Simple Membership is initialized only once per app start
            LazyInitializer.EnsureInitialized(ref _initializer, ref _isInitialized, ref _initializerLock);
        }
    }

    /// <summary>
    /// Does the same steps as the nested initializer and is public so
    /// InitializeSimpleMembershipAttribute can build it; the two attributes keep separate flags, so
    /// each can trigger its own run.
    /// </summary>
    public class SimpleMembershipInitializer
    {
        public SimpleMembershipInitializer()
        {
            Database.SetInitializer<UserContext>(null);

            try
            {
                using (var context = new UserContext())
                {
                    if (!context.Database.Exists())
                    {
                        ((IObjectContextAdapter)context).ObjectContext.CreateDatabase();
                    }
                }

                WebSecurity.InitializeDatabaseConnection("ApplicationServices", "solnoro_User", "UserID", "UserName", autoCreateTables: true);

            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("The ASP.NET Simple Membership database could not be initialized. For more information, please see http://go.microsoft.com/fwlink/?LinkId=256588", ex);
            }
        }
    }
}
