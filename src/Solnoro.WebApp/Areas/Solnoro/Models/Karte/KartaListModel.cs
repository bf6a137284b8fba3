/*
 * List row for a Karta: title, summary, string coordinates and an optional avatar ID, without
 * labels.
 */
using System;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Karte
{
    public class KartaListModel
    {
        #region Enumerations

        public Guid ID { get; set; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public Guid? AvatarID { get; set; }

        #endregion
    }
}
