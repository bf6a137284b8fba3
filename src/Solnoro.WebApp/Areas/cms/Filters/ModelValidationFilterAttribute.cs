/*
 * Web API filter that stops an action whose bound model failed validation and answers instead with
 * each ModelState key mapped to its error messages, inside an Errors object. The status stays 200
 * OK, so clients must check the body for Errors.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace Solnoro.WebApp.Areas.cms.Filters
{
    public class ModelValidationFilterAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            if (!actionContext.ModelState.IsValid)
            {
                var errors = new Dictionary<string, IEnumerable<string>>();

                foreach (var state in actionContext.ModelState)
                {
                    // Every ModelState entry is copied, so a key without errors still appears with
                    // an empty list.
                    errors[state.Key] = state.Value.Errors.Select(e => e.ErrorMessage);
                }

                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.OK,
                   new
                   {
                        Errors= errors
                   });
            }
        }
    }


}
