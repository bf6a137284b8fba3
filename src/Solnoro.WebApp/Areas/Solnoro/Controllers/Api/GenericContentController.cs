/*
 * Exposes generic page content over Web API: paged search, lookups by content ID or by owning page
 * ID, and role-restricted create, edit and delete. Reads need only an authenticated caller. Each
 * action maps between input or view models and the GenericContent entity with AutoMapper and
 * leaves persistence to GenericContentService. Create also resolves the owning page through
 * PageService and attaches it before saving.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;

    using global::Solnoro.Cms.GenericContent.Core;
    using global::Solnoro.Cms.Site.Core;
    using global::Solnoro.Cms.Web.Http;
    using global::Solnoro.WebApp.Areas.Solnoro.Filters;
    using global::Solnoro.WebApp.Areas.Solnoro.Models.GenericContents;

    using AutoMapper;

    [Authorize]
    public class GenericContentController : ApiController
    {
        private readonly GenericContentService _genericContentService;
        private readonly PageService _pageService;

        public GenericContentController(GenericContentService genericContentService, PageService pageService)
        {
            _genericContentService = genericContentService;
            _pageService = pageService;
        }    

        [HttpGet]
        public PageResult<ContentListModel> Query([FromUri]ContentQueryInput input)
        {
            // Input is mapped onto GenericContentQuery.Default, falling back to Default when
            // mapping yields null.
            var query = AutoMapper.Mapper.Map<ContentQueryInput, GenericContentQuery>(input, GenericContentQuery.Default) ?? GenericContentQuery.Default;
            // Items with a null Title are dropped here, while Count below still comes from
            // query.Paging and so does not shrink with them.
            var newsArticles = _genericContentService.Search(query).ToList().Where(x => x.Title != null);
            var result = Mapper.Map<IList<global::Solnoro.Cms.GenericContent.GenericContent>, IList<ContentListModel>>(newsArticles.ToList());

            return new PageResult<ContentListModel>
            {
                Items = result,
                Count = query.Paging.TotalCount
            };
        }

        [HttpGet]
        public ContentModel Get(Guid id)
        {
            var genericContent = _genericContentService.GetById(id);
            return Mapper.Map<global::Solnoro.Cms.GenericContent.GenericContent, ContentModel>(genericContent);
        }

        [HttpGet]
        public ContentModel GetEdit(Guid id)
        {
            // Uses the service's editing lookup rather than GetById.
            var genericContent = _genericContentService.GetByIdForEditing(id);
            return AutoMapper.Mapper.Map<global::Solnoro.Cms.GenericContent.GenericContent, ContentModel>(genericContent);
        }

        [HttpGet]
        public ContentModel GetEditPage(Guid pageid)
        {
            // Looks up content by the page it belongs to rather than by its own ID.
            var genericContent = _genericContentService.GetByPageID(pageid);
            return AutoMapper.Mapper.Map<global::Solnoro.Cms.GenericContent.GenericContent, ContentModel>(genericContent);
        }

        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        [ModelValidationFilter]
        public HttpResponseMessage Create(ContentCreateInput newContent)
        {
            // The page ID reaches PageService.GetById typed as object; the first object assigned
            // to convertedPageId is replaced straight away.
            var pageid = newContent.PageID;
            object convertedPageId = new object();
            convertedPageId = pageid;
            var page = _pageService.GetById(convertedPageId);

            // Content is mapped into a new entity and then linked to the resolved page, so Page
            // comes from PageService rather than from the mapping.
            var genericContent = AutoMapper.Mapper.Map<ContentCreateInput, global::Solnoro.Cms.GenericContent.GenericContent>(newContent);
            genericContent.Page = page;
            _genericContentService.Save(genericContent);

            return Request.CreateResponse(
                HttpStatusCode.OK,
                AutoMapper.Mapper.Map<global::Solnoro.Cms.GenericContent.GenericContent, ContentModel>(genericContent));
        }

        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        [ModelValidationFilter]
        public ContentModel Edit(ContentEditInput newContent)
        {
            // Loads the stored content and maps the edit input onto it, so fields the mapping
            // leaves alone keep their values.
            var genericContent = _genericContentService.GetById(newContent.ID);
            AutoMapper.Mapper.Map<ContentEditInput, global::Solnoro.Cms.GenericContent.GenericContent>(newContent, genericContent);
            _genericContentService.Save(genericContent);

            // Returns the model directly rather than an HttpResponseMessage, so Web API serializes
            // it with status 200.
            return AutoMapper.Mapper.Map<global::Solnoro.Cms.GenericContent.GenericContent, ContentModel>(genericContent);
        }

        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Delete(Guid id)
        {
            // Delete takes the entity, so it is loaded by ID first.
            var genericContent = _genericContentService.GetById(id);

            _genericContentService.Delete(genericContent);

            return Request.CreateResponse(HttpStatusCode.OK);
        }
    }
}
