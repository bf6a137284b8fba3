using System.Collections.Generic;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Classifications
{
    public class Classification : Entity
    {
        public Classification()
        {
            Labels = new List<Label>();
        }

        public string Name { get; set; }

        public string Alias { get; set; }

        public bool IsSystem { get; set; }

        public ClassificationType ClassificationType { get; set; }

        /// <summary>
        /// Gets or sets the labels of this classification; the service fills it from the store.
        /// </summary>
        [JsonIgnore, ScriptIgnore]
        public IList<Label> Labels { get; set; }
    }
}
