/*
 * Serves the mobile CMS page: Index fetches the signed-in user by identity name, maps it to a
 * UserModel and passes it to the view inside an AppModel.
 */
using System;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.WebApp.Areas.cms.Models;
using Solnoro.WebApp.Areas.cms.Models.Users;

namespace Solnoro.WebApp.Areas.cms.Controllers
{
    public class MobileController : Controller
    {
        private readonly UserService _userService;
        public MobileController(UserService userService)
        {
            _userService = userService;
        }

        public ActionResult Index()
        {
            var user = _userService.Get(User.Identity.Name);
            var _user = Mapper.Map<User, UserModel>(user);

            return View(new AppModel { User = _user });
        }

    

    }
   


}
