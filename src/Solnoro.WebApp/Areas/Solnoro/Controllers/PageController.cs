/*
 * Renders a CMS page live: it loads the page by ID, builds its page context, and passes that
 * context to the view path derived from the page's GuidID, with the title in ViewBag.
 */
using System;
using System.Web.Mvc;
using Solnoro.Cms.Site.Core;
using Solnoro.Cms.Web.Mvc;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers
{
	public class PageController : Controller
	{
		private readonly PageService _pageService;

		public PageController( PageService pageService )
		{
			_pageService = pageService;
		}

		public ActionResult Content( Guid id )
		{
			var page = _pageService.GetById( id );
			var cmsContext = new CmsPageContext( CmsPageContextMode.Live ).Build( page );
			ViewBag.Title = page.Title;

			return View( CmsPageHelper.CmsPagePath( page.GuidID ), cmsContext );
		}

		public ActionResult Toolbox()
		{
			return View( );
		}
	}
}
