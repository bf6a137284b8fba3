/*
 * Defines a map point with a title, a summary, decimal coordinates, an optional avatar ID and
 * labels. The label list starts empty, so callers can add to it at once.
 */
using System;
using System.Collections.Generic;
using Solnoro.Cms.Classifications;
using Solnoro.Framework.Data;

namespace Solnoro.Cms.Modules.Karte
{
    /// <summary>
    /// A point on the map.
    /// </summary>
    public class Karta : Entity
    {
        public Karta()
        {
            Labels = new List<Label>();
        }

        public string Title { get; set; }

        public string Summary { get; set; }

        public decimal Latitude { get; set; }

        public decimal Longitude { get; set; }

        public Guid? AvatarID { get; set; }

        public IList<Label> Labels { get; set; }
    }
}
