using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Karte.Core
{
    public class KartaQuery : Query
    {
        public static KartaQuery Default
        {
            get { return new KartaQuery(); }
        }

        public string Title { get; set; }

        public string Summary { get; set; }

        /// <summary>
        /// Gets or sets the alias of a label of the points.
        /// </summary>
        public string Category { get; set; }
    }
}
