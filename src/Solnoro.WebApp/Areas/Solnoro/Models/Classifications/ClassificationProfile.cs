/*
 * Registers AutoMapper maps from the domain classification to the web models, from the create and
 * edit inputs back to the domain classification, and from the query input to ClassificationQuery.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using System.Linq;
    using AutoMapper;

    using global::Solnoro.Cms.Classifications.Core;

    public class ClassificationProfile : Profile
    {

        public ClassificationProfile()
        {
            // Only labels without a parent are copied, so nested labels are not repeated at the
            // top level.
            CreateMap<Cms.Classifications.Classification, ClassificationListModel>()
                .ForMember(x => x.Labels, o => o.MapFrom( x => x.Labels.Where( y => y.Parent == null)));

            CreateMap<Cms.Classifications.Classification, ClassificationSimpleModel>();

            // Uses the same top-level filter; Type is ignored, so a mapped model keeps the default
            // 0.
            CreateMap<Cms.Classifications.Classification, ClassificationModel>()
                .ForMember(x => x.Labels, o => o.MapFrom(x => x.Labels.Where(y => y.Parent == null)))
                .ForMember(x => x.Type, o => o.Ignore());

            CreateMap<ClassificationEditInput, Cms.Classifications.Classification>()
                .ForMember(x => x.ClassificationType, o => o.Ignore());

            CreateMap<ClassificationCreateInput, Cms.Classifications.Classification>()
                .ForMember(x => x.ClassificationType, o => o.Ignore());

            // The destination starts from ClassificationQuery.Default, and the input's matching
            // members are then copied over it.
            CreateMap<ClassificationQueryInput, ClassificationQuery>()
                .ConstructUsing(x => ClassificationQuery.Default);
        }
    }
}
