/*
 * Web API filter that runs after an action and replaces the response body with a deflated copy
 * when the request's Accept-Encoding lists deflate. The body is read fully into memory and
 * compressed by CompressionHelper.DeflateByte. It is then set as new ByteArrayContent with deflate
 * encoding and a JSON content type.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http.Filters;
using Solnoro.WebApp.Areas.cms.Helpers;

namespace Solnoro.WebApp.Areas.cms.Filters
{
    public class DeflateCompressionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(HttpActionExecutedContext actContext)
        {
            // Only a response that the client accepts deflated is compressed; a failed action has none
            if (actContext.Response == null || !actContext.Request.Headers.AcceptEncoding.Any(x => x.Value.Equals("deflate", StringComparison.OrdinalIgnoreCase)))
                return;
            HttpContent oldContent = actContext.Response.Content;
            // The body is read synchronously by waiting on Result; a response with no content ends
            // up as an empty byte array below.
            byte[] result = oldContent == null ? null : oldContent.ReadAsByteArrayAsync().Result;
            byte[] compressed = result == null ? new byte[] { } : CompressionHelper.DeflateByte(result);
            actContext.Response.Content = new ByteArrayContent(compressed);
            // The new ByteArrayContent keeps none of the old content headers, so Content-Type is
            // set to application/json whatever the action produced.
            actContext.Response.Content.Headers.Remove("Content-Type");
            actContext.Response.Content.Headers.Add("Content-encoding", "deflate");
            actContext.Response.Content.Headers.Add("Content-Type", "application/json"); // make sure the browser understands the content
            base.OnActionExecuted(actContext);
        }

    
    }
}
