/*
 * Compact page model, filled from Page by PageProfile and embedded as PageModel.InternalRedirect.
 */
using System;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Site;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public sealed class PageSimpleModel
    {
        public Guid ID { get; set; }

        public string Alias { get; set; }

        public string Title { get; set; }

        public string ExternalUrl { get; set; }

        public string Description { get; set; }

        public WorkflowStatus Status { get; set; }

        public PageType PageType { get; set; }

        public bool Navigable { get; set; }

        public int Ordinal { get; set; }
    }
}
