using Mvc.Mailer;

namespace Solnoro.WebApp.Areas.Solnoro.Mailers.News
{
    public interface IAccountMailer
    {
        MvcMailMessage CreateNotification(CreateNewArticleNotification model);
    }
}
