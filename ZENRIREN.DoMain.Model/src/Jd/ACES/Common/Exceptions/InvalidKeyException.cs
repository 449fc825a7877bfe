/*
 * Message-only ApplicationException subclass with no fields or extra behaviour.
 */
namespace Jd.ACES.Common.Exceptions
{
    public class InvalidKeyException : System.ApplicationException
    {
		public InvalidKeyException(string message) : base(message)
		{

		}
    }
}
