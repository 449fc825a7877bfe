using ZENRIREN.DoMain.Infrastructure.Response;

namespace ZENRIREN.DoMain.Infrastructure.Services
{
    /// <summary>
    /// Base of the services: builds the Response that every service method returns.
    /// A call that gives no message gets an empty one.
    /// </summary>
    public abstract class BaseService
    {
        protected Response.Response CreateResponse(bool isSuccess)
        {
            return CreateResponse(isSuccess, string.Empty);
        }

        protected Response.Response CreateResponse(bool isSuccess, string message)
        {
            return new Response.Response { IsSuccess = isSuccess, Message = message };
        }

        protected Response<T> CreateResponse<T>(bool isSuccess, T data)
        {
            return CreateResponse(isSuccess, data, string.Empty);
        }

        /// <summary>
        /// A result without data (a failure, as a rule): Data keeps its default value.
        /// </summary>
        protected Response<T> CreateResponse<T>(bool isSuccess, string message)
        {
            return CreateResponse(isSuccess, default(T), message);
        }

        protected Response<T> CreateResponse<T>(bool isSuccess, T data, string message)
        {
            return new Response<T> { IsSuccess = isSuccess, Data = data, Message = message };
        }
    }
}
