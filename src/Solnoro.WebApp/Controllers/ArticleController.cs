/*
 * MVC controller that loads articles from the injected ArticleService, maps them to list models
 * with AutoMapper, and renders the result.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using Solnoro.Cms.Modules.Articles.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.Articles;
using Solnoro.WebApp.Models.Article;
using AutoMapper;

namespace Solnoro.WebApp.Controllers
{
    public class ArticleController : Controller
    {
        private readonly ArticleService _articleService;

        public ArticleController(ArticleService articleService)
        {
            _articleService = articleService;
        }

        public ActionResult List(ArticleListWidgetContext context)
        {
            var articles = _articleService.GetArticles();
            // The static Mapper needs a configured map from Article to ArticleListModel before
            // this runs, otherwise Map throws.
            var articleListModel = Mapper.Map<IList<Cms.Modules.Articles.Article>, IList<ArticleListModel>>(articles);

            // With no view name given, MVC renders the view named after the action, List.
            return View(articleListModel);
        }
    }
}
