/*
 * Exception type with one message constructor delegating to ApplicationException.
 */
namespace Jd.ACES.Common.Exceptions
{
    public class ServiceErrorException : System.ApplicationException
    {
		public ServiceErrorException(string message) : base(message)
		{

		}
    }
}
