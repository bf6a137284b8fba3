/*
 * AutoMapper profile that maps core Label entities to the label view models and the web
 * LabelQueryInput to a core LabelQuery. The constructor stores the injected services and then
 * calls Configure, so every map is registered as soon as the profile is built.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Classifications
{
    using AutoMapper;
    using Cms.Classifications;
    using Cms.Classifications.Core;

    public class LabelProfile : Profile
    {
        private readonly ClassificationService _classificationService;
        private readonly LabelService _labelService;

        public LabelProfile(ClassificationService classificationService, LabelService labelService)
        {
            _classificationService = classificationService;
            _labelService = labelService;
            Configure();
        }

        private void Configure()
        {
            CreateMap<Label, LabelModel>();

            CreateMap<Label, LabelListModel>();

            CreateMap<Label, LabelSimpleModel>();

            // The query is built from LabelQuery.Default instead of a plain constructor.
            // AutoMapper then copies matching input members onto it, so any setting the input
            // lacks keeps its default value.
            CreateMap<LabelQueryInput, LabelQuery>()
                .ConstructUsing(x => LabelQuery.Default);

            // Reduces the classification to its alias string: a label whose classification alias
            // is "tags" maps to Classification = "tags".
            CreateMap<Label, LabelSimpleListModel>()
                .ForMember(x => x.Classification, o => o.MapFrom(x => x.Classification.Alias));
        }
    }
}
