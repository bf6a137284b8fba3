using System;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Images
{
    public class ImageQuery : Query
    {
        /// <summary>
        /// Built anew on each read, so changing it affects only that caller.
        /// </summary>
        public static ImageQuery Default
        {
            get { return new ImageQuery(); }
        }

        /// <summary>
        /// Null matches images of every library in ImageService.Search.
        /// </summary>
        public Guid? LibraryID { get; set; }

        /// <summary>
        /// The name of the libraries' media type (Image, eImage); null for every type.
        /// </summary>
        public string TypeName { get; set; }
    }
}
