/*
 * Form input for a new label; LabelProfile turns ParentID and ClassificationID into parent and
 * classification objects through the label and classification services.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public class LabelCreateInput
    {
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
        /// Null makes the new label top-level.
        /// </summary>
        public Guid? ParentID
        {
            get;
            set;
        }

        public Guid ClassificationID { get; set; }
    }
}
