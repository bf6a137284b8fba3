using System;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Images
{
    public class ImageQuery : Query
    {
        public static ImageQuery Default
        {
            get { return new ImageQuery(); }
        }

        public Guid? LibraryID { get; set; }
    }
}
