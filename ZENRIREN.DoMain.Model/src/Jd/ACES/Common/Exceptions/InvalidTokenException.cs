/*
 * ApplicationException subclass carrying just the message given to its constructor.
 */
namespace Jd.ACES.Common.Exceptions
{
    public class InvalidTokenException : System.ApplicationException
    {
        public InvalidTokenException(string message)
            : base(message)
        {

        }
    }
}
