/*
 * Newsletter search input that adds Ime, Prezime and Email filters to the inherited workflow query
 * fields.
 */
using Solnoro.Cms.Modules.Newsletters.Core;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Newsletters
{
    public class NewsletterQueryInput : WorkflowQueryInput
    {
        public string Ime { get; set; }

        public string Prezime { get; set; }

        public string Email { get; set; }

    }
}
