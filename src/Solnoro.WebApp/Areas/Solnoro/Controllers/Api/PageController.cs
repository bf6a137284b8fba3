/*
 * Provides page queries, tree browsing, edit loading and reordering for the page hierarchy. Reads
 * come from PageService and are mapped to list or edit models. Reorder walks the posted tree
 * recursively and saves ordinals and parent links through PageService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Site;

using Solnoro.Cms.Site.Core;
using Solnoro.Cms.Users.Domain;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.Solnoro.Filters;
using Solnoro.WebApp.Areas.Solnoro.Models.Pages;
using Solnoro.Framework;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    [Authorize]
    public class PageController : ApiController
    {

        private readonly PageService _pageService;
        private readonly SiteService _siteService;
        public PageController(PageService pageService,SiteService siteService)
        {
            _pageService = pageService;
            _siteService = siteService;
        }
        [HttpGet]
        public PageResult<PageListModel> Query([FromUri] PageQueryInput input)
        {
            // Input values are mapped onto PageQuery.Default, and Default is used again if the
            // mapping yields null.
            PageQuery query = Mapper.Map<PageQueryInput, PageQuery>(input, PageQuery.Default) ?? PageQuery.Default;
            var pages = _pageService.Search(query);
            // Untitled pages are dropped after the search, so Items can be shorter than Count.
            var filtered = pages.ToList().Where(x=>x.Title != null);
            var results = Mapper.Map<IList<Page>, IList<PageListModel>>(filtered.ToList());
            return new PageResult<PageListModel>
            {
                Items = results,
                Count = query.Paging.TotalCount
            };
        }
        [HttpGet]
        public PageResult<PageListModel> Top(Guid? parentID = null)
        {
            IList<Page> pages;
            // With a parent id, the children of that page are listed in the order Children holds
            // them, or an empty list when GetById returns null. Without a parent id, the top-level
            // pages are sorted by ordinal.
            if (parentID != null)
            {
                var top = _pageService.GetById(parentID.Value);
                 pages = top!=null? top.Children: new List<Page>();
            }
            else
            {
                var top = _pageService.GetTopPages();
                pages = _pageService.SortByOrdinal(top).ToList();
            }
            var filtered = pages.ToList().Where(x => x.Title != null);
            var results = Mapper.Map<IList<Page>, IList<PageListModel>>(filtered.ToList());
            // Count is taken before the null-Title filter, so it includes untitled pages.
            return new PageResult<PageListModel>
            {
                Items = results,
                Count = pages.Count
            };
        }
        [HttpGet]
        public HttpResponseMessage GetForEdit(Guid id)
        {
            var page = _pageService.GetById(id);
            var result = Mapper.Map<Page, PageEditInput>(page);
            // InternalRedirectID is filled from the redirect page's GuidID after mapping and stays
            // as mapped when there is no redirect.
            if (page.InternalRedirect != null)
                result.InternalRedirectID = page.InternalRedirect.GuidID;
            return Request.CreateResponse(HttpStatusCode.OK, result);
          
        }
        [HttpPost]
        public HttpResponseMessage Reorder(PageReorderListModel model)
        {
            // Top-level entries are processed with no parent.
            ReorderPage(model.Pages, null);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Ordinals restart at 1 within each sibling list. Each page is saved with no parent first;
        /// when a parent is given, it is then set, and the parent itself is saved. For A with
        /// children B and C, A gets ordinal 1 and no parent, then B gets 1 and C gets 2, both under
        /// A. Recursion goes depth first, one level per nested Children list.
        /// </summary>
        private void ReorderPage(IEnumerable<PageReorderModel> pages, Page parent)
        {
            var ordinal = 1;
            foreach (var page in pages)
            {
                var p = _pageService.GetById(new Guid(page.ID));
                p.Parent = null;
                p.Ordinal = ordinal++;
                _pageService.Save(p);
                if(parent!=null)
                {
                    p.Parent = parent;
                    _pageService.Save(parent);
                }

                if (page.Children.Count > 0)
                {
                    ReorderPage(page.Children, p);
                }     
            }
        }
    }
}
