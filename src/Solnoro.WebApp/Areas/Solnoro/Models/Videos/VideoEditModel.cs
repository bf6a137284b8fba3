/*
 * Carries a video's editable fields and its labels to the edit view; VideoProfile maps it back
 * onto VideoItem but skips Labels.
 */
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using System;
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoEditModel
    {
        /// <summary>
        /// Starts empty, so views can enumerate Labels without a null check unless null is
        /// assigned.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();

        public Guid ID { get; set; }

        public Guid LibraryID { get; set; }

        public string Title { get; set; }

        public string Extension { get; set; }

        public int Duration { get; set; }

        public virtual string FileName { get; set; }

        public IList<LabelSimpleListModel> Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }
    }
}
