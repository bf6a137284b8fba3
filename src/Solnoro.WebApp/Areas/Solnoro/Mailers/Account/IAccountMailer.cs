/*
 * Contract for composing account emails: each method builds an MvcMailMessage from a
 * password-reset, new-account or password-change model.
 */
using Mvc.Mailer;

namespace Solnoro.WebApp.Areas.Solnoro.Mailers.Account
{
    public interface IAccountMailer
    {
        MvcMailMessage PasswordReset(PasswordResetMailerModel model);

        MvcMailMessage CreateUser(CreateNewAccount model);

        MvcMailMessage ChangePassword(ChangePasswordMailerModel model);
    }
}
