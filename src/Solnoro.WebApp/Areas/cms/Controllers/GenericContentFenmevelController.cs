/*
 * Serves generic content to HTTP clients. Query maps query-string input onto the default
 * GenericContentQuery, falling back to that default when the mapping returns null, and runs the
 * GenericContentService search. It keeps items with a title and returns them as list models, with
 * the query's Paging.TotalCount as the count. Get looks content up by the id of the page it
 * belongs to, not by a content id, and maps it to the detail model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.GenericContent.Core;
using Solnoro.Cms.Site.Core;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.WebApp.Areas.cms.Models.GenericContents;
using ContentListModel = Solnoro.WebApp.Areas.cms.Models.GenericContents.ContentListModel;
using ContentModel = Solnoro.WebApp.Areas.cms.Models.GenericContents.ContentModel;
using ContentQueryInput = Solnoro.WebApp.Areas.cms.Models.GenericContents.ContentQueryInput;
using GenericContentQuery = Solnoro.Cms.GenericContent.Core.GenericContentQuery;
using GenericContentQueryInput = Solnoro.WebApp.Areas.cms.Models.GenericContents.ContentQueryInput;
using GenericContentService = Solnoro.Cms.GenericContent.Core.GenericContentService;
using System.Net.Http;
using GenericContent = Solnoro.Cms.GenericContent.GenericContent;


namespace Solnoro.WebApp.Areas.cms.Controllers
{
    public class GenericContentFenmevelController : ApiController
    {
        private readonly GenericContentService _genericContentService;
        private readonly PageService _pageService;
        public GenericContentFenmevelController(GenericContentService genericContentService, PageService pageService)
        {
            _genericContentService = genericContentService;
            _pageService = pageService;
        }

        [HttpGet]
        [Compress]
        public PageResult<Models.GenericContents.ContentListModel> Query([FromUri] ContentQueryInput input)
        {
            var mappedQuery = AutoMapper.Mapper.Map<ContentQueryInput, Cms.GenericContent.Core.GenericContentQuery>(input, Cms.GenericContent.Core.GenericContentQuery.Default) ?? Cms.GenericContent.Core.GenericContentQuery.Default;
            var libs = _genericContentService.Search(mappedQuery);
            // Removing untitled items after the search means Items can be shorter than the search
            // result and need not match Count.
            var titled = libs.ToList().Where(x => x.Title != null);
            var items = AutoMapper.Mapper.Map<IList<Cms.GenericContent.GenericContent>, IList<Models.GenericContents.ContentListModel>>(titled.ToList()); 
            return new PageResult<Models.GenericContents.ContentListModel>
            {
                Items = items,
                Count = mappedQuery.Paging.TotalCount
            };
        }

        [HttpGet]
        [Compress]
        public Models.GenericContents.ContentModel Get(Guid pageId)
        {
            // The argument is a page id passed to GetByPageID, and whatever that returns,
            // including null, goes straight to the mapper.
            var genericContent = _genericContentService.GetByPageID(pageId);
            return AutoMapper.Mapper.Map<Cms.GenericContent.GenericContent, Models.GenericContents.ContentModel>(genericContent);
        }

    }
}
