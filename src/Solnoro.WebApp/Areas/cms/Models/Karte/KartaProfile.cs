/*
 * AutoMapper profile for Karta that maps the entity to the list and detail models and turns a
 * KartaQueryInput into a KartaQuery. The constructor stores the given KartaService and then calls
 * Configure, which registers the maps.
 */
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Karte
{
    public class KartaProfile : AutoMapper.Profile
    {
        private readonly global::Solnoro.Cms.Modules.Karte.Core.KartaService _kartaService;

        public KartaProfile(global::Solnoro.Cms.Modules.Karte.Core.KartaService kartaService)
        {
            this._kartaService = kartaService;
            Configure();
        }

        private void Configure()
        {
            CreateMap<global::Solnoro.Cms.Modules.Karte.Karta, KartaListModel>();
            CreateMap<global::Solnoro.Cms.Modules.Karte.Karta, KartaModel>();

            // The query begins as KartaQuery.Default, and the matching input members overwrite it.
            CreateMap<KartaQueryInput, global::Solnoro.Cms.Modules.Karte.Core.KartaQuery>()
                    .ConstructUsing(x => global::Solnoro.Cms.Modules.Karte.Core.KartaQuery.Default);
        }
    }
}
