namespace Solnoro.WebApp.Areas.Solnoro.Models.Documents {
    using AutoMapper;
    using Cms.Media.Core;
    using Cms.Media.Documents;

    public class DocumentProfile : Profile {
        private readonly LibraryService _libraryService;

        public DocumentProfile(LibraryService libraryService) {
            _libraryService = libraryService;
        }

        protected override void Configure() {
            Mapper.CreateMap<DocumentItem, DocumentListModel>()
                .ForMember(x => x.LibraryID, o => o.MapFrom(x => x.Library.ID));
            Mapper.CreateMap<DocumentItem, DocumentModel>();
            
            Mapper.CreateMap<DocumentQueryInput, DocumentQuery>().ConstructUsing(x => DocumentQuery.Default);
            Mapper.CreateMap<DocumentsSettings, DocumentSettingsModel>();
            Mapper.CreateMap<DocumentSettingsInput, DocumentsSettings>();

            Mapper.CreateMap<DocumentEditModel, DocumentItem>().ForMember(x => x.Labels, o => o.Ignore());
        }
    }
}
