/*
 * Exposes Web API actions over libraries and library types. Reads go through LibraryService or
 * LibraryTypeService and are mapped with AutoMapper into list or detail models. Writes build or
 * load the domain entity, save it through the matching service and return the mapped result. The
 * class-level Authorize requires a signed-in user for every action, and the create, status and
 * delete actions also require the Administrator or Administrators role. CreateType reads the
 * current user from UserService to set the new type's owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media;
using Solnoro.Cms.Modules.Media.Core;
using Solnoro.Cms.Users.Core;
using Solnoro.Cms.Web.Http;
using Solnoro.Framework;
using Solnoro.WebApp.Areas.Solnoro.Filters;
using Solnoro.WebApp.Areas.Solnoro.Models.Libraries;
using Solnoro.WebApp.Areas.Solnoro.Models.GLibraries;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    [Authorize]
    
    public class LibraryController : ApiController
    {
        /// <summary>
        /// Services are injected once through the constructor; each action uses them directly, and
        /// the controller holds no other state.
        /// </summary>
        private readonly LibraryService _libraryService;
        private readonly LibraryTypeService _libraryTypeService;
        private readonly UserService _userService;
        public LibraryController(LibraryService libraryService, LibraryTypeService libraryTypeService, UserService userService)
        {
            _libraryService = libraryService;
            _libraryTypeService = libraryTypeService;
            _userService = userService;
        }
        /// <summary>
        /// Toggles a library's workflow status and returns the new value as { Status }. Aktivan or
        /// Draft become NeAktivan, and any other status becomes Aktivan. The library is saved
        /// before the response is built.
        /// </summary>
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage StatusLista(Guid id)
        {
            var library = _libraryService.GetById(id);

            if (library.Status == WorkflowStatus.Aktivan || library.Status==WorkflowStatus.Draft)
            {
                library.Status = WorkflowStatus.NeAktivan;
                _libraryService.Save(library);
                return Request.CreateResponse(HttpStatusCode.OK, new { Status = library.Status });
            }
            else
            {
                library.Status = WorkflowStatus.Aktivan;
                _libraryService.Save(library);
                return Request.CreateResponse(HttpStatusCode.OK, new { Status = library.Status });
            }
        }
        [HttpGet]
        public IQueryable<LibraryListModel> All()
        {
            // Loads every library, then drops those with a null Title in memory before mapping.
            // The mapped list is wrapped with AsQueryable, so any further querying runs in memory
            // over the mapped models.
            IList<Library> list = _libraryService.GetAll();
            var results = Mapper.Map<IEnumerable<Library>, IList<LibraryListModel>>(list.ToList().Where(x => x.Title != null));
            return results.AsQueryable();
        }
        [HttpGet]
        public LibraryModel Get(Guid id)
        {
            var library = _libraryService.GetById(id);
            return Mapper.Map<Library, LibraryModel>(library);
        }
        [HttpGet]
        public IQueryable<LibraryListModel> GetByLibraryType(Guid librarytype)
        {
            // Unlike All and GetByType, no null-Title filter is applied here, so untitled
            // libraries of this type are returned too.
            var list = _libraryService.GetByLibraryType(librarytype);
            var results = Mapper.Map<IEnumerable<Library>, IList<LibraryListModel>>(list);
            return results.AsQueryable();
        }
        [HttpGet]
        public IQueryable<LibraryListModel>GetByType(string type)
        {
            // The type string is matched against MediaType display names, so callers must send the
            // display name.
            var mediaType = Enumeration.FromDisplayName<MediaType>(type);
            var list = _libraryService.GetByType(mediaType);
            var results = Mapper.Map<IEnumerable<Library>, IList<LibraryListModel>>(list.ToList().Where(x => x.Title != null));
            return results.AsQueryable();
        }

        [ModelValidationFilter]
        [Authorize(Roles = "Administrator,Administrators")]
        [HttpPost]
        public HttpResponseMessage Create(LibraryCreateInput input)
        {
            // Builds the entity straight from the input. Radnici is joined with commas: ["a", "b"]
            // becomes "a,b", and a null list stays null. LibraryType is looked up only when
            // LibraryTypeID has a value and is left null otherwise. Status falls back to Aktivan.
            var library = new Library
            {
                Title = input.Title,
                Type = Enumeration.FromDisplayName<MediaType>(input.Type),
                Status = (WorkflowStatus)input.Status ?? WorkflowStatus.Aktivan,
                OdjelID = input.OdjelID,
                Radnici = input.Radnici == null ? null : string.Join(",", input.Radnici),
                ArDatum = input.ArDatum,
                LibraryType = input.LibraryTypeID.HasValue ? _libraryTypeService.GetById(input.LibraryTypeID.Value) : null
            };
            _libraryService.Save(library);
            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<Library, LibraryModel>(library));
        }

        [ModelValidationFilter]
        [Authorize(Roles = "Administrator,Administrators")]
        [HttpPost]
        public HttpResponseMessage CreateType(LibraryTypeCreateModel input)
        {
            var lib = new LibraryType
            {
                Title = input.Title,
                Alias = input.Alias
            };
            // The owner is the user returned by Current for this request, and it is set before
            // saving so it is stored with the new type.
            var user = _userService.Current();
            lib.Owner = user;
            _libraryTypeService.Save(lib);
            return Request.CreateResponse(HttpStatusCode.OK, Mapper.Map<LibraryType, LibraryTypeModel>(lib));
        }
        [HttpGet]
        public LibraryTypeModel GetType(Guid id)
        {
            var lib = _libraryTypeService.GetById(id);
            return Mapper.Map<LibraryType, LibraryTypeModel>(lib);
        }
        [HttpGet]
        public PageResult<LibraryTypeListModel> QueryType([FromUri] LibraryTypeQueryInput input)
        {
            // Input values are mapped onto LibraryTypeQuery.Default as the destination, and
            // Default is used again if the mapping yields null.
            LibraryTypeQuery query = Mapper.Map<LibraryTypeQueryInput, LibraryTypeQuery>(input, LibraryTypeQuery.Default) ?? LibraryTypeQuery.Default;
            // Page size is always forced to 50, replacing whatever the input mapping set.
            query.Paging.PageSize = 50;
            var libraryTypes = _libraryTypeService.Search(query);
            var results = Mapper.Map<IList<LibraryType>, IList<LibraryTypeListModel>>(libraryTypes.ToList());
            // Count is read from the query's paging after Search has run, so it carries the total
            // recorded on the query rather than the number of items in this page.
            return new PageResult<LibraryTypeListModel>
            {
                Items = results,
                Count = query.Paging.TotalCount
            };
        }
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage DeleteType(Guid id)
        {
            // Responds with 200 and no body once Delete returns.
            var libraryType = _libraryTypeService.GetById(id);
            _libraryTypeService.Delete(libraryType);
            return Request.CreateResponse(HttpStatusCode.OK);
        }
    }
}
