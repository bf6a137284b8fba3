using System;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Video
{
    public class VideoQuery : Query
    {
        /// <summary>
        /// Built anew on each read, so a caller that changes it never changes another caller's
        /// query.
        /// </summary>
        public static VideoQuery Default
        {
            get { return new VideoQuery(); }
        }

        public Guid? LibraryID { get; set; }

        /// <summary>
        /// Gets or sets a part of the videos' title.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the alias of a classification that one of the videos' labels belongs to.
        /// </summary>
        public string classification { get; set; }
    }
}
