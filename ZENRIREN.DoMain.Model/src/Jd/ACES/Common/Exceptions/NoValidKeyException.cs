/*
 * ApplicationException subclass whose single constructor hands the message to the base class.
 */
namespace Jd.ACES.Common.Exceptions
{
    public class NoValidKeyException : System.ApplicationException
    {
        public NoValidKeyException(string message)
            : base(message)
        {

        }
    }
}
