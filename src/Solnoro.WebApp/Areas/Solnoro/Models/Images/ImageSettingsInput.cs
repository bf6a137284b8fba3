using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    /// <summary>
    /// DTO representing Image Manager's settings, is attached to Library and used when an image file
    /// is uploaded to that Library.
    /// </summary>
    public class ImageSettingsInput
    {
        /// <summary>
        /// Comma-separated letters and digits with an optional trailing comma: "jpg,png," passes;
        /// ".jpg" and "jpg, png" fail.
        /// </summary>
        [Required(ErrorMessage = "utility.extensions_required")]
        [RegularExpression(@"^[a-zA-Z0-9]+(,[a-zA-Z0-9]+)*,?$", ErrorMessage = "utility.extensions_invalid")]
        public string AllowedExtensions { get; set; }

        /// <summary>
        /// Must be at least 1; zero or negative fails.
        /// </summary>
        [DataMember(IsRequired = true)]
        [Range(1, int.MaxValue, ErrorMessage = "utility.maxsize_required")]
        public int MaxAllowedSize { get; set; }

        [Required(ErrorMessage = "utility.cachepath_required")]
        public string CachePath { get; set; }

        [Required(ErrorMessage = "utility.directory_required")]
        public string Directory { get; set; }
    }
}
