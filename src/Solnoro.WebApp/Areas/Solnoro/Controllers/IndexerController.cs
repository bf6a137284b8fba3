/*
 * Provides maintenance actions: rebuilding the Lucene index, creating the database, creating the
 * Administrators, Members and Users roles, creating a first administrator account, and sending a
 * test account e-mail. Install is the only action with an Authorize attribute. The class-level
 * InitializeSimpleMembership filter is applied to every action.
 */
using System.Net.Http;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Web.Security;
using Solnoro.Cms.Site;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Framework.Data;
using Solnoro.WebApp.Areas.Solnoro.Filters;
using System.Net.Http.Formatting;
using Solnoro.WebApp.Areas.Solnoro.Mailers.Account;
using WebMatrix.WebData;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers
{
    [InitializeSimpleMembership]
	public class IndexerController : Controller
	{
		private readonly UserService _userService;

		public IndexerController( UserService userService )
		{
			_userService = userService;
		}

		public ActionResult Reindex()
		{
			LuceneIndex.Reindex( );
			return Content( "1" );
		}

		[Authorize( Roles = "Administrator,Administrators" )]
		public ActionResult Install()
		{
			var session = new SessionBuilder();
			session.CreateDatabase();
			
			return Content( "1" );
		}

		public ActionResult SetRoles()
		{
			if( !Roles.RoleExists( "Administrators" ) )
				Roles.CreateRole( "Administrators" );
			if( !Roles.RoleExists( "Members" ) )
				Roles.CreateRole( "Members" );
			if( !Roles.RoleExists( "Users" ) )
				Roles.CreateRole( "Users" );
			// Returns no result, so the response is empty whether or not roles were created.
			return null;
		}

		public ActionResult Administrator()
		{
			if( !Roles.RoleExists( "Administrators" ) )
				Roles.CreateRole( "Administrators" );
			// Only the first administrator is created without signing in
			if( Roles.GetUsersInRole( "Administrators" ).Length > 0 && !User.IsInRole( "Administrators" ) )
				return new HttpUnauthorizedResult( );
			var user = new User( )
			{
				FirstName = "John",
				LastName = "Doe",
				UserName = "admin@mail.example",
				Roles = "Administrators"
			};

			_userService.Save( user );

			// The password comes from the Solnoro.AdminPassword app setting. The User record is
			// saved first, then the membership account and role are added for the same user name.
			WebSecurity.CreateAccount( user.UserName, WebConfigurationManager.AppSettings[ "Solnoro.AdminPassword" ] );
			Roles.AddUserToRole( user.UserName, "Administrators" );

			return Content( user.UserName );
		}

		public ActionResult Posalji()
		{
			var account = new CreateNewAccount()
			{
				Email = "user@mail.example",
				UserName = @"user@mail.example",
				Password = "<USER_PASSWORD>",
				
			};
			var mailer = new AccountMailer();
			mailer.CreateUser( account ).Send();
			// AllowGet is required because MVC refuses to return JSON to GET requests by default.
			return Json( 1, JsonRequestBehavior.AllowGet );
		}

	}
}
