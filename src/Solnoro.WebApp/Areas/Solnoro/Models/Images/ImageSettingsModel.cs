/*
 * Display copy of the image upload settings, matching the settings input but without validation
 * attributes.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    public class ImageSettingsModel
    {
        public string AllowedExtensions { get; set; }

        public int MaxAllowedSize { get; set; }

        public string CachePath { get; set; }

        public string Directory { get; set; }
    }
}
