/*
 * Registers AutoMapper maps from VideoItem to display models, from edit and create models onto
 * VideoItem, and for settings and queries.
 */
using AutoMapper;
using Solnoro.Cms.Media.Video;
using Solnoro.Framework.Data;
using Solnoro.WebApp.Areas.Solnoro.Models.Libraries;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoProfile : Profile
    {
        public VideoProfile()
        {
            CreateMap<VideoItem, VideoListModel>();
            CreateMap<VideoItem, VideoModel>();
            CreateMap<VideoEditModel, VideoItem>()
                .ForMember(x => x.Labels, o => o.Ignore());
            CreateMap<VideoSettingsInput, VideoSettings>();
            CreateMap<VideoSettings, VideoSettingsModel>();
            CreateMap<VideoCreateModel, VideoItem>();
            // Built from VideoQuery.Default, so members absent from the input keep their defaults.
            CreateMap<VideoQueryInput, VideoQuery>().ConstructUsing(x => VideoQuery.Default);
        }
    }
}
