/*
 * Recursive tree of IDs held as strings; each node nests its children, and Children starts as an
 * empty list, so leaves need no list assigned.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using System.Collections.Generic;

    public class LabelReorderModel
    {
        public LabelReorderModel()
        {

        }

        private IList<LabelReorderModel> _items = new List<LabelReorderModel>();

        public string ID { get; set; }

        public IList<LabelReorderModel> Children
        {
            get
            {
                return this._items;
            }
            set
            {
                this._items = value;
            }
        }
    }
}
