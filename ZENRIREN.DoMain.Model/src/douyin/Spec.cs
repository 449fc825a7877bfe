/*
 * Name and value pair for one spec of an order line.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    public class Spec
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
