/*
 * Label node for tree listings: each node holds its children as further LabelListModel nodes, so a
 * classification's top-level labels can carry the whole nesting below them.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using System;
    using System.Collections.Generic;

    public class LabelListModel
    {
        public LabelListModel()
        {

        }

        /// <summary>
        /// Starts empty, so leaf labels have a usable empty Children list.
        /// </summary>
        private IList<LabelListModel> _children = new List<LabelListModel>();

        public Guid ID
        {
            get;
            set;
        }

        public Guid? ParentID
        {
            get;
            set;
        }

        public ClassificationSimpleModel Classification
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Color
        {
            get;
            set;
        }

        public string Alias
        {
            get;
            set;
        }

        /// <summary>
        /// The doubled name lets AutoMapper flatten it from the label's
        /// Classification.ClassificationType, converted to a string.
        /// </summary>
        public string ClassificationClassificationType { get;  set; }

        public IList<LabelListModel> Children
        {
            get
            {
                return this._children;
            }
            set
            {
                this._children = value;
            }
        }
    }
}
