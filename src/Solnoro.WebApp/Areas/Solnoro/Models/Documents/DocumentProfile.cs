/*
 * Registers AutoMapper maps between document domain types and web models. The maps cover items to
 * list and detail models, query input to a query, settings in both directions, and edit input back
 * to items. Configure runs in the constructor, so the maps are all registered once the profile is
 * built.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Documents {
    using AutoMapper;
    using Cms.Media.Core;
    using Cms.Media.Documents;

    public class DocumentProfile : Profile {
        private readonly LibraryService _libraryService;

        public DocumentProfile(LibraryService libraryService) {
            _libraryService = libraryService;
            Configure();
        }

        private void Configure() {
            CreateMap<DocumentItem, DocumentListModel>()
                .ForMember(x => x.LibraryID, o => o.MapFrom(x => x.Library.ID));
            CreateMap<DocumentItem, DocumentModel>();
            
            // Mapping starts from DocumentQuery.Default, so members the input leaves unmapped keep
            // their default values.
            CreateMap<DocumentQueryInput, DocumentQuery>().ConstructUsing(x => DocumentQuery.Default);
            CreateMap<DocumentsSettings, DocumentSettingsModel>();
            CreateMap<DocumentSettingsInput, DocumentsSettings>();

            // Labels is skipped, so the posted string array never reaches the item's Labels
            // through this map.
            CreateMap<DocumentEditModel, DocumentItem>().ForMember(x => x.Labels, o => o.Ignore());
        }
    }
}
