/*
 * Two table layouts with explicit values; Simple is 0 and so the default.
 */
namespace ZENRIREN.DoMain.Model.Models
{
    public enum TableType
    {
        Simple = 0,
        Normal = 1,
    }
}
