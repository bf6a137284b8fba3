using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Images
{
    public class ImageProfile : AutoMapper.Profile
    {
        protected override void Configure()
        {
            AutoMapper.Mapper.CreateMap<global::Solnoro.Cms.Media.Images.ImageItem, ImageListModel>();
            AutoMapper.Mapper.CreateMap<global::Solnoro.Cms.Media.Images.ImageItem, ImageModel>();

            AutoMapper.Mapper.CreateMap<ImageQueryInput, global::Solnoro.Cms.Media.Images.ImageQuery>()
                    .ConstructUsing(x => global::Solnoro.Cms.Media.Images.ImageQuery.Default);
        }
    }
}
