/*
 * Shows the current video settings, mapped from VideoSettings, with VideoSettingsInput's fields
 * but no validation.
 */
using System.ComponentModel.DataAnnotations;

namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoSettingsModel
    {
        public string AllowedExtensions { get; set; }
        public int MaxAllowedSize { get; set; }
        public string CachePath { get; set; }
        public string Directory { get; set; }
    }
}
