// Stand-in for MvcMailer's Mvc.Mailer.MailerBase, which no registry serves: a mailer fills a message
// and keeps its ViewData for the view that renders the body.
using System;
using System.Web.Mvc;

namespace Mvc.Mailer
{
    public class MailerBase : ControllerBase
    {
        public MvcMailMessage Populate(Action<MvcMailMessage> action)
        {
            var message = new MvcMailMessage { MailerName = GetType().Name, ViewData = ViewData };
            action(message);
            return message;
        }

        protected override void ExecuteCore()
        {
        }
    }
}
