/*
 * Creation input for a Karta; Latitude and Longitude are decimals here, whereas the edit and view
 * models hold strings.
 */
using System;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Karte
{
    public sealed class KartaCreateModel
    {
        #region Enumerations

        public string Title { get; set; }

        public string Summary { get; set; }

        public decimal Latitude { get; set; }

        public decimal Longitude { get; set; }

        public Guid? AvatarID { get; set; }

        public string[] Labels { get; set; }

        #endregion
    }
}
