/*
 * Lists and saves articles from one repository; ArticleQuery adds no criteria to the base Query.
 */
using System.Collections.Generic;
using System.Linq;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Articles.Core
{
    public class ArticleQuery : Query
    {
        public static ArticleQuery Default
        {
            get { return new ArticleQuery(); }
        }
    }

    public class ArticleService
    {
        private readonly Repository<Article> _articles;

        public ArticleService(Repository<Article> articles)
        {
            _articles = articles;
        }

        /// <summary>
        /// Gets the articles, newest first.
        /// </summary>
        public IList<Article> GetArticles()
        {
            // Sorts by PublishedOn descending; where articles without a date land depends on how
            // the store orders nulls.
            return _articles.All.OrderByDescending(x => x.PublishedOn).ToList();
        }

        public void Save(Article article)
        {
            _articles.Save(article);
        }
    }
}
