/*
 * Holds a batch of new videos to create in one library, identified by LibraryID.
 */
using System;
using System.Collections.Generic;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoCreateList
    {
        /// <summary>
        /// Initialized empty, so Videos is non-null until a caller assigns null.
        /// </summary>
        private IList<VideoCreateModel> _videos = new List<VideoCreateModel> ();

        public Guid LibraryID { get; set; }

        public IList<VideoCreateModel> Videos
        {
            get { return _videos; }
            set { _videos = value; }
        }
    }
}
