/*
 * Renders the admin area's home view for any authenticated user, passing the signed-in user looked
 * up by name and mapped to a UserModel with AutoMapper.
 */
using System.Web.Mvc;
using AutoMapper;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Users;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.WebApp.Areas.Solnoro.Models.Users;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers
{
	[Authorize]
	public class HomeController : Controller
	{
		private readonly UserService _userService;

		public HomeController(UserService userService)
		{
			_userService = userService;
		}

		// GET: Solnoro/Home
		public ActionResult Index()
		{
			var user = _userService.Get(User.Identity.Name);
			var model = Mapper.Map<User, UserModel>(user);

			return View(model);
		}
	}
}
