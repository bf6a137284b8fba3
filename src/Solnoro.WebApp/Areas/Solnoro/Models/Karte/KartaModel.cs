/*
 * Detail view of a Karta, like the list row but also carrying its labels as simple label models.
 */
using System;
using System.Collections.Generic;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;


namespace Solnoro.WebApp.Areas.Solnoro.Models.Karte
{
    public sealed class KartaModel
    {
        #region Enumerations

        public Guid ID { get; set; }

        public string Title { get; set; }

        public string Summary { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public Guid? AvatarID { get; set; }

        public IList<LabelSimpleListModel> Labels
        {
            get
            {
                return _labels;
            }
            set
            {
                _labels = value;
            }
        }
        /// <summary>
        /// Initialised empty so Labels is not null on a freshly constructed model.
        /// </summary>
        private IList<LabelSimpleListModel> _labels = new List<LabelSimpleListModel>();

        #endregion
    }
}
