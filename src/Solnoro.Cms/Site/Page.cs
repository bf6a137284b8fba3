/*
 * Defines a site page: its texts, flags, place in the tree through Parent and Children, template,
 * redirect target, widgets and resources. The constructor makes a draft Standard page with empty
 * lists, so HasChildren and other code can read them without null checks.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Solnoro.Cms.Core.Domain;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Site
{
    public class Page : Entity
    {
        public Page()
        {
            Status = WorkflowStatus.Draft;
            PageType = PageType.Standard;
            Children = new List<Page>();
            Widgets = new List<Widget>();
            Resources = new List<PageResource>();
        }

        public string Title { get; set; }

        public string Alias { get; set; }

        public string MenuName { get; set; }

        public string Description { get; set; }

        public string ExternalUrl { get; set; }

        public bool Navigable { get; set; }

        public bool AllowAnonymous { get; set; }

        public bool RequireSSL { get; set; }

        /// <summary>
        /// Orders siblings; PageService sorts children by it, lowest first.
        /// </summary>
        public int Ordinal { get; set; }

        public WorkflowStatus Status { get; set; }

        public PageType PageType { get; set; }

        public SiteInfo SiteInfo { get; set; }

        public PageTemplate Template { get; set; }

        /// <summary>
        /// This link alone builds the tree; PageService fills Children with the pages whose Parent
        /// has this page's ID.
        /// </summary>
        public Page Parent { get; set; }

        public Page InternalRedirect { get; set; }

        /// <summary>
        /// Gets or sets the pages whose parent this is; the service fills it from the store, and saves the new
        /// pages added to it with this one.
        /// </summary>
        [JsonIgnore]
        public IList<Page> Children { get; set; }

        [JsonIgnore]
        public bool HasChildren
        {
            // Counts only what Children holds now, which for a loaded page is what the service
            // filled in; a page built in code reports false until children are added.
            get { return Children.Count > 0; }
        }

        public IList<Widget> Widgets { get; set; }

        public IList<PageResource> Resources { get; set; }
    }
}
