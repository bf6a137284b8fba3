/*
 * Serves image listings for the CMS over HTTP. The query actions turn request input into a service
 * search and keep only items whose library is an image library in one workflow status. They then
 * wrap the AutoMapper-mapped results in list models. Query and QueryGallery share the same steps
 * and differ only in the status they keep, Aktivan versus Draft, while QueryAll skips paging
 * entirely. Organize is the one write action and is limited to the listed roles.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media.Images;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.WebApp.Areas.cms.Models.Images;
using Solnoro.Cms.Media;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Classifications.Core;
using Solnoro.WebApp.Areas.cms.Models.Libraries;

#endregion

namespace Solnoro.WebApp.Areas.cms.Controllers
{
    public class ImageFenmevelController : ApiController
    {
        #region Constructor

        private readonly ImageService _imageService;
        private readonly LabelService _labelService;
        private readonly LibraryService _libraryService;

        public ImageFenmevelController(ImageService imageService, LibraryService libraryService, LabelService labelService)
        {
            _imageService = imageService;
            _libraryService = libraryService;
            _labelService = labelService;
        }

        #endregion
        #region Query Methods

        /// <summary>
        /// Returns one page of images, plus the selected library if one was asked for, as a 200
        /// response.
        /// </summary>
        [HttpGet]
        [Compress]
        public HttpResponseMessage Query([FromUri] ImageQueryInput input)
        {
            var query = Mapper.Map<ImageQueryInput, ImageQuery>(input);
            // Overrides any page size sent in the request, so every search here asks for 32 items.
            query.Paging.PageSize = 32;

            // Library stays null when no LibraryID is sent, and the wrapper's Library is then
            // mapped from null.
            var library = input.LibraryID.HasValue ? _libraryService.GetById(input.LibraryID) : null;
            var path = _imageService.Settings.CachePath;

            var images = _imageService.Search(query).ToList();
            // Filtering runs on the page Search already returned, so a page can hold fewer than 32
            // images; for example, 32 found with 5 in inactive libraries gives 27.
            var filteredImages = images.ToList()
                .Where(x => x.Library.Type == MediaType.Image)
                .Where(x => x.Library.Status == WorkflowStatus.Aktivan)
                .ToList();

            // Paging is the query's own paging object, in whatever state Search leaves it.
            var model = new ImageListWrapper
            {
                Library = Mapper.Map<Library, LibraryListModel>(library),
                Images = Mapper.Map<IEnumerable<ImageItem>, IList<ImageListModel>>(filteredImages),
                Paging = query.Paging
            };

            // Return
            return Request.CreateResponse(HttpStatusCode.OK, model);
        }

        /// <summary>
        /// Loads every image from the service, applies the same image-library and Aktivan filter,
        /// and returns the mapped list without paging.
        /// </summary>
        [HttpGet]
        [Compress]
        public IQueryable<ImageListModel> QueryAll()
        {
            var path = _imageService.Settings.CachePath;


            var files = _imageService.GetAll().ToList();
            var filteredFiles = files.ToList()
                .Where(x => x.Library.Type == MediaType.Image)
                .Where(x => x.Library.Status == WorkflowStatus.Aktivan)
                .ToList();

            var resultFiles = Mapper.Map<IEnumerable<ImageItem>, IList<ImageListModel>>(filteredFiles);

            // The IQueryable wraps an in-memory list, so any further query on it runs in memory
            // rather than against the store.
            return resultFiles.AsQueryable();
        }
        [HttpGet]
        [Compress]
        public HttpResponseMessage QueryGallery([FromUri] ImageQueryInput input)
        {
            var query = Mapper.Map<ImageQueryInput, ImageQuery>(input);
            query.Paging.PageSize = 32;

            var library = input.LibraryID.HasValue ? _libraryService.GetById(input.LibraryID) : null;
            var path = _imageService.Settings.CachePath;

            var images = _imageService.Search(query).ToList();
            // Same filtering as Query, except that only libraries in Draft status are kept.
            var filteredImages = images.ToList()
                .Where(x => x.Library.Type == MediaType.Image)
                .Where(x => x.Library.Status == WorkflowStatus.Draft)
                .ToList();

            var model = new ImageListWrapper
            {
                Library = Mapper.Map<Library, LibraryListModel>(library),
                Images = Mapper.Map<IEnumerable<ImageItem>, IList<ImageListModel>>(filteredImages),
                Paging = query.Paging
            };

            // Return
            return Request.CreateResponse(HttpStatusCode.OK, model);
        }
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Organize(OrganizeInput input)
        {
            // Passes the posted members straight to the service and answers 200 with no body.
            _imageService.Organize(input.Members);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        #endregion

    }


}
