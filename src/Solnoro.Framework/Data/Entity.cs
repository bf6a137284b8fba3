using System;
using Newtonsoft.Json;

namespace Solnoro.Framework.Data
{
    /// <summary>
    /// An object kept in the store, known by its ID.
    /// </summary>
    public abstract class Entity
    {
        public Guid ID { get; set; }

        [JsonIgnore]
        public Guid GuidID
        {
            get { return ID; }
        }
    }
}
