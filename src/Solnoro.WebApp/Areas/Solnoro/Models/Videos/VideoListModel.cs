/*
 * One row of a video listing with ID, title, file name, extension and labels; VideoProfile maps it
 * from VideoItem.
 */
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using System;
using System.Collections.Generic;
using System.Web;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoListModel
    {
        /// <summary>
        /// Initialized empty, so a video with no labels shows an empty list rather than null.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();

        public Guid ID { get; set; }

        public string Title { get; set; }

        public string Extension { get; set; }

        public IList<LabelSimpleListModel> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        public virtual string FileName
        {
            get;
            set;
        }
    }
}
