/*
 * Read-only HTTP endpoints over media libraries and library types. Each action fetches entities
 * from LibraryService or LibraryTypeService, narrows them in memory, and maps them to list or
 * detail models through AutoMapper. Several list actions drop entries whose Title is null before
 * mapping. The paged library actions use 10 items per page with 1-based page numbers, while
 * QueryType forces 50 per page onto its search query.
 */
using AutoMapper;
using Newtonsoft.Json.Linq;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Media;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Modules.Media.Core;
using Solnoro.Cms.Web.Http;
using Solnoro.Framework;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.WebApp.Areas.cms.Models.GLibraries;
using Solnoro.WebApp.Areas.cms.Models.Libraries;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Solnoro.Cms.Users.Core;
namespace Solnoro.WebApp.Areas.cms.Controllers
{
    public class LibraryFenmevelController : ApiController
    {
        private readonly LibraryService _libraryService;
        private readonly LibraryTypeService _libraryTypeService;
        private readonly UserService _userService;


        public LibraryFenmevelController(LibraryService libraryService, LibraryTypeService libraryTypeService,UserService userService)
        {
            this._libraryService = libraryService;
            this._libraryTypeService = libraryTypeService;
            this._userService = userService;
        }

        [Compress]
        [HttpGet]
        public IQueryable<LibraryListModel> All()
        {
            var item = _libraryService.GetAll();

            // ToList pulls every library into memory first, so the null-Title filter runs in LINQ
            // to Objects.
            var result = Mapper.Map<IEnumerable<Library>, IList<LibraryListModel>>(item.ToList().Where(x => x.Title != null));

            return result.AsQueryable();
            
        }


        [HttpGet]
        [Compress]
        public LibraryModel Get(Guid id)
        {
            var item = _libraryService.GetById(id);

            return Mapper.Map<Library, LibraryModel>(item);
        }


        [Compress]
        [HttpGet]
        public IQueryable<LibraryListModel> GetByLibraryType(Guid librarytype)
        {
            var item = _libraryService.GetByLibraryType(librarytype);

            var result = Mapper.Map<IEnumerable<Library>, IList<LibraryListModel>>(item);

            return result.AsQueryable();
            
        }


        [Compress]
        [HttpGet]
        public PageResult<LibraryListModel> GetByLibraryTypePage(Guid librarytype, int page)
        {

            // Materialized once so the same filtered list gives both the page slice and the total
            // Count; that total therefore excludes untitled entries.
            var future = _libraryService.GetByLibraryType(librarytype).Where(x=>x.Title != null).ToList();
            // Pages are 1-based: page 3 skips 20 and takes items 21 to 30. Page 0 or below gives a
            // negative skip, which Skip treats as zero, so the first 10 are returned.
            var item = future.Skip((page - 1) * 10).Take(10).ToList();

            var result = Mapper.Map<IList<Library>, IList<LibraryListModel>>(item.ToList());
            return new PageResult<LibraryListModel> { Items = result, Count = future.Count };
        }

        [HttpGet]
        [Compress]
        public LibraryTypeModel GetByAlias(string alias)
        {
            var item = _libraryTypeService.GetByAlias(alias);

            return Mapper.Map<LibraryType, LibraryTypeModel>(item);
        }

        [Compress]
        [HttpGet]
        public IQueryable<LibraryListModel> GetByLibraryTypePageAktivan(Guid librarytype, string aktivan)
        {

            var future = _libraryService.GetByLibraryType(librarytype);
            // Keeps only libraries whose status display name equals aktivan exactly; string == is
            // ordinal and case-sensitive, so a differently cased value matches nothing.
            var item = future.ToList().Where(library=>library.Status.DisplayName==aktivan);

            var result = Mapper.Map<IEnumerable<Library>, IList<LibraryListModel>>(item);
            return result.AsQueryable();
        }

        [HttpGet]
        [Compress]
        public IQueryable<LibraryListModel> GetByType(string type)
        {
            var mediatype = Enumeration.FromDisplayName<MediaType>(type);
            var items = _libraryService.GetByType(mediatype);

            // Images and videos are limited to Aktivan libraries; any other media type returns
            // every library of that type, whatever its status.
            if (mediatype == MediaType.Image || mediatype == MediaType.Video)
            {
                var item = items.ToList().Where(x => x.Status == WorkflowStatus.Aktivan);

                var result = Mapper.Map<IEnumerable<Library>, IList<LibraryListModel>>(item);
                return result.AsQueryable();
            }
            else
            {
                var result = Mapper.Map<IEnumerable<Library>, IList<LibraryListModel>>(items);

                return result.AsQueryable();
            }
        }


        [HttpGet]
        [Compress]
        public PageResult<LibraryListModel> GetByTypeDocuments(string type, int page)
        {
            var mediatype = Enumeration.FromDisplayName<MediaType>(type);
            var items = _libraryService.GetByTypePaging(mediatype);

            // Untitled entries are removed before paging, with the same 10-per-page arithmetic as
            // GetByLibraryTypePage.
            var item = items.ToList().Where(x=>x.Title != null).Skip((page-1)*10).Take(10).ToList();
            var result = Mapper.Map<IList<Library>, IList<LibraryListModel>>(item.ToList());

            // Count comes from the full sequence returned by GetByTypePaging, before the Title
            // filter, so it can exceed the number of titled items reachable by paging.
            return new PageResult<LibraryListModel>() { Items = result, Count = items.Count() };

        }

        [Compress]
        [HttpGet]
        public LibraryTypeModel GetType(Guid id)
        {
            var item = _libraryTypeService.GetById(id);

            return Mapper.Map<LibraryType, LibraryTypeModel>(item);

        }

        [Compress]
        [HttpGet]
        public PageResult<LibraryTypeListModel> QueryType([FromUri]LibraryTypeQueryInput input)
        {
            // Mapping onto LibraryTypeQuery.Default fills it with the input's values; the ?? falls
            // back to the default if the map yields null.
            var query = Mapper.Map<LibraryTypeQueryInput, LibraryTypeQuery>(input, LibraryTypeQuery.Default) ?? LibraryTypeQuery.Default;
            // Set after mapping, so the page size is 50 whatever the caller sends.
            query.Paging.PageSize = 50;
            var item = _libraryTypeService.Search(query);
            var result = Mapper.Map<IList<LibraryType>, IList<LibraryTypeListModel>>(item.ToList());

            return new PageResult<LibraryTypeListModel>() { Items = result, Count = query.Paging.TotalCount };
        }
    }
}
