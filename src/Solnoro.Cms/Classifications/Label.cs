using System.Collections.Generic;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Classifications
{
    public class Label : Entity
    {
        public Label()
        {
            Children = new List<Label>();
        }

        public string Name { get; set; }

        public string Alias { get; set; }

        public string Color { get; set; }

        public int Ordinal { get; set; }

        public Label Parent { get; set; }

        /// <summary>
        /// Gets or sets the labels whose parent this is; the service fills it from the store.
        /// </summary>
        [JsonIgnore, ScriptIgnore]
        public IList<Label> Children { get; set; }

        public Classification Classification { get; set; }
    }
}
