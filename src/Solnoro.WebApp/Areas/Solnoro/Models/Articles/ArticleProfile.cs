/*
 * AutoMapper profile that pairs the Article domain type with its list, display, create and edit
 * models in both directions, and turns settings and query inputs into their domain types. Members
 * are matched by name. Each member passed to Ignore is left unset by the map, whether that is the
 * model's Thumb, Library, Document, LibraryDocument and Karta or the article's attachments and
 * Labels, so code outside these maps has to fill or keep them. The query map starts from
 * ArticleQuery.Default instead of a fresh object.
 */
using System.Web;
using Solnoro.Cms.Core.Domain;
using AutoMapper;

using Solnoro.Cms.Modules.Articles;
using Solnoro.Cms.Modules.Articles.Core;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Articles
{
    public class ArticleProfile : Profile
    {
        public ArticleProfile()
        {
            CreateMap<Article, ArticleListModel>();

            CreateMap<Article, ArticleModel>()
                .ForMember(x => x.Thumb, o => o.Ignore())
                .ForMember(x => x.Library, o => o.Ignore())
                .ForMember(x => x.Document, o => o.Ignore())
                .ForMember(x => x.LibraryDocument, o => o.Ignore())
                .ForMember(x => x.Karta, o => o.Ignore());

            // Labels is also ignored on the way in, so mapping a create or edit input onto an
            // article never assigns its labels.
            CreateMap<ArticleCreateInput, Article>()
                .ForMember(x => x.Thumb, o => o.Ignore())
                .ForMember(x => x.Labels, o => o.Ignore())
                .ForMember(x => x.Library, o => o.Ignore())
                .ForMember(x => x.Document, o => o.Ignore())
                .ForMember(x => x.LibraryDocument, o => o.Ignore())
                .ForMember(x => x.Karta, o => o.Ignore());

            CreateMap<Article, ArticleCreateInput>();

            CreateMap<ArticleEditInput, Article>()
                .ForMember(x => x.Thumb, o => o.Ignore())
                .ForMember(x => x.Labels, o => o.Ignore())
                .ForMember(x => x.Library, o => o.Ignore())
                .ForMember(x => x.Document, o => o.Ignore())
                .ForMember(x => x.LibraryDocument, o => o.Ignore())
                .ForMember(x => x.Karta, o => o.Ignore());

            CreateMap<Article, ArticleEditInput>();

            CreateMap<ArticleSettingsInput, ArticleSettings>();
            CreateMap<ArticleSettings, ArticleSettingsInput>();
             
            // The destination object is whatever ArticleQuery.Default returns, so any query member
            // with no same-named input property keeps the default's value.
            CreateMap<ArticleQueryInput, ArticleQuery>()
                .ConstructUsing(x => ArticleQuery.Default);
        }
    }
}
