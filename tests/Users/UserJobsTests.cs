/*
 * Tests for sign-in, the user and role Web API, the stored settings and the signed-in user shown
 * by the home and mobile views. Each test starts on a fresh store from the Site constructor. The
 * API calls go through Site.Send, Get and Post; Get and Post also assert a success status, while
 * the refusal tests call Send directly to read the status code. SaveUser stores User records,
 * while WebSecurity and Roles calls create membership accounts and roles.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Newtonsoft.Json.Linq;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Data;
using Solnoro.WebApp.Areas.Solnoro.Controllers;
using Solnoro.WebApp.Areas.Solnoro.Models.Account;
using WebMatrix.WebData;
using Xunit;

namespace Solnoro.Tests.Users
{
    public class UserJobsTests : Site
    {
        /// <summary>
        /// LastName is fixed to "Doe", so the full name is always "&lt;firstName&gt; Doe". Roles is
        /// one plain string, "Members" unless given.
        /// </summary>
        private static User SaveUser(string userName, string firstName, string roles = "Members")
        {
            var user = new User { UserName = userName, FirstName = firstName, LastName = "Doe", Roles = roles };
            Service<UserService>().Save(user);
            return user;
        }

        [Fact]
        public void Sign_in_with_an_existing_account_sets_the_cookie_and_goes_to_the_shell()
        {
            // Login is given only this membership account and password; no User record is saved.
            WebSecurity.CreateAccount("ana@mail.example", "secret1");
            var controller = Controller<AccountController>();

            // With a null return URL the expected redirect is the admin shell, "/solnoro/app".
            var result = controller.Login(new LoginModel { Email = "ana@mail.example", Password = "secret1" }, null);

            Assert.Equal("/solnoro/app", Assert.IsType<RedirectResult>(result).Url);
            Assert.NotNull(HttpContext.Current.Response.Cookies[System.Web.Security.FormsAuthentication.FormsCookieName].Value);
        }

        [Fact]
        public void Sign_in_with_a_wrong_password_shows_the_form_again_with_an_error()
        {
            WebSecurity.CreateAccount("ana@mail.example", "secret1");
            var controller = Controller<AccountController>();

            // A return URL is given, yet the wrong password still yields the form view rather than
            // a redirect.
            var result = controller.Login(new LoginModel { Email = "ana@mail.example", Password = "wrong" }, "/solnoro/home");

            Assert.IsType<ViewResult>(result);
            Assert.False(controller.ModelState.IsValid);
        }

        [Fact]
        public void Api_calls_without_sign_in_are_refused()
        {
            // A null user makes Send use an anonymous principal with an empty name.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "solnoro/api/user/Current", null).StatusCode);
        }

        [Fact]
        public void Users_api_is_for_administrators_only()
        {
            // A signed-in user with only the Members role is refused with the same 401 as an
            // anonymous caller.
            Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Get, "solnoro/api/user/Query", As("ana@mail.example", "Members")).StatusCode);
        }

        [Fact]
        public void Current_get_and_get_edit_return_the_user()
        {
            var admin = SaveUser("admin@mail.example", "John", "Administrators");

            Assert.Equal("John Doe", (string)Get("solnoro/api/user/Current", Admin)["FullName"]);
            // The Roles string saved as "Administrators" comes back as a JSON array of one role.
            Assert.Equal(new[] { "Administrators" }, Get("solnoro/api/user/Get/" + admin.ID, Admin)["Roles"].Values<string>());
            Assert.Equal("admin@mail.example", (string)Get("solnoro/api/user/GetEdit/" + admin.ID, Admin)["UserName"]);
        }

        [Fact]
        public void Query_filters_pages_and_counts()
        {
            // The user names differ only by number, and all twelve share the first name "Ana"; Bob
            // is added as the only administrator.
            for (var i = 1; i <= 12; i++)
                SaveUser("ana" + i + "@mail.example", "Ana");
            SaveUser("bob@mail.example", "Bob", "Administrators");

            var page = Get("solnoro/api/user/Query?FirstName=ana&Page=2", Admin);
            var admins = Get("solnoro/api/user/Query?Roles=Administrators", Admin);

            // The lowercase filter "ana" matches the "Ana" names. Count is the total of matches,
            // not the page size: 12 match, and page 2 holds the 2 left after a first page of 10.
            Assert.Equal(12, (int)page["Count"]);
            Assert.Equal(2, page["Items"].Count());
            Assert.Equal("bob@mail.example", (string)admins["Items"].Single()["UserName"]);
        }

        [Fact]
        public void Settings_are_saved_and_read_back_after_a_restart()
        {
            // The default page size is 10 before anything is saved.
            Assert.Equal(10, (int)Get("solnoro/api/user/Settings", Admin)["PageSize"]);

            Post("solnoro/api/user/Settings", new { PageSize = 25 }, Admin);

            // Restart drops the in-memory store, so the next Get must read the saved value back
            // from its file.
            Restart();

            Assert.Equal(25, (int)Get("solnoro/api/user/Settings", Admin)["PageSize"]);
        }

        [Fact]
        public void Roles_are_listed_with_their_number_of_users()
        {
            // Role counts come from membership roles and accounts, so no SaveUser call is made
            // here.
            System.Web.Security.Roles.CreateRole("Administrators");
            System.Web.Security.Roles.CreateRole("Members");
            WebSecurity.CreateAccount("admin@mail.example", "secret1");
            System.Web.Security.Roles.AddUserToRole("admin@mail.example", "Administrators");

            var roles = Get("solnoro/api/roles/Index", Admin);
            var lookup = Get("solnoro/api/user/GetRoles", Admin);

            Assert.Equal(1, (int)roles.Single(x => (string)x["Role"] == "Administrators")["Users"]);
            Assert.Equal(0, (int)roles.Single(x => (string)x["Role"] == "Members")["Users"]);
            // The lookup is sorted first so that its order does not matter to the assert.
            Assert.Equal(new[] { "Administrators", "Members" }, lookup.Select(x => (string)x["Key"]).OrderBy(x => x));
        }

        [Fact]
        public void Home_and_mobile_show_the_signed_in_user()
        {
            SaveUser("admin@mail.example", "John", "Administrators");

            var home = (ViewResult)Controller<HomeController>("admin@mail.example").Index();
            var mobile = (ViewResult)Controller<WebApp.Areas.cms.Controllers.MobileController>("admin@mail.example").Index();

            // The home view's model is the user model itself, while the mobile view wraps it in
            // the cms AppModel.
            Assert.Equal("John Doe", ((WebApp.Areas.Solnoro.Models.Users.UserModel)home.Model).FullName);
            Assert.Equal("John Doe", ((WebApp.Areas.cms.Models.AppModel)mobile.Model).User.FullName);
        }

        [Fact]
        public void Dummy_checks_answer()
        {
            // The two dummy endpoints report under different property names, "Value" and "Result";
            // the second call sends no user.
            Assert.True((bool)Get("solnoro/api/dummy/check", Admin)["Value"]);
            Assert.True((bool)Get("solnoro/api/dummyfenmevel/check")["Result"]);
        }
    }
}
