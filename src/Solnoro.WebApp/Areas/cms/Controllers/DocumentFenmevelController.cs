/*
 * Serves documents to HTTP clients: it maps query-string input onto a document search, filters and
 * maps the results to list models, and returns them with a count in a PageResult. It also pages
 * documents of one library type by itself, reorders documents, reads and saves document settings,
 * and returns one document by id. Each action goes through the injected DocumentService, and
 * AutoMapper converts between the service types and the web models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Web.Http;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.WebApp.Areas.cms.Models.Documents;
using Solnoro.WebApp.Areas.cms.Models.Libraries;
using DocumentQuery = Solnoro.Cms.Media.Documents.DocumentQuery;
using LibraryService = Solnoro.Cms.Media.Core.LibraryService;
using Solnoro.Cms.Media.Documents;


namespace Solnoro.WebApp.Areas.cms.Controllers 
{
    public class DocumentFenmevelController : ApiController
    {
        private readonly DocumentService _documentService;
        private readonly LibraryService _libraryService;
        public DocumentFenmevelController(DocumentService documentService, LibraryService libraryService)
        {
            _documentService = documentService;
            _libraryService = libraryService;
        }
        
        [HttpGet]
        [Compress]
        public PageResult<Models.Documents.DocumentListModel> Query([FromUri] DocumentQueryInput input)
        {
            // Both branches run the same search. This one also keeps only documents whose library
            // type alias equals input.LibraryType, and that filter runs in memory after Search
            // returns.
            if (input.LibraryType != null)
            {
            var type = input.LibraryType;
                // The input is mapped onto DocumentQuery.Default as the destination, and Default
                // is also the fallback if the mapping returns null.
                var mappedQuery = AutoMapper.Mapper.Map<DocumentQueryInput, Cms.Media.Documents.DocumentQuery>(input, Cms.Media.Documents.DocumentQuery.Default) ?? Cms.Media.Documents.DocumentQuery.Default;
                    // Title is overwritten with the raw input only when the mapping left it
                    // non-null, so a null mapped title stays null.
                    if(mappedQuery.Title != null)
                        mappedQuery.Title = input.Title;
                    var libs = _documentService.Search(mappedQuery);
                    var titled = libs.ToList().Where(x => x.Title != null && x.Library.LibraryType.Alias == type);
                    var items = AutoMapper.Mapper.Map<IList<Cms.Media.Documents.DocumentItem>, IList<Models.Documents.DocumentListModel>>(titled.ToList()); 
                    // Count comes from the query's Paging.TotalCount after Search has run, not
                    // from how many items survived the filters.
                    return new PageResult<Models.Documents.DocumentListModel>
                    {
                        Items = items,
                        Count = mappedQuery.Paging.TotalCount
                    };
                    
            } 
            else
            {
                var mappedQuery = AutoMapper.Mapper.Map<DocumentQueryInput, Cms.Media.Documents.DocumentQuery>(input, Cms.Media.Documents.DocumentQuery.Default) ?? Cms.Media.Documents.DocumentQuery.Default;
                if(mappedQuery.Title != null)
                    mappedQuery.Title = input.Title;
                var libs = _documentService.Search(mappedQuery);
                var query = libs.ToList().Where(x => x.Title != null);
                var items = AutoMapper.Mapper.Map<IList<Cms.Media.Documents.DocumentItem>, IList<Models.Documents.DocumentListModel>>(query.ToList()); 
                return new PageResult<Models.Documents.DocumentListModel>
                {
                    Items = items,
                    Count = mappedQuery.Paging.TotalCount
                };
            }
            
        }
        
        [Compress]
        [HttpGet]
        public PageResult<Models.Documents.DocumentListModel> GetDocumentsByLibraryType(string type, int page)
        {
            // Filtering and ToList happen before paging, so Count is the number of titled
            // documents of this type across all pages.
            var documents = _documentService.GetDocumentsByLibraryType(type).Where(x => x.Title != null).ToList();
            // Pages hold 10 items: page 3 skips 20 and returns items 21 to 30. Page 0 or below
            // gives a negative skip, which LINQ treats as zero.
            var result = documents.Skip((page - 1) * 10).Take(10).ToList();
            var query = AutoMapper.Mapper.Map<IList<DocumentItem>, IList<DocumentListModel>>(result.ToList());
            return new PageResult<DocumentListModel>
            {
                Items = query,
                Count = documents.Count()

            };
            
        }
        
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Organize(OrganizeInput input)
        {
            // Members is passed straight to Organize, and the reply is a bare 200 once that call
            // returns.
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

        [ModelValidationFilter]
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage Settings(DocumentSettingsInput model)
        {
            var settings = _documentService.Settings;
            // PageSize is set before the mapping runs, so a mapped value for it would replace this
            // one. Save runs after both updates, and the reply is mapped from the saved object.
            settings.General.PageSize = model.GeneralPageSize;
            AutoMapper.Mapper.Map(model, settings);
            settings.Save();

            var newModel = AutoMapper.Mapper.Map<DocumentsSettings, DocumentSettingsModel>(settings);
            return Request.CreateResponse(HttpStatusCode.OK, newModel);
        }
        
        [Compress]
        [HttpGet]
        public DocumentModel Get(Guid id)
        {
            var document = _documentService.GetById(id);
            var model = AutoMapper.Mapper.Map<DocumentItem, DocumentModel>(document);
            return model;
        }

    }
}
