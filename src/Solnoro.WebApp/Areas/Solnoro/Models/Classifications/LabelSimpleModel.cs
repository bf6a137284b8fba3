/*
 * Describes a label as a tree node, with nested labels in Children and an optional ParentID
 * pointing upward; nothing here keeps the two consistent.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications {
    using System;
    using System.Collections.Generic;

    public class LabelSimpleModel {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public Guid? ParentID { get; set; }
        public IList<LabelSimpleModel> Children {
            get { return _children; }
            set { _children = value; }
        }

        /// <summary>
        /// Starts empty, so a leaf label has an empty Children list rather than null.
        /// </summary>
        private IList<LabelSimpleModel> _children = new List<LabelSimpleModel>();
    }
}
