/*
 * Returns the message of the innermost exception in a chain, following at most four InnerException
 * links; with a deeper chain, the fourth inner exception's message is returned.
 */
using System;

namespace ZENRIREN.Utility
{
    /// <summary>
    /// 处理错误
    /// </summary>
    public static class ErrorHelper
    {
        /// <summary>
        /// A null exception throws NullReferenceException at the first property read.
        /// </summary>
        public static string GetErrorMsg(this Exception aex)
        {
            if (aex.InnerException == null)
                return aex.Message;

            if (aex.InnerException.InnerException == null)
                return aex.InnerException.Message;

            if (aex.InnerException.InnerException.InnerException == null)
                return aex.InnerException.InnerException.Message;

            if (aex.InnerException.InnerException.InnerException.InnerException == null)
                return aex.InnerException.InnerException.InnerException.Message;

            return aex.InnerException.InnerException.InnerException.InnerException.Message;
        }
    }
}
