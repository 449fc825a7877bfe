/*
 * A plain record pairing a title with an image address and a video address.
 */
namespace ZENRIREN.DoMain.Presentation.Model
{
    public class HelpersModel
    {
        /// <summary>
        /// 图片地址
        /// </summary>
        public string ImageUrl { get; set; }

        public string Title { get; set; }

        public string VideoUrl { get; set; }
    }
}
