/*
 * Describes one new video's title, duration and file; VideoProfile maps it straight onto
 * VideoItem.
 */
namespace Solnoro.WebApp.Areas.Solnoro.Models.Videos
{
    public class VideoCreateModel
    {
        public string Title { get; set; }
        public int Duration { get; set; }
        public virtual string FileName { get; set; }
        public virtual string Extension { get; set; }
    }
}
