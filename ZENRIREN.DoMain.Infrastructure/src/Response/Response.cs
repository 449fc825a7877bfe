namespace ZENRIREN.DoMain.Infrastructure.Response
{
    /// <summary>
    /// Result of a service call: whether it succeeded and the message that goes with it.
    /// </summary>
    public class Response
    {
        public bool IsSuccess { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// Result of a service call that also carries the data the call produced.
    /// </summary>
    public class Response<T> : Response
    {
        public T Data { get; set; }
    }
}
