/*
 * Message-only exception type; it adds no state beyond ApplicationException.
 */
namespace Jd.ACES.Common.Exceptions
{
    public class IndexCalculateException : System.ApplicationException
    {
        public IndexCalculateException(string message) : base(message)
        {
        }
    }
}
