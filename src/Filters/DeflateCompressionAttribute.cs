using System.Net.Http;
using System.Web.Http.Filters;
using Solnoro.WebApp.Areas.cms.Helpers;

namespace Solnoro.WebApp.Areas.cms.Filters
{
    public class DeflateCompressionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(HttpActionExecutedContext actContext)
        {
            
          
            HttpContent oldContent = actContext.Response.Content;
            byte[] result = oldContent == null ? null : oldContent.ReadAsByteArrayAsync().Result;
            byte[] compressed = result == null ? new byte[] { } : CompressionHelper.DeflateByte(result);
            actContext.Response.Content = new ByteArrayContent(compressed);
            actContext.Response.Content.Headers.Remove("Content-Type");
            actContext.Response.Content.Headers.Add("Content-encoding", "deflate");
            actContext.Response.Content.Headers.Add("Content-Type", "application/json"); // make sure the browser understands the content
            base.OnActionExecuted(actContext);
        }

    
    }
}
