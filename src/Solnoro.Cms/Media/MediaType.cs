/*
 * The four kinds of media a library holds, as Enumeration instances valued 1 to 4; eImage marks
 * libraries of the application's own images.
 */
using Solnoro.Framework;

namespace Solnoro.Cms.Media
{
    public class MediaType : Enumeration
    {
        public static readonly MediaType Image = new MediaType(1, "Image");
        public static readonly MediaType Video = new MediaType(2, "Video");
        public static readonly MediaType Document = new MediaType(3, "Document");

        /// <summary>
        /// The images of the application itself, such as the users' avatars.
        /// </summary>
        public static readonly MediaType eImage = new MediaType(4, "eImage");

        private MediaType(int value, string displayName)
            : base(value, displayName)
        {
        }

        /// <summary>
        /// Gives the same text as DisplayName.
        /// </summary>
        public string Name
        {
            get { return DisplayName; }
        }
    }
}
