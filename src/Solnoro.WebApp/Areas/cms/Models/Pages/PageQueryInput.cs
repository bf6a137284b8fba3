/*
 * Page list query input with type, title and menu filters; the navigable and anonymous-access
 * flags start true.
 */
using System;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public class PageQueryInput : WorkflowQueryInput
    {
        public PageQueryInput()
        {
            // Runs after the base constructor and replaces its full range with bounds one day
            // inside DateTime.MinValue and DateTime.MaxValue.
            PublishedOnFrom = DateTime.MinValue.AddDays(1);
            PublishedOnTo = DateTime.MaxValue.AddDays(-1);
        }

        public string PageType { get; set; }

        public string Title { get; set; }

        public string MenuName { get; set; }

        /// <summary>
        /// Defaults to true, unlike RequireSSL, which starts false.
        /// </summary>
        bool _navigable = true;
        public bool Navigable
        {
            get { return _navigable; }
            set { _navigable = value; }
        }

        bool _allowAnonymous = true;
        public bool AllowAnonymous
        {
            get { return _allowAnonymous; }
            set { _allowAnonymous = value; }
        }

        public bool RequireSSL { get; set; }
    }
}
