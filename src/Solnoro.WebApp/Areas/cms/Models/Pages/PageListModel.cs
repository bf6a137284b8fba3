/*
 * Tree node for page listings: page fields, a parent link, a child flag and a Children list that
 * nests further nodes of the same type.
 */
using System;
using System.Collections.Generic;
using Solnoro.Cms.Core.Domain;
using Solnoro.Cms.Site;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public sealed class PageListModel
    {
        public Guid ID { get; set; }

        public string Alias { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// PageProfile sets this to true when the page is its site's root.
        /// </summary>
        public bool IsRoot { get; set; }

        public bool AllowAnonymous { get; set; }

        public string MenuName { get; set; }

        public string ExternalUrl { get; set; }

        public string Description { get; set; }

        public WorkflowStatus Status { get; set; }

        public PageType PageType { get; set; }

        public bool Navigable { get; set; }

        public int Ordinal { get; set; }

        public Guid? ParentID { get; set; }

        /// <summary>
        /// Set apart from Children, so it can be true while Children is still empty.
        /// </summary>
        public bool HasChildren { get; set; }

        /// <summary>
        /// Starts as an empty list so children can be added without a null check, although the
        /// setter can still assign null.
        /// </summary>
        private IList<PageListModel> _list = new List<PageListModel>();

        public IList<PageListModel> Children { get { return _list; } set { _list = value; } }
    }
}
