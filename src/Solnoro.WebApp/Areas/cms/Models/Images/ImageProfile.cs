/*
 * AutoMapper profile that maps ImageItem to the image list and detail models and turns an
 * ImageQueryInput into an ImageQuery.
 */
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Images
{
    public class ImageProfile : AutoMapper.Profile
    {
        public ImageProfile()
        {
            CreateMap<global::Solnoro.Cms.Media.Images.ImageItem, ImageListModel>();
            CreateMap<global::Solnoro.Cms.Media.Images.ImageItem, ImageModel>();

            // Starts from ImageQuery.Default, so settings the input lacks keep their defaults.
            CreateMap<ImageQueryInput, global::Solnoro.Cms.Media.Images.ImageQuery>()
                    .ConstructUsing(x => global::Solnoro.Cms.Media.Images.ImageQuery.Default);
        }
    }
}
