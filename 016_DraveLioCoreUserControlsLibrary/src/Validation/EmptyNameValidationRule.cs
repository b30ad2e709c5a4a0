/*
 * WPF validation rule that fails when the bound value's string form is empty or only whitespace,
 * returning the localized empty-name message.
 */
using System.Globalization;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.Validation
{
    public class EmptyNameValidationRule: ValidationRule
    {
        #region Overrides of ValidationRule

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var input = value.ToString();
            // For example, "   " fails, while " a " passes because it has a non-whitespace
            // character.
            if (string.IsNullOrEmpty(input) || string.IsNullOrWhiteSpace(input))
            {
                return new ValidationResult(false, Resources.Resources.strEmptyName);
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }

        #endregion
    }
}
