/*
 * Exposes Web API endpoints for video libraries: paged search with the optional owning library,
 * removing a library with its videos, saving and editing YouTube entries, reordering, live YouTube
 * search and the video settings. Actions delegate to VideoService and LibraryService and map
 * between domain objects and view models with AutoMapper. Only some actions carry role checks; the
 * class itself has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Google.GData.YouTube;
using Solnoro.Cms.Classifications;
using Solnoro.Cms.Classifications.Core;
using Solnoro.Cms.Media;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media.Video;
using Solnoro.Cms.Users;
using Solnoro.WebApp.Areas.Solnoro.Models;
using Solnoro.WebApp.Areas.Solnoro.Models.Images;
using Solnoro.WebApp.Areas.Solnoro.Models.Libraries;
using Solnoro.WebApp.Areas.Solnoro.Models.Videos;

namespace Solnoro.WebApp.Areas.Solnoro.Controllers.Api
{
    public class VideoController : ApiController
    {
        private readonly LibraryService _libraryService;
        private readonly VideoService _videoService;

        public VideoController(VideoService videoService, LibraryService libraryService)
        {
            _videoService = videoService;
            _libraryService = libraryService;
        }

        [HttpGet]
        public HttpResponseMessage Query([FromUri]VideoQueryInput input)
        {
            // Paging is taken from this same query object after Search runs, so it must be the
            // instance passed to Search and placed in the wrapper.
            var query = Mapper.Map<VideoQueryInput, VideoQuery>(input);

            Library library = null;
            // The library is looked up only when an id is supplied; otherwise null is mapped into
            // the wrapper's Library.
            if (input.LibraryID.HasValue)
            {
                library = _libraryService.GetById(input.LibraryID.Value);
            }

            var videos = _videoService.Search(query).ToList();

            var modelVideo = new VideoListWrapper
            {
                Library = Mapper.Map<Library, LibraryListModel>(library),
                Videos = Mapper.Map<IEnumerable<VideoItem>, IList<VideoListModel>>(videos),
                Paging = query.Paging
            };

            return Request.CreateResponse<VideoListWrapper>(HttpStatusCode.OK, modelVideo);
        }


        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage RemoveLibrary(Guid id)
        {
            var lib = _libraryService.GetById(id);
            var videos = _videoService.GetForLibrary(id);
            // Each video is reloaded by GuidID before deletion. Entries whose Extension is exactly
            // youtube skip DeleteFile, but every video record is deleted.
            foreach (var v in videos)
            {
                if (v.Extension != "youtube")
                    _videoService.DeleteFile(_videoService.GetById(v.GuidID));
                _videoService.Delete(_videoService.GetById(v.GuidID));
            }

            // The library's directory and record are removed only after all of its videos have
            // been processed.
            _libraryService.DeleteDirectory(lib);
            _libraryService.Delete(lib);

            return Request.CreateResponse(HttpStatusCode.OK, new { Success = true });
        }

        /// <summary>
        /// No verb or role attribute is applied here. Every mapped item is attached to the one
        /// library loaded from LibraryID and saved individually.
        /// </summary>
        public HttpResponseMessage SaveYouTubeVideo(VideoCreateList model)
        {
            var list = Mapper.Map<IList<VideoCreateModel>, IList<VideoItem>>(model.Videos);
            var library = _libraryService.GetById(model.LibraryID);
            foreach (var item in list)
            {
                item.Library = library;
                _videoService.Save(item);
            }

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost]
        public HttpResponseMessage EditYouTube(VideoEditModel model)
        {
            var video = _videoService.GetById(model.ID);
            // Posted values overwrite the loaded video in place before it is saved again.
            Mapper.Map(model, video);
            _videoService.Save(video);

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Organize(OrganizeInput input)
        {
            _videoService.Organize(input.Members);
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        [HttpGet]
        public HttpResponseMessage SearchYoutTube(string q)
        {
            // A new provider is created per request, and its VideoItem results are returned as
            // they are, without mapping to a view model.
            var provider = new YouTubeProvider();
            var videos = provider.Search(new YouTubeQuery() { Query = q });

            return Request.CreateResponse<IEnumerable<VideoItem>>(HttpStatusCode.OK, videos);
        }
        #region Settings

        [HttpGet]
        public HttpResponseMessage Settings()
        {
            var options = _videoService.Settings;
            var model = Mapper.Map<VideoSettings, VideoSettingsModel>(options);

            return Request.CreateResponse<VideoSettingsModel>(HttpStatusCode.OK, model);
        }

        [Filters.ModelValidationFilter]
        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage Settings(VideoSettingsInput model)
        {
            var options = _videoService.Settings;
            // Copies the input onto the live settings object, saves it, then returns a fresh map
            // of that same object.
            Mapper.Map(model, options);

            _videoService.Settings.Save();

            var updatedModel = Mapper.Map<VideoSettings, VideoSettingsModel>(options);
            return Request.CreateResponse<VideoSettingsModel>(HttpStatusCode.OK, updatedModel);
        }

        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators")]
        public HttpResponseMessage RemoveSettings()
        {
            _videoService.Settings.Delete();
            return Request.CreateResponse(HttpStatusCode.OK);
        }

        #endregion

    }
}
