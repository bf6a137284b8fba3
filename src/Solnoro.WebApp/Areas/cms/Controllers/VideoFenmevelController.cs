/*
 * Web API endpoints for the CMS video library: a paged video search, a reordering call limited to
 * certain roles, and a YouTube search. Query maps the URI input to a VideoQuery and loads the
 * library named by LibraryID, if one is given. It returns that library, the mapped videos and the
 * query's paging in one VideoListWrapper.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using AutoMapper;
using Solnoro.Cms.Media.Core;
using Solnoro.Cms.Media.Video;
using Solnoro.WebApp.Areas.cms.Filters;
using Solnoro.WebApp.Areas.cms.Models.Videos;
using Solnoro.WebApp.Areas.cms.Models.Libraries;
using Solnoro.Cms.Media;

namespace Solnoro.WebApp.Areas.cms.Controllers
{
  
    public class VideoFenmevelController : ApiController
    {
        private readonly  LibraryService _libraryService;
        private readonly  VideoService _videoService;

        public VideoFenmevelController(VideoService videoService, LibraryService libraryService)
        {
            _videoService = videoService;
            _libraryService = libraryService;
        }

       [HttpGet]
        [Compress]
        public HttpResponseMessage Query([FromUri] VideoQueryInput input)
        {
            var query = Mapper.Map<VideoQueryInput, VideoQuery>(input);

            // The library is looked up only when LibraryID has a value; otherwise library stays
            // null and is passed to the mapper as null.
            var library = input.LibraryID.HasValue ? _libraryService.GetById(input.LibraryID) : null;

            // ToList runs the search once, and the results are materialized before mapping.
            var pages = _videoService.Search(query).ToList();


            // Paging is read from the query object after Search, so any totals the search writes
            // into it reach the client.
            return Request.CreateResponse(HttpStatusCode.OK, new VideoListWrapper
            {
                Library = Mapper.Map<Library, LibraryListModel>(library),
                Videos = Mapper.Map<IEnumerable<VideoItem>, IList<VideoListModel>>(pages),
                Paging = query.Paging
            });
        }

        [HttpPost]
        [Authorize(Roles = "Administrator,Administrators,Radnik")]
        public HttpResponseMessage Organize(OrganizeInput input){
            // The posted Members are handed to VideoService.Organize as they are; the
            // Administrator, Administrators and Radnik roles may call this action.
            _videoService.Organize(input.Members);
            return Request.CreateResponse(HttpStatusCode.OK);

        }

        [HttpGet]
        [Compress]
        public HttpResponseMessage SearchYoutTube(string q)
        {
            // A new YouTubeProvider is created for each call; the raw q text becomes the GData
            // query's Query, and the provider's result is returned unchanged.
            var provider = new YouTubeProvider();
            var result = provider.Search(new Google.GData.YouTube.YouTubeQuery(){ Query = q});
            return Request.CreateResponse(HttpStatusCode.OK, result);
        }
    }
}
