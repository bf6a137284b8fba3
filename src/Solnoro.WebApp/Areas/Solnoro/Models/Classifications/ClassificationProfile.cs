namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using System.Linq;
    using AutoMapper;

    using global::Solnoro.Cms.Classifications.Core;

    public class ClassificationProfile : Profile
    {

        protected override void Configure()
        {
            Mapper.CreateMap<Cms.Classifications.Classification, ClassificationListModel>()
                .ForMember(x => x.Labels, o => o.MapFrom( x => x.Labels.Where( y => y.Parent == null)));

            Mapper.CreateMap<Cms.Classifications.Classification, ClassificationSimpleModel>();

            Mapper.CreateMap<Cms.Classifications.Classification, ClassificationModel>()
                .ForMember(x => x.Labels, o => o.MapFrom(x => x.Labels.Where(y => y.Parent == null)))
                .ForMember(x => x.Type, o => o.Ignore());

            Mapper.CreateMap<ClassificationEditInput, Cms.Classifications.Classification>()
                .ForMember(x => x.ClassificationType, o => o.Ignore());

            Mapper.CreateMap<ClassificationCreateInput, Cms.Classifications.Classification>()
                .ForMember(x => x.ClassificationType, o => o.Ignore());

            Mapper.CreateMap<ClassificationQueryInput, ClassificationQuery>()
                .ConstructUsing(x => ClassificationQuery.Default);
        }
    }
}
