/*
 * Image list row with file name, pixel size, extension and attached labels. ImageModel extends it,
 * and ImageProfile fills it from ImageItem.
 */
using Solnoro.WebApp.Areas.cms.Models.Classifications;
using Solnoro.WebApp.Areas.cms.Models.Karte;
using System;
using System.Collections.Generic;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Images
{
    public class ImageListModel
    {
        public Guid ID { get; set; }
        public String Title { get; set; }
        public String FileName { get; set; }

        public Int32 Width { get; set; }
        public Int32 Height { get; set; }
        public String Extension { get; set; }

        /// <summary>
        /// Starts as an empty list, so Labels can be enumerated or appended to without a null
        /// check. The setter replaces the list, so assigning null removes that guarantee.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();

        public IList<LabelSimpleListModel> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }
      
    }
}
