// Stand-in for MvcMailer's Mvc.Mailer.MvcMailMessage, which no registry serves: Send() renders the body from
// Views/<mailer>/<ViewName>.cshtml when a request is running and the view exists, and sends through SmtpClient.
using System;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Text;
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
            // MvcMailer's MailerBase.Populate renders the body from the view as soon as ViewName
            // is set; this stub waits for Send, renders only while a request is running, and
            // leaves the body as it was when the view is not found.
            if (HttpContext.Current != null && ViewName != null)
                RenderBody(new HttpContextWrapper(HttpContext.Current));

            using (var client = new SmtpClient())
            {
                // A pickup folder under the site ("~/...") is mapped here: SmtpClient takes only absolute folders.
                var smtp = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                if (smtp != null && smtp.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                {
                    var pickup = smtp.SpecifiedPickupDirectory.PickupDirectoryLocation;
                    client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
                    client.PickupDirectoryLocation = pickup.StartsWith("~/")
                        ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pickup.Substring(2))
                        : pickup;
                    Directory.CreateDirectory(client.PickupDirectoryLocation);
                    if (From == null)
                        From = new MailAddress(smtp.From);
                }
                Body = Body ?? string.Empty;
                BodyEncoding = BodyEncoding ?? Encoding.UTF8;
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
