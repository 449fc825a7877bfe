/*
 * Four values, Phone through AddressDetail, numbered 0 to 3 in order.
 */
namespace ZENRIREN.DoMain.Model.HttpClientService
{
    public enum PddEnum
    {
        Phone,
        Name,
        Address,
        AddressDetail
    }
}
