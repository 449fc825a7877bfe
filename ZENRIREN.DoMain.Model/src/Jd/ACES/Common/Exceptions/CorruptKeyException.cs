/*
 * ApplicationException subclass whose only constructor forwards the message to its base.
 */
namespace Jd.ACES.Common.Exceptions
{
    public class CorruptKeyException : System.ApplicationException
    {
		public CorruptKeyException(string message) : base(message)
		{

		}
    }
}
