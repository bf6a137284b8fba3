/*
 * Nested tree of label IDs, posted to reorder labels. The wrapper's Labels list holds the
 * top-level entries, and each entry carries its own Children. IDs are plain strings, not Guids.
 */
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.cms.Models.Classifications
{
    public class LabelReorderModel
    {
        /// <summary>
        /// Both lists here start empty, so reading Children or Labels before anything is assigned
        /// gives an empty list rather than null.
        /// </summary>
        private IList<LabelReorderModel> _items = new List<LabelReorderModel>();

        public string ID { get; set; }

        public IList<LabelReorderModel> Children
        {
            get => _items;
            set => _items = value;
        }
    }

    public class LabelReorderListModel
    {
        private IList<LabelReorderModel> _items = new List<LabelReorderModel>();

        public IList<LabelReorderModel> Labels
        {
            get => _items;
            set => _items = value;
        }
    }
}
