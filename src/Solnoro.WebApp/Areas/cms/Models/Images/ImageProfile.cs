using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Images
{
    public class ImageProfile : AutoMapper.Profile
    {
        protected override void Configure()
        {
            AutoMapper.Mapper.CreateMap<Solnoro.Cms.Media.Images.ImageItem, ImageListModel>();
            AutoMapper.Mapper.CreateMap<Solnoro.Cms.Media.Images.ImageItem, ImageModel>();

            AutoMapper.Mapper.CreateMap<ImageQueryInput, Solnoro.Cms.Media.Images.ImageQuery>()
                    .ConstructUsing(x => Solnoro.Cms.Media.Images.ImageQuery.Default);
        }
    }
}
