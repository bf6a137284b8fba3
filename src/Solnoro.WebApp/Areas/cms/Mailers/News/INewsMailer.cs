using Mvc.Mailer;

namespace Solnoro.WebApp.Areas.cms.Mailers.News
{
    public interface IAccountMailer
    {
        MvcMailMessage CreateNotification(CreateNewMessageNotification model);
    }
}
