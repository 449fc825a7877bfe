/*
 * Inventory entry of an order line: an int type code with its description, plus out_warehouse_id
 * and warehouse_id strings.
 */
namespace ZENRIREN.DoMain.Model.douyin
{
    public class Inventory_List
    {
        public int inventory_type { get; set; }
        public string inventory_type_desc { get; set; }
        public string out_warehouse_id { get; set; }
        public string warehouse_id { get; set; }
    }
}
