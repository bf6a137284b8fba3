/*
 * AutoMapper profile with three maps: Article to its list and edit models, and the query input to
 * ArticleQuery. Single nested identifiers are pulled out for the list model, and the edit model's
 * array fields are left unmapped.
 */
using AutoMapper;
using Solnoro.Cms.Modules.Articles;
using Solnoro.Cms.Modules.Articles.Core;

namespace Solnoro.WebApp.Areas.cms.Models.Articles
{
    public class ArticleProfile : Profile
    {
        public ArticleProfile()
        {
            CreateMap<Article, ArticleListModel>()
                .ForMember(x => x.Thumb, o => o.MapFrom(x => x.Thumb.GuidID))
                .ForMember(x => x.LibraryID, o => o.MapFrom(x => x.Library.ID));
            CreateMap<Article, ArticleModel>()
                .ForMember(x => x.Thumb, o => o.Ignore())
                .ForMember(x => x.Library, o => o.Ignore())
                .ForMember(x => x.Document, o => o.Ignore())
                .ForMember(x => x.LibraryDocument, o => o.Ignore())
                .ForMember(x => x.Karta, o => o.Ignore());

            // The target starts from ArticleQuery.Default, and matching input members are then
            // mapped onto that instance.
            CreateMap<ArticleQueryInput, ArticleQuery>()
                .ConstructUsing(x => ArticleQuery.Default);
        }
    }
}
