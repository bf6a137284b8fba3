/*
 * Edit input for an existing Karta, keyed by Id, with coordinates as strings and Labels holding
 * the label IDs produced by the profile mapping.
 */
using System;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Karte
{
    public sealed class KartaEditModel
    {
        #region Enumerations

        public Guid Id { get; set; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public Guid? AvatarID { get; set; }

        public string[] Labels { get; set; }

        #endregion
    }
}
