/*
 * Input for creating a classification. Name is required, Alias is optional, and the classification
 * type arrives as a plain int.
 */
using System.ComponentModel.DataAnnotations;

using Solnoro.Cms.Classifications;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Classifications
{
    public class ClassificationCreateInput
    {
        public int ClassificationType { get; set; }

        public bool IsSystem { get; set; }

        [Required(ErrorMessage = "classifications.required_name")]
        public string Name { get; set; }

        public string Alias { get; set; }
    }
}
