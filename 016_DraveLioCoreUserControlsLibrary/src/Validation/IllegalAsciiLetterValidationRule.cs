/*
 * WPF validation rule that accepts a value only if every character of its string form satisfies
 * CommonUtils.IsAsciiLetter, scanning left to right and naming the first character that fails.
 */
using System.Globalization;
using System.Windows.Controls;
using DraveLio.Interfaces.V1.Utilities;

namespace DraveLio.Core.UserControls.Library.Validation
{
    public class IllegalAsciiLetterValidationRule : ValidationRule
    {
        #region Overrides of ValidationRule

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var str = value.ToString();
            var illegalCharacterDetectedInString = false;
            var indexOfIllegalCharacter = 0;

            // The loop breaks at the first failing character, leaving indexOfIllegalCharacter on
            // it; an empty string skips the loop and is valid.
            for (var i = 0; i < str.Length; i++)
            {
                indexOfIllegalCharacter = i;
                if (!CommonUtils.IsAsciiLetter(str[i]))
                {
                    illegalCharacterDetectedInString = true;
                    break;
                }
            }

            if (illegalCharacterDetectedInString)
            {
                // For "ab1c" the scan stops at index 2 and the message ends with the quoted
                // character 1.
                return new ValidationResult(false, $"{Resources.Resources.strIllegalCharacter}\" {str[indexOfIllegalCharacter]}\"");
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }

        #endregion
    }
}
