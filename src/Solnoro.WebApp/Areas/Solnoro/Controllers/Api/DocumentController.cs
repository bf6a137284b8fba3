/*
 * Web API endpoints for documents that search with paged results, reorder documents, and read,
 * update or delete document settings. Each action maps its input through AutoMapper into service
 * types, calls DocumentService, and maps the results back to view models. Write actions require an
 * authorized role, and settings changes are made on the service's Settings object before it is
 * saved or deleted.
 */
using Solnoro.Cms.Media;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media.Documents;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.Solnoro.Models.Documents;
using Solnoro.WebApp.Areas.Solnoro.Models.Libraries;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    public class DocumentController : ApiController
    {
        readonly DocumentService _documentService;
        readonly LibraryService _libraryService;

        public DocumentController(DocumentService documentService, LibraryService libraryService)
        {
            _documentService = documentService;
            _libraryService = libraryService;
        }

        [HttpGet]
        public PageResult<DocumentListModel> Query(
            [FromUri] DocumentQueryInput input)
        {
            // Input fields are mapped onto DocumentQuery.Default, and if the mapping yields null
            // the default query is used as is.
            var query = AutoMapper.Mapper.Map<
                DocumentQueryInput, DocumentQuery>(
                    input, DocumentQuery.Default) ?? DocumentQuery.Default;

            var items = _documentService.Search(query);

            // Items with a null title are dropped after the search has run.
            items = items.ToList().Where(x => x.Title != null);

            var itemModels = AutoMapper.Mapper.Map<
                IList<DocumentItem>, IList<DocumentListModel>>(items.ToList());

            // Count is the query's paging total, read after Search, rather than the size of the
            // filtered page.
            var result = new PageResult<DocumentListModel>
            {
                Items = itemModels,
                Count = query.Paging.TotalCount
            };
            return result;
        }

        /// <summary>
        /// Reordering is open to the worker role as well as administrators, unlike the settings
        /// writes below.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Organize(OrganizeInput input)
        {
            _documentService.Organize(input.Members);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpGet]
        public HttpResponseMessage Settings()
        {
            var settings = _documentService.Settings;
            var model = AutoMapper.Mapper.Map<DocumentsSettings, DocumentSettingsModel>(settings);

            return Request.CreateResponse(HttpStatusCode.OK, model);
        }

        [Filters.ModelValidationFilter]
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage Settings(DocumentSettingsInput model)
        {
            var settings = _documentService.Settings;
            // The page size is set by hand, then the rest of the input is mapped onto the same
            // settings object before Save.
            settings.General.PageSize = model.GeneralPageSize;
            AutoMapper.Mapper.Map<DocumentSettingsInput, DocumentsSettings>(model, settings);
            _documentService.Settings.Save();

            var resultModel = AutoMapper.Mapper.Map<DocumentsSettings, DocumentSettingsModel>(settings);

            return Request.CreateResponse(HttpStatusCode.OK, resultModel);
        }

        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage RemoveSettings()
        {
            // Deletes the stored settings and returns OK with no body.
            _documentService.Settings.Delete();

            return Request.CreateResponse(HttpStatusCode.OK);
        }
    }
}
