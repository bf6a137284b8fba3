/*
 * Tests for the admin and cms shell controllers, each starting on the empty store built by the
 * Site constructor. Users are saved through the resolved UserService. Controller<T> then builds a
 * controller whose HttpContext.Current request carries that user name; with no name the request is
 * anonymous. The culture test mixes direct MVC action calls with Web API posts sent through
 * Site.Post, so the library, image and labels it creates live in the same store that the three
 * Json actions read back.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Configuration;
using Solnoro.WebApp.Areas.Solnoro.Controllers;
using Solnoro.WebApp.Areas.Solnoro.Filters;
using Xunit;
using CmsApp = Solnoro.WebApp.Areas.cms.Controllers.AppController;
using CmsModel = Solnoro.WebApp.Areas.cms.Models.AppModel;
using En = Solnoro.WebApp.Areas.cms.Controllers.EnController;

namespace Solnoro.Tests.Users
{
    public class ShellJobsTests : Site
    {
        [Fact]
        public void Admin_shell_shows_the_signed_in_user_and_sends_others_to_the_login_page()
        {
            Service<UserService>().Save(new User { UserName = "admin@mail.example", FirstName = "John", LastName = "Doe" });

            // The principal carries only the user name and no roles, so the "John Doe" full name
            // must come from the User saved above under that name.
            var shell = (ViewResult)Controller<AppController>("admin@mail.example").Index();
            Assert.Equal("John Doe", ((WebApp.Areas.Solnoro.Models.AppModel)shell.Model).User.FullName);

            var controller = Controller<AppController>();
            // Calling Index directly skips MVC filters, so the class's SolnoroAuthorize attribute
            // is fetched and run by hand against an anonymous context.
            var filter = (SolnoroAuthorize)typeof(AppController).GetCustomAttributes(typeof(SolnoroAuthorize), false).Single();
            try
            {
                // Any HttpException raised while refusing the request is swallowed below, because
                // the test checks only the redirect location left on the response.
                filter.OnAuthorization(new AuthorizationContext(controller.ControllerContext, new ReflectedControllerDescriptor(typeof(AppController)).FindAction(controller.ControllerContext, "Index")));
            }
            catch (HttpException)
            {
            }
            // HttpContext.Current is still the anonymous request that Controller<AppController>()
            // created above, so its response holds the redirect.
            Assert.Equal("/solnoro/account/login", HttpContext.Current.Response.RedirectLocation);
        }

        [Fact]
        public void Cms_shells_show_the_user_when_signed_in_and_a_bare_view_otherwise()
        {
            Service<UserService>().Save(new User { UserName = "ana@mail.example", FirstName = "Ana", LastName = "Ras" });

            Assert.Equal("Ana Ras", ((CmsModel)((ViewResult)Controller<CmsApp>("ana@mail.example").Index()).Model).User.FullName);
            Assert.Equal("Ana Ras", ((CmsModel)((ViewResult)Controller<En>("ana@mail.example").Index()).Model).User.FullName);
            // With no signed-in user, both cms shells return a view with no model at all, not an
            // empty one.
            Assert.Null(((ViewResult)Controller<CmsApp>().Index()).Model);
            Assert.Null(((ViewResult)Controller<En>().Index()).Model);
        }

        [Fact]
        public void Set_culture_sets_the_default_culture_and_json_lists_the_images()
        {
            Controller<AppController>().SetCulture("en");
            Assert.Equal("en", ConfigHelper.LocalizationSection.Cultures.DefaultCulture);
            // Anonymous runs the action through the invoker with its filters, so both cms
            // SetCulture actions answer 401. The next assert shows the refusal comes before the
            // action runs, since the culture stays "en".
            Assert.Equal(401, Anonymous<CmsApp>("SetCulture"));
            Assert.Equal(401, Anonymous<En>("SetCulture"));
            Assert.Equal("en", ConfigHelper.LocalizationSection.Cultures.DefaultCulture);
            // Direct calls skip the filters, so both actions run and the last one wins: "de" is
            // overwritten by "fr".
            Controller<CmsApp>().SetCulture("de");
            Controller<En>().SetCulture("fr");
            Assert.Equal("fr", ConfigHelper.LocalizationSection.Cultures.DefaultCulture);

            // The library is created through Web API as Admin; Post asserts a success status
            // before the ID is read.
            var library = (System.Guid)Post("solnoro/api/library/Create", new { Title = "Photos", Type = "Image" }, Admin)["ID"];
            ((ImageController)Controller<ImageController>()).Upload(new WebApp.Areas.Solnoro.Models.Images.ImageUploadModel { LibraryID = library, File = Media.Files.Png("red.png", 4, 4) });
            var topics = Post("solnoro/api/classification/Create", new { ClassificationType = 1, Name = "Topics", Alias = "topics" }, Admin)["ID"];
            // The label ID is kept as a string because it is passed on as Football's ParentID and
            // as the image's label list.
            var sport = (string)Post("solnoro/api/label/Create", new { Name = "Sport", Alias = "sport", ClassificationID = topics }, Admin)["ID"];
            Post("solnoro/api/label/Create", new { Name = "Football", Alias = "football", ClassificationID = topics, ParentID = sport }, Admin);
            // Single holds because the store was emptied for this test and one image was uploaded.
            var image = Service<Cms.Media.Core.ImageService>().GetAll().Single();
            Controller<ImageController>().Edit(new WebApp.Areas.Solnoro.Models.Images.ImageEditModel { ID = image.ID, Title = "red", Labels = new[] { sport } });
            // The result is discarded; Get only asserts that the lookup by alias succeeds.
            Get("solnoro/api/classification/GetByAlias?alias=topics", Admin);

            foreach (var json in new[] { Controller<AppController>().Json(), Controller<CmsApp>().Json(), Controller<En>().Json() })
            {
                // Each JsonResult is written to a StringWriter through a bare HttpResponse, so the
                // JSON text can be parsed. The AppController built with nulls serves only to fill
                // the ControllerContext.
                var output = new System.IO.StringWriter();
                ((JsonResult)json).ExecuteResult(new ControllerContext(new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(output))), new System.Web.Routing.RouteData(), new AppController(null, null)));
                // Single asserts that exactly one image is listed.
                var item = Newtonsoft.Json.Linq.JToken.Parse(output.ToString()).Single();
                Assert.Equal("red", (string)item["Title"]);
                Assert.Equal("Photos", (string)item["Library"]["Title"]);
                // Only Sport is expected, since Football was created but never attached to the
                // image.
                Assert.Equal("Sport", (string)item["Labels"].Single()["Name"]);
            }
        }
    }
}
