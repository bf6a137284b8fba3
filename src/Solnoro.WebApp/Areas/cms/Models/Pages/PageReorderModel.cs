/*
 * One node of a page reorder tree: a page ID as a string, plus child nodes to any depth.
 */
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.cms.Models.Pages
{
    public class PageReorderModel
    {
        /// <summary>
        /// Starts empty, so a leaf node has an empty Children list, not null.
        /// </summary>
        private IList<PageReorderModel> _items = new List<PageReorderModel>();

        public string ID { get; set; }

        public IList<PageReorderModel> Children { get { return _items; } set { _items = value; } }
    }
}
