/*
 * Gives the caller the path of an uploaded file.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Documents {
    public class UploadResponse {
        public string FilePath { get; set; }
    }
}
