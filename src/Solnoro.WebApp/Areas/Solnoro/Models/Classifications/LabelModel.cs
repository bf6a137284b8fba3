/*
 * Detail view of one label with its classification summary; parent and children are
 * LabelSimpleModel, not LabelModel, so the model reaches only one level up and one level down.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using System;
    using System.Collections.Generic;

    public class LabelModel
    {

        public LabelModel()
        {

        }

        /// <summary>
        /// Empty by default, so a label without children gives an empty list rather than null.
        /// </summary>
        private IList<LabelSimpleModel> _children = new List<LabelSimpleModel>();

        public Guid ID
        {
            get;
            set;
        }

        public LabelSimpleModel Parent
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

        public string Alias
        {
            get;
            set;
        }

        public string Color
        {
            get;
            set;
        }

        public IList<LabelSimpleModel> Children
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
