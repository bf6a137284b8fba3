/*
 * One node of a reorder tree: only the page ID, kept as a string, and child nodes, which default
 * to an empty list.
 */
using System.Collections.Generic;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Pages
{
    public class PageReorderModel
    {
        public string ID { get; set; }

        public IList<PageReorderModel> Children
        {
            get { return _items; }
            set { _items = value; }
        }
        
        private IList<PageReorderModel> _items = new List<PageReorderModel>();
    }
}
