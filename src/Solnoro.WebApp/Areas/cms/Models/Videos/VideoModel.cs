/*
 * Holds one video's details, including its library and labels, mapped from VideoItem by
 * VideoProfile for the detail view.
 */
using System;
using System.Collections.Generic;
using Solnoro.WebApp.Areas.cms.Models.Classifications;

namespace Solnoro.WebApp.Areas.cms.Models.Videos
{
    public class VideoModel
    {
        public Guid ID { get; set; }

        public virtual string Title { get; set; }

        public int Duration { get; set; }

        public string FileName { get; set; }

        public string Extension { get; set; }

        public Guid LibraryID { get; set; }

        public IList<LabelSimpleListModel> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        /// <summary>
        /// Starts as an empty list, so a video without labels enumerates zero items instead of
        /// null.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();
    }
}
