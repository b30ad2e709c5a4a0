/*
 * WPF validation rule that rejects a value whose string form contains any of nine listed
 * characters, and names one offending character in the error message.
 */
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

namespace DraveLio.Core.UserControls.Library.Validation
{
    public class IllegalCharacterValidationRule : ValidationRule
    {
        #region Overrides of ValidationRule

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var illegalCharacter = new char[] { ('/'), ('?'), ('<'), ('>'), ('\n'), (':'), ('*'), ('|'), ('"') };

            string str = value.ToString();
            var illegalCharacterDetectedInString = false;
            var indexOfIllegalCharacter = 0;

            // The search walks the list, not the string, so the reported character is the first
            // listed one present. For "a*b/c", '/' is checked before '*' and is the one reported.
            for (var i = 0; i < illegalCharacter.Length; i++)
            {
                indexOfIllegalCharacter = i;
                if (str.Contains(illegalCharacter[i]))
                {
                    illegalCharacterDetectedInString = true;
                    break;
                }
            }

            if (illegalCharacterDetectedInString)
            {
                // The index points into illegalCharacter, not into str, matching how the loop
                // above set it.
                return new ValidationResult(false, $"{Resources.Resources.strIllegalCharacter}\" {illegalCharacter[indexOfIllegalCharacter]}\"");
            }
            else
            {
                return ValidationResult.ValidResult;
            }
        }

        #endregion
    }
}
