/*
 * Web API endpoints for image items and their settings: fetching one image, paged searches scoped
 * to a library type name, reordering, reading, updating and deleting image settings, and exporting
 * every image to a JSON file. Each action delegates to the injected services and converts between
 * service objects and web models with AutoMapper's static Mapper. The two search actions differ
 * only in the type name they pass to the search and then apply again in memory. The settings
 * update strips spaces from the stored extension list, maps the input onto the same settings
 * object, saves it, and returns the updated values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Media;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media.Images;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using Solnoro.WebApp.Areas.Solnoro.Models.Images;
using Solnoro.WebApp.Areas.Solnoro.Models.Libraries;
using Newtonsoft.Json;
using Ranslant.JSON.Linq;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    public class ImageController : ApiController
    {
        private readonly ImageService _imageService;

        private readonly LabelService _labelService;
        private readonly LibraryService _libraryService;

        public ImageController(ImageService imageService, LibraryService libraryService, LabelService labelService)
        {
            _imageService = imageService;
            _libraryService = libraryService;
            _labelService = labelService;
        }

        [HttpGet]
        public ImageModel Get(Guid id)
        {
            var image = _imageService.GetById(id);
            var model = AutoMapper.Mapper.Map<ImageItem, ImageModel>(image);
            return model;
        }

        [HttpGet]
        public HttpResponseMessage eQuery([FromUri] ImageQueryInput input)
        {
            var query = AutoMapper.Mapper.Map<ImageQueryInput, ImageQuery>(input);
            // The page size is fixed at 20 whatever the caller sends; other paging values come
            // from the mapped input.
            query.Paging.PageSize = 20;
            // A library is looked up only when LibraryID is supplied; otherwise the wrapper's
            // Library is mapped from null.
            var library = input.LibraryID.HasValue
                ? _libraryService.GetById(input.LibraryID)
                : null;
            var path = _imageService.Settings.CachePath;
            const string type = "eImage";
            // The type name is set on the query so the search itself is scoped to "eImage" items.
            query.TypeName = type;
            var images = _imageService.Search(query).ToList();
            // The results are filtered again in memory to items whose library type name equals
            // "eImage" exactly, using case-sensitive ordinal string comparison.
            var filtered = images.Where(image => image.Library.Type.Name == type);
            var result = new ImageListWrapper
            {
                Library = AutoMapper.Mapper.Map<Library, LibraryListModel>(library),
                Images = AutoMapper.Mapper.Map<IEnumerable<ImageItem>, IList<ImageListModel>>(filtered),
                Paging = query.Paging
            };
            return Request.CreateResponse(HttpStatusCode.OK, result);
        }

        /// <summary>
        /// Same pipeline as eQuery, but the type name "Image" is used both for the search and for
        /// the in-memory library-type filter.
        /// </summary>
        [HttpGet]
        public HttpResponseMessage Query([FromUri] ImageQueryInput input)
        {
            var query = AutoMapper.Mapper.Map<ImageQueryInput, ImageQuery>(input);
            query.Paging.PageSize = 20;
            var library = input.LibraryID.HasValue
                ? _libraryService.GetById(input.LibraryID)
                : null;
            var path = _imageService.Settings.CachePath;
            const string type = "Image";
            query.TypeName = type;
            var images = _imageService.Search(query).ToList();
            var filtered = images.Where(image => image.Library.Type.Name == type);
            var result = new ImageListWrapper
            {
                Library = AutoMapper.Mapper.Map<Library, LibraryListModel>(library),
                Images = AutoMapper.Mapper.Map<IEnumerable<ImageItem>, IList<ImageListModel>>(filtered),
                Paging = query.Paging
            };
            return Request.CreateResponse(HttpStatusCode.OK, result);
        }

        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Organize(OrganizeInput input)
        {
            // The posted members are passed unchanged to the service, which applies the new
            // arrangement.
            _imageService.Organize(input.Members);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpGet]
        public HttpResponseMessage Settings()
        {
            var settings = _imageService.Settings;
            var model = AutoMapper.Mapper.Map<ImageSettings, ImageSettingsModel>(settings);
            return Request.CreateResponse(HttpStatusCode.OK, model);
        }


        [Filters.ModelValidationFilter]
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage Settings(ImageSettingsInput model)
        {
            var settings = _imageService.Settings;
            // Spaces are removed from the currently stored list before the input is mapped over
            // it, so "jpg, png" becomes "jpg,png".
            settings.AllowedExtensions = settings.AllowedExtensions.Replace(" ", "");
            AutoMapper.Mapper.Map(model, settings);
            _imageService.Settings.Save();
            // The response is built from the settings object after mapping and saving, so it
            // reflects the values just stored.
            var result = AutoMapper.Mapper.Map<ImageSettings, ImageSettingsModel>(settings);
            return Request.CreateResponse(HttpStatusCode.OK, result);
        }


        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage RemoveSettings()
        {
            _imageService.Settings.Delete();
            return Request.CreateResponse(HttpStatusCode.OK);
        }


        /// <summary>
        /// Only users in the listed roles can call this action. It writes a JSON object keyed by
        /// each image's GuidID to data.json under the area's scripts folder and returns the
        /// document. It returns null only when MapPath yields null or an empty string.
        /// </summary>
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public JDocument WriteJson()
        {
            var dataPath = HttpContext.Current.Server.MapPath("~/Areas/Solnoro/Scripts/App/images/json/data.json");

            if (dataPath != null)
                if (dataPath.Length != 0)
                {
                    var images = _imageService.GetAll();

                    var imageContent = new JDocument();

                    foreach (var imageItem in images)
                    {
                        // Both "thumb" and "image" point to the same relative path built from the
                        // library ID and the file name, for example library 7 and "a.jpg" give
                        // "../../_content/_media/7/a.jpg". "folder" carries the library title.
                        var image = new JObject(
                            new JObjectMember("thumb", new JString("../../_content/_media/" + imageItem.Library.ID + "/" + imageItem.FileName)),
                            new JObjectMember("image",
                                new JString("../../_content/_media/" + imageItem.Library.ID + "/" +
                                            imageItem.FileName)),
                            new JObjectMember("title", new JString(imageItem.Title)),
                            new JObjectMember("folder", new JString(imageItem.Library.Title))
                            );

                        imageContent.Add(imageItem.GuidID.ToString(), image);
                    }

                    // The file is written before the document is returned, so callers receive the
                    // same content that is on disk.
                    imageContent.Save(dataPath);

                    return imageContent;
                }
            return null;
        }
    }
}
