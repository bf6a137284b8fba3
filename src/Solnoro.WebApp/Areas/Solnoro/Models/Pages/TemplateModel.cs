/*
 * Template view carrying the full Content; TemplateSimpleModel leaves Content out but adds ID.
 */
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Pages
{
    public class TemplateModel
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string Content { get; set; }
    }
}
