/*
 * AutoMapper profile that registers image mappings between domain items, image settings, the web
 * models and the query input.
 */
using AutoMapper;
using Solnoro.Cms.Media.Images;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    public class ImageProfile : Profile
    {
        #region Members

        #endregion

        #region ProfileConfiguration

        /// <summary>
        /// Configures this Profile.
        /// </summary>
        public ImageProfile()
        {
            
            CreateMap<ImageItem, ImageListModel>();
            CreateMap<ImageItem, ImageModel>();

            CreateMap<ImageSettingsInput, ImageSettings>();
            CreateMap<ImageSettings, ImageSettingsModel>();

            // Labels are ignored, so the mapper never copies the form's label strings onto the
            // item's Labels.
            CreateMap<ImageEditModel, ImageItem>()
                .ForMember(x => x.Labels, o => o.Ignore());

            // Mapping starts from ImageQuery.Default and then fills in the members that match the
            // input.
            CreateMap<ImageQueryInput, ImageQuery>().ConstructUsing(x => ImageQuery.Default);
        }

        #endregion


        #region Internal Methods

        #endregion

        #region Private methods


        #endregion
    }
}
