/*
 * Template model holding a title, a description and content, filled from PageTemplate by
 * PageProfile.
 */
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Site;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public class TemplateModel
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string Content { get; set; }
    }
}
