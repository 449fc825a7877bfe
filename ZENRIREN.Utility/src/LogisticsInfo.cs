using System.Collections.Generic;

namespace ZENRIREN.Utility
{
    /// <summary>
    /// A carrier of LogisticsHelper's list (JSON fields id, name).
    /// </summary>
    public class LogisticsInfo
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A JD carrier of LogisticsHelper's provider list (JSON fields id, providerCode).
    /// </summary>
    public class JdProvider
    {
        public int Id { get; set; }

        public string ProviderCode { get; set; }
    }

    /// <summary>
    /// Douyin's carrier list reply; only data is read.
    /// </summary>
    public class DyLogistics
    {
        public List<DyLogisticsItem> data { get; set; }
    }

    /// <summary>
    /// One carrier of DyLogistics.data.
    /// </summary>
    public class DyLogisticsItem
    {
        public string code { get; set; }

        public long id { get; set; }
    }
}
