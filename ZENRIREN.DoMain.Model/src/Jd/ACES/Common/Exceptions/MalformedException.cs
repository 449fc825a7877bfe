/*
 * Message-only exception type layered directly on ApplicationException, adding nothing else.
 */
namespace Jd.ACES.Common.Exceptions
{
    public class MalformedException : System.ApplicationException
    {
        public MalformedException(string message) : base(message)
        {
        }
    }
}
