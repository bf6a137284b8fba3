/*
 * Parameter object for the article list action, carrying a page size.
 */
using System.Web;

namespace Solnoro.WebApp.Models.Article
{
    public class ArticleListWidgetContext
    {
        public int PageSize { get; set; }
    }
}
