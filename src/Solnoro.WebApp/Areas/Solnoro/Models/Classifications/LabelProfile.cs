/*
 * Registers the label maps; the create map looks up the parent and classification through the
 * injected services, so the profile cannot be built without them.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using AutoMapper;
    using global::Solnoro.Cms.Classifications;
    using global::Solnoro.Cms.Classifications.Core;

    public class LabelProfile : Profile
    {
        private readonly ClassificationService _classificationService;

        private readonly LabelService _labelService;

        public LabelProfile(ClassificationService classificationService, LabelService labelService)
        {
            this._classificationService = classificationService;
            this._labelService = labelService;
            Configure();
        }

        private void Configure()
        {
            CreateMap<Label, LabelModel>();

            CreateMap<Label, LabelListModel>();

            CreateMap<Label, LabelSimpleModel>();

            // A null ParentID yields a null parent without calling the service; otherwise the
            // parent and the classification are both fetched by id on each mapping.
            CreateMap<LabelCreateInput, Label>()
                .ForMember(x => x.Parent, y => y.MapFrom(x => x.ParentID == null ? null : _labelService.GetById(x.ParentID)))
                .ForMember(x => x.Classification, y => y.MapFrom(o => this._classificationService.GetById(o.ClassificationID)));

            CreateMap<Label, LabelEditInput>();
            CreateMap<LabelEditInput, Label>();

            // The query starts from LabelQuery.Default and then takes the input's matching
            // members.
            CreateMap<LabelQueryInput, LabelQuery>()
                .ConstructUsing(x => LabelQuery.Default);

            // The list model's Classification holds only the alias string, not the classification
            // object.
            CreateMap<Label, LabelSimpleListModel>().ForMember(x=>x.Classification,o=>o.MapFrom(x=>x.Classification.Alias));
        }
    }
}
