using Solnoro.Framework.Data;

namespace Solnoro.Cms.Classifications.Core
{
    public class LabelQuery : Query
    {
        public static LabelQuery Default
        {
            get { return new LabelQuery(); }
        }

        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the alias of the labels' classification.
        /// </summary>
        public string classification { get; set; }
    }
}
