/*
 * Input models for Karta: KartaQueryInput adds Title, Summary and Category filters to the workflow
 * query fields it inherits, and KartaSettingsInput carries a page size together with
 * classification models and their ids.
 */
using System.Collections.Generic;
using Solnoro.Cms.Core.Domain;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;
using Solnoro.WebApp.Areas.Solnoro.Models.Query;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Karte
{
    public class KartaQueryInput:WorkflowQueryInput
    {
        public string Title { get; set; }
        public string Summary { get; set; }
        public string Category { get; set; }
    }

    public class KartaSettingsInput
    {
        public KartaSettingsInput()
        {
        }

        public int GeneralPageSize { get; set; }
        public IList<ClassificationSimpleModel> Classifications
        {
            get { return _classifications; }
            set { _classifications = value; }
        } 
        /// <summary>
        /// Starts as an empty list, so Classifications reads as non-null until something is
        /// assigned; the setter stores whatever it is given, null included.
        /// </summary>
        private IList<ClassificationSimpleModel> _classifications = new List<ClassificationSimpleModel>();

        public string[] ClassificationIds { get; set; }
    }
}
