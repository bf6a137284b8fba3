/*
 * Turns a new-article notification model into a mail message sent to the model's email and
 * rendered from its named view.
 */
using Mvc.Mailer;

namespace Solnoro.WebApp.Areas.Solnoro.Mailers.News
{
    public class NewsMailer : MailerBase
    {
        public MvcMailMessage CreateNotification(CreateNewArticleNotification model)
        {
            return Populate(x =>
            {
                x.Subject = model.Subject;
                x.Body = model.Body;
                x.ViewName = model.ViewName;
                x.To.Add(model.Email);
                // Gives the named view the same model, so the template can read its fields.
                ViewData.Model = model;
            });
        }
    }
}
