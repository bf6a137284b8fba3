/*
 * One row of a video list, with its labels, mapped from VideoItem by VideoProfile.
 */
using System;
using System.Collections.Generic;
using Solnoro.WebApp.Areas.cms.Models.Classifications;

namespace Solnoro.WebApp.Areas.cms.Models.Videos
{
    public class VideoListModel
    {
        public Guid ID { get; set; }

        public string Title { get; set; }

        public string Extension { get; set; }

        public IList<LabelSimpleListModel> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        /// <summary>
        /// Starts as an empty list, so a video with no labels yields zero labels instead of null
        /// unless a caller sets null.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();
    }
}
