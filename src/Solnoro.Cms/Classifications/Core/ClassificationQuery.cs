using Solnoro.Framework.Data;

namespace Solnoro.Cms.Classifications.Core
{
    public class ClassificationQuery : Query
    {
        public static ClassificationQuery Default
        {
            get { return new ClassificationQuery(); }
        }

        public string Name { get; set; }

        public string Alias { get; set; }

        /// <summary>
        /// Gets or sets the display name of the classification type.
        /// </summary>
        public string ClassificationType { get; set; }
    }
}
