/*
 * List row for a classification together with its labels. The classification type is the
 * ClassificationType enum here, where the inputs use an int. LabelsCount is set on its own, and
 * nothing here derives it from Labels.
 */
using System;

using Solnoro.Cms.Classifications;

using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    /// <summary>
    /// Model used for listing majority of the classifications.
    /// </summary>
    public sealed class ClassificationListModel
    {
        public string Alias { get; set; }

        public Guid ID { get; set; }

        public string Name { get; set; }

        public bool IsSystem { get; set; }

        public int LabelsCount { get; set; }

        public ClassificationType ClassificationType { get; set; }

        /// <summary>
        /// Starts as an empty list, so Labels is not null until someone assigns a value.
        /// </summary>
        private IList<LabelListModel> _list = new List<LabelListModel>();

        public IList<LabelListModel> Labels
        {
            get
            {
                return _list;
            }
            set
            {
                _list = value;
            }
        }
    }
}
