/*
 * Carries the data for an article notification mail: a default subject and view path set in the
 * constructor, plus fields filled by the caller.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Mailers.News
{
    public class CreateNewArticleNotification
    {
        public CreateNewArticleNotification()
        {
            Subject = "Obavještenje";
            ViewName = "Vijest/Najava";
        }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string ViewName { get; set; }
        public string Email { get; set; }
        public string ArticleUrl { get; set; }
    }
}
