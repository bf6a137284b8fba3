/*
 * Top-level list for a reorder request; each PageReorderModel nests its children, so the whole
 * tree arrives in one object.
 */
using System.Collections.Generic;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Pages
{
    public class PageReorderListModel
    {
        public IList<PageReorderModel> Pages
        {
            get { return _items; }
            set { _items = value; }
        }

        private IList<PageReorderModel> _items = new List<PageReorderModel>();
    }
}
