/*
 * AutoMapper maps from Page and PageTemplate to the page and template web models, and from
 * PageQueryInput to PageQuery.
 */
using AutoMapper;
using Solnoro.Cms.Site;
using Solnoro.Cms.Site.Core;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public class PageProfile : Profile
    {
        public PageProfile()
        {
            CreateMap<Page, PageModel>();

            CreateMap<Page, PageListModel>()
               .ForMember(x => x.IsRoot, o => o.MapFrom(x => x.SiteInfo.Root == x));

            CreateMap<Page, PageSimpleModel>();

            // Starts from PageQuery.Default instead of a new instance.
            CreateMap<PageQueryInput, PageQuery>().ConstructUsing(x => PageQuery.Default);

            CreateMap<PageTemplate, TemplateModel>();
            CreateMap<PageTemplate, TemplateSimpleModel>();
        }
    }
}
