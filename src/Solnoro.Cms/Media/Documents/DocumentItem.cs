/*
 * A document file in a library, stamped with the local time it was created.
 */
using System;

namespace Solnoro.Cms.Media.Documents
{
    public class DocumentItem : MediaItem
    {
        public DocumentItem()
        {
            CreatedOn = DateTime.Now;
        }

        public DateTime CreatedOn { get; set; }
    }
}
