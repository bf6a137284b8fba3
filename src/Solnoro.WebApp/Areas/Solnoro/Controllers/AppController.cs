/*
 * Serves the admin area's MVC shell page with the signed-in user's model, plus two JSON GET
 * actions: one that changes the default culture and one that lists all images. Access goes through
 * SolnoroAuthorize, which is given the login page path.
 */
using System.Web.Mvc;
using AutoMapper;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Users;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Configuration;
using Solnoro.WebApp.Areas.Solnoro.Filters;
using Solnoro.WebApp.Areas.Solnoro.Models;
using Solnoro.WebApp.Areas.Solnoro.Models.Users;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers
{
    [SolnoroAuthorize(LoginPage = "/solnoro/account/login")]
    public class AppController : Controller
    {
        private readonly UserService _userService;
        private readonly ImageService _imageService;
        public AppController(UserService userService, ImageService imageService)
        {
            _userService = userService;
            _imageService = imageService;
        }

        // GET: Solnoro/App
        public ActionResult Index()
        {
            var user = _userService.Get(User.Identity.Name);
            var model = Mapper.Map<User, UserModel>(user);
            var appModel = new AppModel
            {
                User = model
            };

            return View(appModel);
        }

        [HttpGet]
        public JsonResult SetCulture(string culture)
        {
          // Writes the culture to the shared localization configuration section rather than to the
          // current request, then echoes the value back.
          ConfigHelper.LocalizationSection.Cultures.DefaultCulture = culture;

          return Json(culture, JsonRequestBehavior.AllowGet);
        }
        [HttpGet]
        public ActionResult Json()
        {
          var images = _imageService.GetAll();
          // AllowGet is required because MVC refuses JSON responses to GET requests by default.
          return Json(images, JsonRequestBehavior.AllowGet);
        }
    }
}
