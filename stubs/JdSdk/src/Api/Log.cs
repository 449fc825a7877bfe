// Stand-in for the JD open platform SDK (JdSdk), written from the project's calls; not the vendor's code.
using System.Runtime.Serialization;
using JdSdk.response.log;

namespace JdSdk.request.log
{
    /// <summary>A login record for JD's ISV log service.</summary>
    public class IsvUploadLoginLogRequest : JdRequest<IsvLogResponse>
    {
        public IsvUploadLoginLogRequest() : base("jingdong.isv.uploadLoginLog") { }

        public string UserIp { get; set; }

        public string AppName { get; set; }

        public string JosAppKey { get; set; }

        public string JdId { get; set; }

        public string DeviceId { get; set; }

        public string UserId { get; set; }

        public long TimeStamp { get; set; }

        public string Message { get; set; }

        public int Result { get; set; }
    }
}

namespace JdSdk.response.log
{
    public class IsvLogResponse : JdResponse
    {
        public string ErrorMessage { get; set; }

        public string ErrorSolution { get; set; }

        /// <summary>A refusal of the gateway itself (error_response) carries its message in zh_desc.</summary>
        [OnDeserialized]
        internal void OnDeserialized(StreamingContext context)
        {
            if (string.IsNullOrEmpty(ErrorMessage)) ErrorMessage = ZhErrMsg;
        }
    }
}
