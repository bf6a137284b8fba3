// Stand-in for MvcMailer's Mvc.Mailer.MvcMailMessage, which no registry serves: Send() renders the body from
// Views/<mailer>/<ViewName>.cshtml when a request is running and the view exists, and sends through SmtpClient.
using System.IO;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace Mvc.Mailer
{
    public class MvcMailMessage : MailMessage
    {
        public string ViewName { get; set; }

        internal string MailerName { get; set; }

        internal ViewDataDictionary ViewData { get; set; }

        public void Send()
        {
            if (HttpContext.Current != null && ViewName != null)
                RenderBody(new HttpContextWrapper(HttpContext.Current));

            using (var client = new SmtpClient())
            {
                var pickup = client.PickupDirectoryLocation;
                if (client.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory && pickup != null && pickup.StartsWith("~/"))
                {
                    client.PickupDirectoryLocation = HttpRuntime.AppDomainAppPath != null
                        ? Path.Combine(HttpRuntime.AppDomainAppPath, pickup.Substring(2))
                        : Path.GetFullPath(pickup.Substring(2));
                    Directory.CreateDirectory(client.PickupDirectoryLocation);
                }
                client.Send(this);
            }
        }

        private void RenderBody(HttpContextBase httpContext)
        {
            var routeData = new RouteData();
            routeData.Values["controller"] = MailerName;
            var controllerContext = new ControllerContext(httpContext, routeData, new EmptyController());
            var result = ViewEngines.Engines.FindView(controllerContext, ViewName, null);
            if (result.View == null)
                return;
            using (var writer = new StringWriter())
            {
                var viewContext = new ViewContext(controllerContext, result.View, ViewData, new TempDataDictionary(), writer);
                result.View.Render(viewContext, writer);
                result.ViewEngine.ReleaseView(controllerContext, result.View);
                Body = writer.ToString();
                IsBodyHtml = true;
            }
        }

        private class EmptyController : ControllerBase
        {
            protected override void ExecuteCore()
            {
            }
        }
    }
}
