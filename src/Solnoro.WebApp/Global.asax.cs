/*
 * At application start, runs the one-time setup in SolnoroStart.Start.
 */
using System.Web;

namespace Solnoro.WebApp
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            SolnoroStart.Start();
        }
    }
}
