/*
 * Article settings form model, mapped to and from ArticleSettings by ArticleProfile, carrying a
 * general page size, classification choices and the selected classification ids.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Solnoro.WebApp.Areas.Solnoro.Models.Classifications;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Articles
{
    public class ArticleSettingsInput
    {
        public int GeneralPageSize { get; set; }

        /// <summary>
        /// Starts as an empty list so the getter does not return null unless null is assigned
        /// through the setter.
        /// </summary>
        private IList<ClassificationSimpleModel> _classifications = new List<ClassificationSimpleModel>(); 
        public IList<ClassificationSimpleModel> Classifications
        {
            get { return _classifications; }
            set { _classifications = value; }
        }

        public string[] ClassificationIds { get; set; }
    }
}
