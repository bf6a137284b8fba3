/*
 * Authenticated endpoint that waits three seconds, then answers OK with a wrapped true.
 */
using Solnoro.Cms.Router.Tree;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web;
using System.Web.Http;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    [Authorize]
    public class DummyController : ApiController
    {
        [HttpGet]
        public HttpResponseMessage Check()
        {
            // Blocks the request thread for 3000 ms.
            Thread.Sleep(3000);
            return Request.CreateResponse(HttpStatusCode.OK, new WrappedResult<bool>(true));
        }

    }
}
