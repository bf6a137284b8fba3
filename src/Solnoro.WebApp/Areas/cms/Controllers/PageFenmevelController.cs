/*
 * Serves the CMS page tree: querying and listing pages, loading one for editing, and saving a new
 * order and nesting sent by the client. Listing actions drop pages with a null Title after
 * fetching, while their Count comes from the unfiltered source. Reorder walks the posted tree
 * recursively and rewrites each page's ordinal and parent through PageService. It also requires an
 * authenticated caller.
 */
using AutoMapper;
using Solnoro.Cms.Site;
using Solnoro.Cms.Site.Core;
using Solnoro.Cms.Web.Http;
using Solnoro.Framework;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.WebApp.Areas.cms.Models.Pages;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System;

namespace Solnoro.WebApp.Areas.cms.Controllers
{
    public class PageFenmevelController : ApiController
    {
        private readonly PageService _pageService;
        private readonly SiteService _siteService;

        public PageFenmevelController(PageService pageService, SiteService siteService)
        {
            this._pageService = pageService;
            this._siteService = siteService;
        }

        [HttpGet]
        [Compress]
        public PageResult<PageListModel> Query([FromUri]PageQueryInput input)
        {
            var query = Mapper.Map<PageQueryInput, PageQuery>(input, PageQuery.Default) ?? PageQuery.Default;

            var pages = _pageService.Search(query);

            IEnumerable<Page> newpages = pages.ToList().Where(x => x.Title != null);

            var result = Mapper.Map<IList<Page>, IList<PageListModel>>(newpages.ToList());

            return new PageResult<PageListModel> { Items = result, Count = query.Paging.TotalCount };
        }

        [HttpGet]
        [Compress]
        public PageResult<PageListModel> Top(int tip, Guid? parentID = null)
        {
            System.Collections.Generic.IList<Page> query;

            if (parentID != null)
            {
                var parent = _pageService.GetById(parentID.Value);
                // An unknown parent ID yields an empty list rather than a 404.
                query = parent != null ? parent.Children : new List<Page>();
            }
            else
            {
                // Without a parent, only top-level pages whose PageType value equals tip are
                // listed, in ordinal order.
                var topPages = _pageService.GetTopPages().Where(x=>x.PageType.Value == tip);
                query = _pageService.SortByOrdinal(topPages).ToList();
               
            }

            var newQuery = query.ToList().Where(x=>x.Title != null);

            var model = Mapper.Map<IList<Page>, IList<PageListModel>>(newQuery.ToList());

            return new PageResult<PageListModel> { Items = model, Count = query.Count };
        }

        [Compress]
        [HttpGet]
        public HttpResponseMessage GetForEdit(Guid id)
        {
            var page = _pageService.GetById(id);
            if (page == null)
                return Request.CreateResponse(HttpStatusCode.NotFound);

            var result = Mapper.Map<Page, PageModel>(page);

            // The redirect target is copied by hand as its GuidID; for pages without a redirect
            // the field keeps whatever the mapping produced.
            if (page.InternalRedirect != null)
                result.InternalRedirectID = page.InternalRedirect.GuidID;

            return Request.CreateResponse(HttpStatusCode.OK, result);
        }

        [HttpPost]
        [Authorize]
        public HttpResponseMessage Reorder(PageReorderListModel model)
        {
            ReorderPage(model.Pages);

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        private void ReorderPage(IEnumerable<PageReorderModel> pages, Page parent = null)
        {
            // Ordinals restart at 1 on each level: posting A with children B and C gives A ordinal
            // 1, B ordinal 1 and C ordinal 2, with B and C placed under A.
            var ordinal = 1;
            foreach (var item in pages)
            {
                // new Guid throws FormatException for an ID that is not a GUID string, which stops
                // the walk after the earlier pages were already saved.
                var page = _pageService.GetById(new Guid(item.ID));
                // Parent is cleared and the page saved first, so a page posted at the top level
                // ends up with no parent.
                page.Parent = null;

                page.Ordinal = ordinal++;

                _pageService.Save(page);

                if (parent != null)
                {
                    // For nested pages the parent link is set after that save and persisted by
                    // saving the parent, not the page itself.
                    page.Parent = parent;
                    _pageService.Save(parent);
                }

                if (item.Children.Count > 0)
                {
                    // Recurses with this page as the parent, so nesting of any depth is handled.
                    ReorderPage(item.Children, page);
                }
            }

        }
    }
}
