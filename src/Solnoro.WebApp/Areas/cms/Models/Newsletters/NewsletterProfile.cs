/*
 * AutoMapper profile that maps newsletter domain objects to and from the web models, and query
 * input to NewsletterQuery. Configure runs inside the constructor, so every map is registered once
 * the profile exists.
 */
using AutoMapper;
using Solnoro.Cms.Modules.Newsletters.Core;
using Solnoro.Cms.Modules.Newsletters.Domain;

namespace Solnoro.WebApp.Areas.cms.Models.Newsletters
{
    public class NewsletterProfile : Profile
    {
        readonly NewsletterService _newsletterService;

        public NewsletterProfile(NewsletterService newsletterService)
        {
            _newsletterService = newsletterService;
            Configure();
        }

        private void Configure()
        {
            CreateMap<Newsletter, NewsletterListModel>();
            CreateMap<Newsletter, NewsletterModel>();
            CreateMap<NewsletterCreateModel, Newsletter>();
            // The destination comes from NewsletterQuery.Default instead of a new instance, and
            // matching members are then mapped onto it.
            CreateMap<NewsletterQueryInput, NewsletterQuery>().ConstructUsing(x => NewsletterQuery.Default);

            // A newsletter made from a create model always gets Active status, whatever the input
            // holds.
            CreateMap<NewsletterCreateModel, Newsletter>()
               .ForMember(x => x.Status, o => o.MapFrom(x => NewsletterStatus.Active));

            // Status is flattened to its Value, which fits the int Status on NewsletterModel.
            CreateMap<Newsletter, NewsletterModel>()
               .ForMember(x => x.Status, o => o.MapFrom(x => x.Status.Value));
        }
    }
}
