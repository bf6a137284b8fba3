/*
 * Read models for newsletter entries, plus the AutoMapper profile that maps them to and from
 * Newsletter entities. The profile takes a NewsletterService in its constructor and must be built
 * with one; it stores the service, then registers its maps in Configure. Status is ignored
 * whenever form models map onto the entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Modules.Newsletters.Core;
using Solnoro.Cms.Modules.Newsletters.Domain;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Newsletters
{
    public class NewsletterListModel
    {
        public Guid ID { get; set; }

        public string Ime { get; set; }

        public string Prezime { get; set; }

        public string ImePrezime { get; set; }

        public string Email { get; set; }

        public WorkflowStatus Status { get; set; }
    }

    public class NewsletterModel
    {
        public Guid ID { get; set; }

        public string Ime { get; set; }

        public string Prezime { get; set; }

        /// <summary>
        /// Computed from Ime and Prezime, so "A" and "B" give "A B"; a null part renders as empty
        /// and leaves a stray space.
        /// </summary>
        public virtual string ImePrezime
        {
            get { return string.Format("{0} {1}", Ime, Prezime); }
        }

       
        public string Email { get; set; }

        public int Status { get; set; }
    }

    public class NewsletterProfile : Profile
    {
        private readonly NewsletterService _newsletterService;

        public NewsletterProfile(NewsletterService newsletterService)
        {
            _newsletterService = newsletterService;
            Configure();
        }

        private void Configure()
        {
            CreateMap<Newsletter, NewsletterListModel>();

            CreateMap<Newsletter, NewsletterModel>();

            // Ignoring Status keeps the form's int from being written onto the entity's
            // WorkflowStatus.
            CreateMap<NewsletterCreateModel, Newsletter>().ForMember(x => x.Status, o => o.Ignore());
            
            CreateMap<NewsletterEditModel, Newsletter>().ForMember(x => x.Status, o => o.Ignore());

            CreateMap<Newsletter, NewsletterEditModel>().ForMember(x => x.Status, o => o.Ignore());

            // Declares the Newsletter to NewsletterModel map again, adding a rule that reads
            // Status.Value to fill the int property.
            CreateMap<Newsletter, NewsletterModel>().ForMember(x => x.Status, o => o.MapFrom(x => x.Status.Value));


            // Each destination starts from NewsletterQuery.Default rather than a new instance, so
            // its defaults remain for members with no matching source.
            CreateMap<NewsletterQueryInput, NewsletterQuery>().ConstructUsing(x => NewsletterQuery.Default);

        }
    }


}
