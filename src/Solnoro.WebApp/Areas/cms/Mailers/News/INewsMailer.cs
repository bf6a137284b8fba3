/*
 * Contract that composes an MvcMailMessage notification from a new-message model for the cms area.
 */
using Mvc.Mailer;

namespace Solnoro.WebApp.Areas.cms.Mailers.News
{
    public interface INewsMailer
    {
        MvcMailMessage CreateNotification(CreateNewMessageNotification model);
    }
}
