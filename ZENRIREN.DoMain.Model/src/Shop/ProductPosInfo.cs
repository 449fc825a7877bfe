/*
 * Holds one selectable storage-position row with text fields BN and Pos, and the constructor
 * starts Pos_ID and Index at zero.
 */
using ZENRIREN.DoMain.Infrastructure.SelectBase;


namespace ZENRIREN.DoMain.Model.Shop
{
    public class ProductPosInfo : Selectable
    {
        public int Pos_ID { get; set; }

        public string BN { get; set; }
        public string Pos { get; set; }

        public ProductPosInfo()
        {
            Index = 0;
            Pos_ID = 0;
        }
        /// <summary>
        /// 库位显示动态属性
        /// </summary>
        public int Index { get; set; }
    }
}
