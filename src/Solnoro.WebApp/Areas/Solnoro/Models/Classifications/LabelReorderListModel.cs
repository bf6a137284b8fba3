/*
 * Wraps a list of label reorder entries; the list starts empty, so Labels reads null only after
 * null is assigned.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications {
    using System.Collections.Generic;

    public class LabelReorderListModel {
        public IList<LabelReorderModel> Labels {
            get { return _items; }
            set { _items = value; }
        }

        private IList<LabelReorderModel> _items = new List<LabelReorderModel>();
    }
}
