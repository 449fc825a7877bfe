/*
 * Accepts a string only when it is exactly eleven digits; null throws.
 */
using System.Text.RegularExpressions;

namespace ZENRIREN.Utility
{
    public static class Validater
    {
        public static bool ValidateMobile(string mobile)
        {
            return Regex.IsMatch(mobile, "^\\d{11}$");
        }
    }
}
