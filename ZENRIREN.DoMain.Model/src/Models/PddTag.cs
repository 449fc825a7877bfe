/*
 * Pairs a name with an int value; a missing value deserializes as 0.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public class PddTag
    {
        public string name { get; set; }

        public int value { get; set; }
    }
}
