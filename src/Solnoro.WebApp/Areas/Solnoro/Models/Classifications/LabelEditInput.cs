/*
 * Form input for editing a label, mapped to and from the domain label by LabelProfile; only Name
 * carries a Required check.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class LabelEditInput
    {
        public Guid ID
        {
            get;
            set;
        }

        [Required(ErrorMessage = "classifications.required_name")]
        public string Name
        {
            get;
            set;
        }

        public string Alias
        {
            get;
            set;
        }

        public string Color
        {
            get;
            set;
        }

        /// <summary>
        /// Filled from the label's Classification.Alias by AutoMapper's flattening when a label is
        /// mapped to this input.
        /// </summary>
        public string ClassificationAlias { get;  set; }
    }
}
