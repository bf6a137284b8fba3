/*
 * List row for a Karta: title, summary, latitude and longitude kept as strings, and an optional
 * avatar ID.
 */
using System;
using System.Web;

namespace Solnoro.WebApp.Areas.cms.Models.Karte
{
    public class KartaListModel
    {
        public Guid ID { get; set; }
        public string Title { get; set; }
        public string Summary { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public Guid? AvatarID { get; set; }
    }
}
