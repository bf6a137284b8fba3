/*
 * Detail model for one page, carrying its template and an optional internal redirect target as
 * nested simple models.
 */
using System;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Site;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public sealed class PageModel
    {
        public Guid ID { get; set; }

        public Guid? ParentID { get; set; }

        public string Alias { get; set; }

        public string Title { get; set; }

        public string MenuName { get; set; }

        public string ExternalUrl { get; set; }

        public PageSimpleModel InternalRedirect { get; set; }

        public string Description { get; set; }

        public WorkflowStatus Status { get; set; }

        public TemplateSimpleModel Template { get; set; }

        public PageType PageType { get; set; }

        public bool Navigable { get; set; }

        public int Ordinal { get; set; }

        /// <summary>
        /// Non-nullable, unlike ParentID, and set apart from the InternalRedirect object.
        /// </summary>
        public Guid InternalRedirectID { get; set; }
    }
}
