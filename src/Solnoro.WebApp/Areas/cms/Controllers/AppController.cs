/*
 * Two MVC controllers with the same bodies serve the CMS shell page, a culture switch and a JSON
 * list of all images. Index looks up the signed-in user by identity name. When a user is found,
 * the view gets an AppModel holding the mapped UserModel; otherwise it gets no model. SetCulture
 * writes into the localization section reached through the static ConfigHelper, a setting shared
 * by both controllers rather than held per user.
 */
using System;
using System.Web.Mvc;
using AutoMapper;
using Solnoro.Cms.Media.Images;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Configuration;
using Solnoro.WebApp.Areas.cms.Models;
using Solnoro.WebApp.Areas.cms.Models.Users;

namespace Solnoro.WebApp.Areas.cms.Controllers
{
    public class AppController : Controller
    {
        private readonly UserService _userService;
        private readonly ImageService _imageService;
        public AppController(UserService userService, ImageService imageService)
        {
            _userService = userService;
            _imageService = imageService;
        }
    

        public ActionResult Index()
        {
            var newUser = _userService.Get(User.Identity.Name);
         
            // The null check covers a name with no matching user, and the view then renders
            // without a model.
            if (newUser != null)
            {
                 var _user = Mapper.Map<User, UserModel>(newUser);
                 return View(new AppModel { User =_user });
            }
          
            return View();
        }

        [HttpGet]
        [Authorize(Roles = "Administrator,Administrators")]
        public JsonResult SetCulture(string culture)
        {
            // Only administrators may change the culture; the string is stored as given and echoed
            // back as JSON.
            ConfigHelper.LocalizationSection.Cultures.DefaultCulture = culture;
            
            return Json(culture, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public ActionResult Json()
        {
           var items = _imageService.GetAll();
            // AllowGet is needed because MVC refuses to return JSON to a GET request by default.
            return Json(items, JsonRequestBehavior.AllowGet);
        }

  

    }
    /// <summary>
    /// Repeats AppController's actions under its own controller name; a change to one controller's
    /// behavior has to be copied to the other.
    /// </summary>
    public class EnController : Controller
    {
        private readonly UserService _userService;
        private readonly ImageService _imageService;
        public EnController(UserService userService, ImageService imageService)
        {
            _userService = userService;
            _imageService = imageService;
        }


        public ActionResult Index()
        {
            var newUser = _userService.Get(User.Identity.Name);

            if (newUser != null)
            {
                var _user = Mapper.Map<User, UserModel>(newUser);
                return View(new AppModel { User = _user });
            }

            return View();
        }

        [HttpGet]
        [Authorize(Roles = "Administrator,Administrators")]
        public JsonResult SetCulture(string culture)
        {
            ConfigHelper.LocalizationSection.Cultures.DefaultCulture = culture;

            return Json(culture, JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public ActionResult Json()
        {
            var items = _imageService.GetAll();
            return Json(items, JsonRequestBehavior.AllowGet);
        }



    }
    
}
