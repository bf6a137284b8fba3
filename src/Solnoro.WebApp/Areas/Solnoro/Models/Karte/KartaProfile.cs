/*
 * AutoMapper profile for Karta. It maps the entity to list, detail and edit models, maps create
 * and edit input back onto the entity, maps settings both ways, and maps query input to
 * KartaQuery. The constructor needs a KartaService and registers every mapping by calling
 * Configure.
 */
using System.Linq;
using AutoMapper;
using Solnoro.Cms.Modules.Karte.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.Karte;
using Karta = Solnoro.Cms.Modules.Karte.Karta;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Karte
{
    public class KartaProfile : Profile
    {
        #region Members

        private readonly KartaService _kartaService;

        #endregion

        #region Constructor

        public KartaProfile(KartaService kartaService)
        {
            _kartaService = kartaService;
            Configure();
        }

        #endregion

        #region ProfileConfiguration



        private void Configure()
        {
            CreateMap<Karta, KartaListModel>();
            CreateMap<Karta, KartaModel>();

            CreateMap<KartaCreateModel, Karta>().ForMember(x => x.Labels, o => o.Ignore());
            CreateMap<KartaEditModel, Karta>().ForMember(x => x.Labels, o => o.Ignore());
            // Going out, Labels becomes the sequence of each label's ID, which AutoMapper converts
            // into the edit model's string array.
            CreateMap<Karta, KartaEditModel>().ForMember(x => x.Labels, o => o.MapFrom( m => m.Labels.Select(e => e.ID)));

            CreateMap<KartaSettingsInput, KartaSettings>();
            CreateMap<KartaSettings, KartaSettingsInput>();

            // Query mapping starts from KartaQuery.Default.
            CreateMap<KartaQueryInput, KartaQuery>().ConstructUsing(x => KartaQuery.Default);
        }

        #region Class Implementation

        #endregion

        #endregion

        #region Internal Methods

        #endregion

        #region Private methods

        #endregion
    }
}
