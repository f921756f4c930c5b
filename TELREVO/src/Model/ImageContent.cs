/*
 * Share payload models: ShareModel holds a title, description, image and text-only flag, and its
 * subclasses add a web page URL, music URLs or a video URL, while ImageContent adds nothing and
 * TextOnlyModel carries plain text alone.
 */
namespace TELREVO.Model
{
    /// <summary>
    /// 分享
    /// </summary>
    public class TextOnlyModel
    {
        public string text { get; set; }
        public bool bText { get; set; }
    }
    public class ShareModel
    {
        public string title { get; set; }
        public string description { get; set; }
        public string img { get; set; }
        public bool bText { get; set; }
    }
    public class ImageContent : ShareModel
    {

    }

    public class LinkContent : ShareModel
    {
        public string webPageUrl { get; set; }

    }
    public class MusicContent : ShareModel
    {
        public string musicUrl { get; set; }
        public string musicDataUrl { get; set; }

    }
    public class VideoContent : ShareModel
    {
        public string videoUrl { get; set; }
    }
}
