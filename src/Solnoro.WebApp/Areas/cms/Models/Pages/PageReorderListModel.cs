/*
 * Top-level list for a page reorder request, whose entries nest children.
 */
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public class PageReorderListModel
    {
        /// <summary>
        /// Starts empty rather than null.
        /// </summary>
        private IList<PageReorderModel> _items = new List<PageReorderModel>();

        public IList<PageReorderModel> Pages { get { return _items; } set { _items = value; } }
    }
}
