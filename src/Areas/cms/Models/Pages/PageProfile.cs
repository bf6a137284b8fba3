using AutoMapper;
using Solnoro.Cms.Site;
using Solnoro.Cms.Site.Core;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public class PageProfile : Profile
    {
        protected override void Configure()
        {
            Mapper.CreateMap<Page, PageModel>();

            Mapper.CreateMap<Page, PageListModel>()
               .ForMember(x => x.IsRoot, o => o.MapFrom(x => x.SiteInfo.Root == x));

            Mapper.CreateMap<Page, PageSimpleModel>();

            Mapper.CreateMap<PageQueryInput, PageQuery>().ConstructUsing(x => PageQuery.Default);

            Mapper.CreateMap<PageTemplate, TemplateModel>();
            Mapper.CreateMap<PageTemplate, TemplateSimpleModel>();
        }
    }
}
