/*
 * Upload result returned to the caller, carrying only a file path.
 */
namespace Solnoro.WebApp.Areas.cms.Models.Documents
{
    public class UploadResponse
    {
        public string FilePath { get; set; }
    }
}
