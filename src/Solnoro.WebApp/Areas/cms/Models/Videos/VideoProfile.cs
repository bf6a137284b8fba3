/*
 * Registers maps from VideoItem to the list and detail models, and from the search input to a
 * VideoQuery.
 */
using AutoMapper;
using Solnoro.Cms.Media.Video;

namespace Solnoro.WebApp.Areas.cms.Models.Videos
{
    public class VideoProfile : Profile
    {
        public VideoProfile()
        {
            CreateMap<VideoItem, VideoListModel>();
            CreateMap<VideoItem, VideoModel>();

            // Starts from VideoQuery.Default, so members the input does not match keep their
            // defaults.
            CreateMap<VideoQueryInput, VideoQuery>()
                  .ConstructUsing(x => VideoQuery.Default);
        }
    }
}
