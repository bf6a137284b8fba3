/*
 * Summarises a document for lists, with its file details, owning library and attached labels.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Documents {
    using System;
    using System.Collections.Generic;
    using Classifications;

    public class DocumentListModel {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string FilePath { get; set; }
        public DateTime CreatedOn { get; set; }
        public string FileName { get; set; }
        public string Extension { get; set; }
        /// <summary>
        /// DocumentProfile fills this from the item's Library.ID, since it has no matching name on
        /// DocumentItem.
        /// </summary>
        public Guid LibraryID { get; set; }
        public IList<LabelSimpleListModel> Labels {
            get { return _labels; }
            set { _labels = value; }
        }

        /// <summary>
        /// Starts empty, so a document without labels lists none instead of null.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();
    }
}
