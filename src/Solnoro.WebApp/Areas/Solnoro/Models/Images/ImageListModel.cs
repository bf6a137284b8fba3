/*
 * Flat view of an image for list display: file name, pixel size, extension and attached labels,
 * plus the ID of the library it belongs to.
 */
using System;
using System.Collections.Generic;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;



namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    public class ImageListModel
    {
        public Guid ID { get; set; }

        public string Title { get; set; }

        public string FileName { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public string Extension { get; set; }

        public IList<LabelSimpleListModel> Labels
        {
            get
            {
                return _labels;
            }
            set
            {
                _labels = value;
            }
        }
        /// <summary>
        /// Starts as an empty list so views can enumerate Labels without a null check, though the
        /// setter can still assign null.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();

        /// <summary>
        /// Need this to hide the AddImageButton on the Image List Partial
        /// </summary>
        public Guid LibraryID { get; set; }
    }
}
