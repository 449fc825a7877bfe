/*
 * Exception type deriving from ApplicationException; its constructor only forwards the message.
 */
namespace Jd.ACES.Common.Exceptions
{
    public class InvalidKeyPermission : System.ApplicationException
    {
        public InvalidKeyPermission(string message) : base(message)
        {
        }
    }
}
