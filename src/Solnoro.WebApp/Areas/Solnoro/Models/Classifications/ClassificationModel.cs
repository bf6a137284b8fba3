/*
 * Carries a classification with its top-level labels for display; ClassificationProfile fills it
 * from the domain classification and leaves Type untouched.
 */
using Solnoro.Cms.Classifications;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using System.Collections.Generic;
    using System;

    public class ClassificationModel
    {
        public ClassificationModel()
        {

        }

        /// <summary>
        /// Starts as an empty list, so Labels is never null unless a caller assigns null through
        /// the setter.
        /// </summary>
        private IList<LabelListModel> _list = new List<LabelListModel>();

        public int Type { get; set; }

        public string Alias { get; set; }

        public Guid ID { get; set; }

        public string Name { get; set; }

        public bool IsSystem { get; set; }

        public ClassificationType ClassificationType { get; set; }

        public IList<LabelListModel> Labels
        {
            get
            {
                return this._list;
            }
            set
            {
                this._list = value;
            }
        }
    }
}
