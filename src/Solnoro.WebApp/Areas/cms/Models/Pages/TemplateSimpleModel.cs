/*
 * Carries a template's identifier, title and description as a plain data holder with no behaviour.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public class TemplateSimpleModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
