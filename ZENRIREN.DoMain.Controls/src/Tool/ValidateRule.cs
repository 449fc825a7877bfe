/*
 * Validation rule that reports every value as invalid with one fixed message, whatever the input.
 */
using System.Windows.Controls;

namespace ZENRIREN.DoMain.Controls.Tool
{
    public class ValidateRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            return new ValidationResult(false, "不能是空");
        }
    }
}
