/*
 * Detailed label view with its classification. The parent and the children are carried as compact
 * LabelSimpleModel objects rather than full LabelModel objects.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Classifications
{
    using System;
    using System.Collections.Generic;

    public class LabelModel
    {
        /// <summary>
        /// Created empty, so Children is non-null until something assigns to it.
        /// </summary>
        private IList<LabelSimpleModel> _children = new List<LabelSimpleModel>();

        public Guid ID { get; set; }

        public LabelSimpleModel Parent { get; set; }

        public ClassificationSimpleModel Classification { get; set; }

        public string Name { get; set; }

        public string Color { get; set; }

        public IList<LabelSimpleModel> Children
        {
            get { return _children; }
            set { _children = value; }
        }
    }
}
