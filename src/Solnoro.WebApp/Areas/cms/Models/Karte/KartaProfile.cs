using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Karte
{
    public class KartaProfile : AutoMapper.Profile
    {
        private readonly Solnoro.Cms.Modules.Karte.Core.KartaService _KartaService;

        public KartaProfile(Solnoro.Cms.Modules.Karte.Core.KartaService KartaService)
        {
            this._KartaService = KartaService;
        }

        protected override void Configure()
        {
            CreateMap<Solnoro.Cms.Modules.Karte.Karta, KartaListModel>();
            CreateMap<Solnoro.Cms.Modules.Karte.Karta, KartaModel>();

            CreateMap<KartaQueryInput, Solnoro.Cms.Modules.Karte.Core.KartaQuery>()
                    .ConstructUsing(x => Solnoro.Cms.Modules.Karte.Core.KartaQuery.Default);
        }
    }
}
