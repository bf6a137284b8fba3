/*
 * Shows the login form and signs users in through WebSecurity, then redirects to the page that
 * asked for the login.
 */
using System.Web.Mvc;
using Solnoro.WebApp.Areas.Solnoro.Models.Account;
using WebMatrix.WebData;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers
{
    public class AccountController : Controller
    {
        [HttpGet]
        public ActionResult Login(string returnUrl)
        {
            ViewBag.ReturnUrl = returnUrl;
            return View();
        }

        [HttpPost]
        [ValidateInput(false)]
        public ActionResult Login(LoginModel model, string returnUrl)
        {
            // Only a local returnUrl is followed; any other value, null included, redirects to
            // /solnoro/app.
            if (ModelState.IsValid && WebSecurity.Login(model.Email, model.Password, model.RememberMe))
                return Redirect(Url.IsLocalUrl(returnUrl) ? returnUrl : "/solnoro/app");

            // The same message covers an invalid model, an unknown e-mail and a wrong password.
            ModelState.AddModelError("", "The e-mail or password is wrong.");
            ViewBag.ReturnUrl = returnUrl;
            return View(model);
        }
    }
}
