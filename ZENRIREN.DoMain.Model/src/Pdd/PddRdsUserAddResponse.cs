/*
 * Adds no fields, so only the inherited error_response is read.
 */
using ZENRIREN.DoMain.Model.Pdd;

namespace ZENRIREN.DoMain.Model.pdd
{
    public class PddRdsUserAddResponse : PddResponse
    {
    }
}
