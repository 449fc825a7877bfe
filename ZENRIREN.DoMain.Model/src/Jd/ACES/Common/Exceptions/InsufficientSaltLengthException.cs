/*
 * ApplicationException subclass exposing one constructor that passes the message straight to its
 * base.
 */
namespace Jd.ACES.Common.Exceptions
{
    public class InsufficientSaltLengthException : System.ApplicationException
    {
        public InsufficientSaltLengthException(string message)
            : base(message)
        {

        }
    }
}
