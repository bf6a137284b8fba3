/*
 * Validates posted video settings before VideoProfile maps them onto VideoSettings.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoSettingsInput
    {
        /// <summary>
        /// Comma-separated alphanumeric extensions with an optional trailing comma: "mp4,webm" and
        /// "mp4," pass, while "mp4, webm" and ".mp4" fail.
        /// </summary>
        [Required (ErrorMessage = "utility.extensions_required"), RegularExpression ("^[a-zA-Z0-9]+(,[a-zA-Z0-9]+)*,?$", ErrorMessage = "utility.extensions_invalid")]
        public string AllowedExtensions { get; set; }

        /// <summary>
        /// Range rejects zero and negatives; DataMember(IsRequired) affects only data-contract
        /// serialization, not model validation.
        /// </summary>
        [Range (1, int.MaxValue, ErrorMessage = "utility.maxsize_required"), DataMember (IsRequired = true)]
        public int MaxAllowedSize { get; set; }

        [Required (ErrorMessage = "utility.cachepath_required")]
        public string CachePath { get; set; }

        [Required (ErrorMessage = "utility.directory_required")]
        public string Directory { get; set; }
    }
}
