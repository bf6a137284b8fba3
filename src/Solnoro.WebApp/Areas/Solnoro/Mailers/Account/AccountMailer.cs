/*
 * Builds account mails with MvcMailer. Each mailer method copies the model's subject, view name
 * and recipient into the message and sets the model as ViewData.Model, so the view named by
 * ViewName can render its fields. The message is returned without being sent. The three model
 * classes set a default subject and view name in their constructors, which callers may overwrite
 * before building the mail.
 */
using Mvc.Mailer;

namespace Solnoro.WebApp.Areas.Solnoro.Mailers.Account
{
 public class AccountMailer : MailerBase { 

 public MvcMailMessage PasswordReset(PasswordResetMailerModel model)
{
    return Populate(x =>
    {
        x.Subject = model.Subject;
        x.ViewName = model.ViewName;
        // Email must be set, because the address collection rejects a null or empty address.
        x.To.Add(model.Email);
        ViewData.Model = model;
    });
}
 public MvcMailMessage CreateUser(CreateNewAccount model)
{
    return Populate(x =>
    {
        x.Subject = model.Subject;
        x.ViewName = model.ViewName;
        x.To.Add(model.Email);
        ViewData.Model = model;
    });
}
        public MvcMailMessage ChangePassword(ChangePasswordMailerModel model)
        {
            return Populate(x =>
            {
                x.Subject = model.Subject;
                x.ViewName = model.ViewName;
                x.To.Add(model.Email);
                ViewData.Model = model;
            });
        }
}

 public class ChangePasswordMailerModel
    {
        public ChangePasswordMailerModel()
        {
            Subject = "Your password has been changed";
            ViewName = "ChangePassword";
        }
        public string Subject { get; set; }
        public string ViewName { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

 /// <summary>
 /// Carries the user name, password and token for the CreateUser view.
 /// </summary>
 public class CreateNewAccount
    {
        public CreateNewAccount()
        {
            Subject = "Account on Solnoro platform";
            ViewName = "CreateUser";
        }
        public string Subject { get; set; }
        public string ViewName { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Token { get; set; }
    }

public class PasswordResetMailerModel
    {
        public PasswordResetMailerModel()
        {
            Subject = "Password reset";
            ViewName = "PasswordReset";
        }
        public string Subject { get; set; }
        public string ViewName { get; set; }
        public string Email { get; set; }
        public string Token { get; set; }
    }
}
