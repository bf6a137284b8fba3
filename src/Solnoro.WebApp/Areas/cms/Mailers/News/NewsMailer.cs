/*
 * Builds notification mail messages through Mvc.Mailer: a CreateNewMessageNotification carries the
 * subject, body, view name and recipient, and NewsMailer copies these into an MvcMailMessage and
 * renders the named view with that model.
 */
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;
using Mvc.Mailer;

namespace Solnoro.WebApp.Areas.cms.Mailers.News
{
    public class CreateNewMessageNotification
    {
        /// <summary>
        /// Defaults can be overwritten by the caller before the model reaches CreateNotification.
        /// </summary>
        public CreateNewMessageNotification()
        {
            Subject = "Pitanje korisnika sistema";
            ViewName = "Pitanje";
        }

        public string Subject { get; set; }
        public string Body { get; set; }
        public string ViewName { get; set; }
        public string Email { get; set; }
        public string From { get; set; }
    }

    public class NewsMailer : MailerBase
    {
        public MvcMailMessage CreateNotification(CreateNewMessageNotification model)
        {
            return Populate(x =>
            {
                x.Subject = model.Subject;
                x.Body = model.Body;
                x.ViewName = model.ViewName;
                // Email must be a valid address, since MailAddressCollection.Add throws on null,
                // empty or malformed input.
                x.To.Add(model.Email);
                // Gives the view named by ViewName the whole notification as its model.
                ViewData.Model = model;
            });
        }
    }
}
