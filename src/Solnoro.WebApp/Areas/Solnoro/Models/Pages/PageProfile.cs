/*
 * Declares the AutoMapper maps between Page, PageTemplate, the page models and inputs, and the
 * query types.
 */
using AutoMapper;
using Solnoro.Cms.Site;
using Solnoro.Cms.Site.Core;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Pages
{
    public class PageProfile : Profile
    {
        public PageProfile()
        {
            CreateMap<Page, PageModel>();

            CreateMap<Page, PageListModel>()
                .ForMember(x => x.IsRoot, o => o.MapFrom(x => x.SiteInfo.Root == x));

            CreateMap<Page, PageSimpleModel>();

            // Status and PageType are named explicitly because the input holds them as an int and
            // a string while the Page has its own types for them; AutoMapper performs the
            // conversion.
            CreateMap<PageCreateInput, Page>()
                .ForMember(x => x.Status, o => o.MapFrom(x => x.Status))
                .ForMember(x=>x.PageType, o=>o.MapFrom(x=>x.PageType));
            CreateMap<Page, PageCreateInput>();

            CreateMap<Page, PageEditInput>()
                .ForMember(x => x.Status, o => o.MapFrom(x => x.Status.Value));
            CreateMap<PageEditInput, Page>()
                .ForMember(x => x.PageType, o => o.MapFrom(x => x.PageType))
                .ForMember(x => x.Status, o => o.MapFrom(x => x.Status));

            // Starts from PageQuery.Default, so destination members with no matching input
            // property keep that object's values.
            CreateMap<PageQueryInput, PageQuery>().ConstructUsing(x => PageQuery.Default);
            CreateMap<PageTemplate, TemplateModel>();
            CreateMap<PageTemplate, TemplateSimpleModel>();
        }
    }
}
