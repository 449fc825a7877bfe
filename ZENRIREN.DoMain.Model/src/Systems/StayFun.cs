/*
 * Carries one stay-time record that SystemService.StatisticSetStayFun posts to the statistics
 * endpoint.
 */
using ZENRIREN.DoMain.Model.Enum;

namespace ZENRIREN.DoMain.Model.Systems
{
    public class StayFun
    {
        public StatisticStayEnum StatisticStayEnum { get; set; }
        public int StayTime { get; set; }
        public string Describe { get; set; }

        public long SellerId { get; set; }
    }
}
