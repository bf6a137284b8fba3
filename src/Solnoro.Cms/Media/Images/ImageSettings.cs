namespace Solnoro.Cms.Media.Images
{
    /// <summary>
    /// The image manager's settings; scaled copies are kept under the cache path.
    /// </summary>
    public class ImageSettings : MediaSettings
    {
        /// <summary>
        /// The second argument is 3 * 1024 * 1024 = 3,145,728.
        /// </summary>
        public ImageSettings()
            : base("jpg,jpeg,png,gif,zip", 3 * 1024 * 1024)
        {
        }
    }
}
