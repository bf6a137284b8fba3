/*
 * Holds two Web API action filters. The first makes sure the membership database exists and
 * connects WebSecurity to the solnoro_User table before an action runs. It does this work once per
 * application, using LazyInitializer and static fields shared by every use of the attribute. The
 * second filter stops an action whose model state is invalid and answers with the field errors
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Web;
using System.Web.Http.Filters;
using Solnoro.WebApp.Areas.Solnoro.Models.Account;
using WebMatrix.WebData;

namespace Solnoro.WebApp.Areas.Solnoro.Filters
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public sealed class HttpInitializeSimpleMembershipAttribute : ActionFilterAttribute
    {
        private static SimpleMembershipInitializer _initializer;
        private static object _initializerLock = new object();
        private static bool _isInitialized;

        /// <summary>
        /// The initializer is built only while the flag is false and the lock is held, so
        /// concurrent first requests run it once. If construction throws, the flag stays false and
        /// a later request tries again.
        /// </summary>
        public override void OnActionExecuting(System.Web.Http.Controllers.HttpActionContext actionContext)
        {
            // Ensure ASP.NET Simple Membership is initialized only once per app start
            LazyInitializer.EnsureInitialized(ref _initializer, ref _isInitialized, ref _initializerLock);
        }
        private class SimpleMembershipInitializer
        {
            public SimpleMembershipInitializer()
            {
                // With the EF initializer turned off for UserContext, EF does not create or change
                // this database by itself; only the explicit step below creates it.
                Database.SetInitializer<UserContext>(null);

                try
                {
                    using (var context = new UserContext())
                    {
                        if (!context.Database.Exists())
                        {
                            // Create the SimpleMembership database without Entity Framework migration schema
                            ((IObjectContextAdapter)context).ObjectContext.CreateDatabase();
                        }
                    }

                    // This must come after the database exists. autoCreateTables adds missing
                    // membership tables, keyed on the UserID and UserName columns.
                    WebSecurity.InitializeDatabaseConnection("ApplicationServices", "solnoro_User", "UserID", "UserName", autoCreateTables: true);
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException("The ASP.NET Simple Membership database could not be initialized. For more information, please see http://go.microsoft.com/fwlink/?LinkId=256588", ex);
                }
            }
        }
    }

    public class ModelValidationFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(System.Web.Http.Controllers.HttpActionContext actionContext)
        {
            if (!actionContext.ModelState.IsValid)
            {
                var errorDictionary = new Dictionary<string, IEnumerable<string>>();

                foreach (var keyModelStatePair in actionContext.ModelState)
                {
                    errorDictionary[keyModelStatePair.Key] = keyModelStatePair.Value.Errors.Select(e => e.ErrorMessage);
                }

                // Setting Response skips the action, but the status stays 200 OK, so callers have
                // to read the ErrorModel body to detect a validation failure.
                actionContext.Response = actionContext.Request.CreateResponse(System.Net.HttpStatusCode.OK, new ErrorModel<Dictionary<string, IEnumerable<string>>>(errorDictionary));


            }
        }
    }
}
