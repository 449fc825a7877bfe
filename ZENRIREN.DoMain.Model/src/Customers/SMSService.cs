/*
 * An internal class with nothing but an empty public constructor.
 */
namespace ZENRIREN.DoMain.Model.Customers
{
    internal class SMSService
    {
        public SMSService()
        {
        }
    }
}
