/*
 * Provides setup actions for a site, restricted to the two administrator role names: creating the
 * database, deleting every membership user, and seeding content. InitialData imports a posted
 * template and creates a home page with it. It then sets that page as the site root, adds an about
 * child and three sample widgets, and saves home again so the later additions are stored.
 * AddResources attaches a fixed set of scripts, styles and a meta tag to an existing page.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Solnoro.Cms.Site;
using Solnoro.Cms.Site.Core;
using Solnoro.Cms.Users.Core;
using Solnoro.Framework.Data;
using WebMatrix.WebData;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers
{
	[Authorize( Roles = "Administrator,Administrators" )]
	public class InstallController : Controller
	{
		private readonly PageService _pageService;
		private readonly UserService _userService;
		private readonly SiteService _siteService;
		private readonly TemplateService _templateService;

		
		public InstallController( PageService pageService, UserService userService, SiteService siteService, TemplateService templateService )
		{
			_pageService = pageService;
			_userService = userService;
			_siteService = siteService;
			_templateService = templateService;
		}

		public ActionResult CreateAll()
		{
			var existingUsers = Membership.GetAllUsers();
			foreach( MembershipUser user in existingUsers )
			{
				// Passing true also removes the user's related membership data. CreateAll only
				// clears users and then renders the Created view.
				Membership.DeleteUser( user.UserName, true );
			}
			return View( "Created" );
		}

		public ActionResult Create()
		{
			var session =  new SessionBuilder();
			session.CreateDatabase();

			return View();
		}

		public ActionResult ClearMembers()
		{
			var existingUsers = Membership.GetAllUsers();
			foreach( MembershipUser user in existingUsers )
			{
				// Same loop as CreateAll, but it renders this action's own view.
				Membership.DeleteUser( user.UserName, true );
			}

			return View();
		}

		[HttpGet]
		public ActionResult InitialData()
		{
			return View();
		}

		[HttpPost]
		public ActionResult InitialData( HttpPostedFileBase file )
		{
			// A post without a file just redisplays the form.
			if( file == null )
				return View( );

			// Current site
			var site = _siteService.GetCurrent();

			// Import template
			var template = _templateService.Import( Path.GetFileNameWithoutExtension( file.FileName ), file.InputStream );

			// Create home page
			var home = new Page( )
				{
					Alias = "home",
					Title = "Home",
					SiteInfo = site,
					Template = template
				};
			// Home is saved once before it becomes the root, and again below after the about child
			// and widgets are attached.
			_pageService.Save( home );

			// Set root page
			_siteService.SetRoot( home );

			// Create "about" child
			var about = new Page( )
				{
					Alias = "about",
					Title = "about",
					SiteInfo = site,
					Parent = home
				};
			// The about page gets the site and its parent link but no template.
			home.Children.Add( about );

			AddWidgets( home );

			_pageService.Save( home );

			return Content( "Installed initial data" );
		}

		private void AddWidgets( Page page )
		{
			// Two widgets go to the Body section and one to Side. Each gets controller and action
			// values in its WidgetData.
			var w1 = new Widget
				{
					Section = "Body",
					Title = "Widget 1",
					Page = page
				};
			var w2 = new Widget
				{
					Section = "Body",
					Title = "Widget 2",
					Page = page
				};
			var w3 = new Widget
				{
					Section = "Side",
					Title = "Widget 3",
					Page = page
				};

			w1.WidgetData.SetValue( "controller", "test" );
			w1.WidgetData.SetValue( "action", "index" );

			w2.WidgetData.SetValue( "controller", "test2" );
			w2.WidgetData.SetValue( "action", "index" );

			w3.WidgetData.SetValue( "controller", "test" );
			w3.WidgetData.SetValue( "action", "index" );

			page.Widgets.Add( w1 );
			page.Widgets.Add( w2 );
			page.Widgets.Add( w3 );
		}

		public ActionResult AddResources( Guid id )
		{
			// Nothing checks for existing entries, so each call appends all five resources again.
			var page = _pageService.GetById( id );
			page.Resources.Add( new ScriptResource
				{
					Scope = PageResourceScope.Head,
					Type = "text/javascript",
					Src = "/solnoro/headscript.js"
				} );

			page.Resources.Add( new ScriptResource
				{
					Scope = PageResourceScope.Body,
					Type = "text/javascript",
					Src = "/solnoro/bodyscript.js"
				} );

			page.Resources.Add( new StyleResource
				{
					Rel = "stylesheet",
					Href = "/content/site.css",
					Type = "text/css"
				} );

			page.Resources.Add( new StyleResource
				{
					Rel = "stylesheet",
					Href = "/content/bootstrap-responsive.css",
					Type = "text/css"
				} );

			page.Resources.Add( new MetaTag( )
				{
					Name = "description",
					Content = "Best CMS ever"
				} );

			_pageService.Save( page );

			return Content( "Resources added" );
		}
	}
}
