/*
 * Contract that composes an MvcMailMessage notification from a new-article model.
 */
using Mvc.Mailer;

namespace Solnoro.WebApp.Areas.Solnoro.Mailers.News
{
    public interface INewsMailer
    {
        MvcMailMessage CreateNotification(CreateNewArticleNotification model);
    }
}
