/*
 * WPF validation rule that rejects a bound value whose string form contains any character the
 * platform forbids in file names, returning a localized error message.
 */
using System.Globalization;
using System.IO;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.Validation
{
    public class CorrectFileNameValidationRule: ValidationRule
    {
        #region Overrides of ValidationRule

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // IndexOfAny returns -1 only when no forbidden character occurs, so an empty string
            // passes.
            if (value.ToString().IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                return new ValidationResult(false, Resources.Resources.TextValidFileName);
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }

        #endregion
    }
}
