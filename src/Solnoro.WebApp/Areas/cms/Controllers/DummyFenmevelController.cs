/*
 * Answers a GET with 200 and a body whose Result is true, but only after blocking the request
 * thread for three seconds.
 */
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Threading;

namespace Solnoro.WebApp.Areas.cms.Controllers
{
    public class DummyFenmevelController : ApiController
    {
        // GET /api/<controller>
        [HttpGet]
        public HttpResponseMessage Check()
        {
            Thread.Sleep(3000);
            var result = new
            {
                Result = true
            };

            return Request.CreateResponse(HttpStatusCode.OK, result);
        }
    }
}
