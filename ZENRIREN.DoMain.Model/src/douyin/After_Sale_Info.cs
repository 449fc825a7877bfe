/*
 * After-sale state of an order line, held as one integer code.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    public class After_Sale_Info
    {
        public int after_sale_status { get; set; }
    }
}
