/*
 * Display form of document settings, mapped from DocumentsSettings, with the same fields as
 * DocumentSettingsInput but no validation.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Documents {
    public class DocumentSettingsModel {
        public string AllowedExtensions { get; set; }
        public int MaxAllowedSize { get; set; }
        public string CachePath { get; set; }
        public string Directory { get; set; }
        public int GeneralPageSize { get; set; }
    }
}
