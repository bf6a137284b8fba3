using System;
using System.Collections.Generic;
using Solnoro.Cms.Classifications;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Media.Documents
{
    public class DocumentItem : Entity
    {
        public DocumentItem()
        {
            Labels = new List<Label>();
            CreatedOn = DateTime.Now;
        }

        public string Title { get; set; }

        public string FileName { get; set; }

        public string Extension { get; set; }

        public string CreatedBy { get; set; }

        public DateTime CreatedOn { get; set; }

        /// <summary>
        /// Gets or sets the place of the document in its library.
        /// </summary>
        public int Ordinal { get; set; }

        public Library Library { get; set; }

        public IList<Label> Labels { get; set; }

        /// <summary>
        /// Gets where the file lies in its library's collection path.
        /// </summary>
        public string FilePath
        {
            get { return FileName; }
        }
    }
}
