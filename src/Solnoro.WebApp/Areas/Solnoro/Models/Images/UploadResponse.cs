namespace Solnoro.WebApp.Areas.Solnoro.Models.Images
{
    /// <summary>
    /// Response model after a file has been uploaded.
    /// </summary>
    public class UploadResponse
    {
        public string FilePath { get; set; }

        /// <summary>
        /// Dimensions of the stored image, returned with its path.
        /// </summary>
        public int Width { get; set; }

        public int Height { get; set; }
    }
}
