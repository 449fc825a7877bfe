/*
 * Tag attached to an order line, holding text, hover text, help_doc, key, tag type and an int sort
 * order.
 */
namespace ZENRIREN.DoMain.Model.douyin
{

    public class Sku_Order_Tag_Ui
    {
        public string help_doc { get; set; }
        public string hover_text { get; set; }
        public string key { get; set; }
        public int sort { get; set; }
        public string tag_type { get; set; }
        public string text { get; set; }
    }
}
