/*
 * Filters typed text for WPF text boxes by matching the composition text against one of several
 * fixed character-class regular expressions. Each method returns true to accept the input, and any
 * sender that is not a TextBox is accepted unchecked. IsMatch is not anchored, so a text passes
 * when at least one of its characters is in the class. For a single keystroke, that means the
 * character itself is allowed.
 */
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace SelnoTix.UIUtilities.AircraftViewer
{
    public class ValidationHelper
    {
        /// <summary>
        /// Allows digits plus both the current culture's decimal separator and the invariant '.',
        /// so under a comma culture either ',' or '.' passes. The culture is read once, when the
        /// type initializes.
        /// </summary>
        private static readonly Regex IsDecimalRegEx = new Regex("[0-9" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator + "]");
        private static readonly Regex IsNumericRegEx = new Regex("[0-9]");
        private static readonly Regex IsValidGSMMobileNumberRegEx = new Regex("[0-9 +]");
        private static readonly Regex IsNumericIncludingSpaceRegEx = new Regex("[0-9 ]");
        private static readonly Regex IsAlphaNumericRegEx = new Regex("[a-zA-Z0-9]");
        private static readonly Regex IsAlphaNumericIncludingSpaceRegEx = new Regex("[a-zA-Z0-9 ]");
        private static readonly Regex IsAlphaNumericOnlyUpperCaseRegEx = new Regex("[A-Z0-9]");
        private static readonly Regex IsAlphaNumericOnlyUpperCaseIncludingSpaceRegEx = new Regex("[A-Z0-9 ]");

        /// <summary>
        /// Accepts digits and either decimal separator, but does not check how many separators the
        /// box already holds.
        /// </summary>
        public static bool IsDecimalInputValid(object sender, TextCompositionEventArgs textCompositionEventArgs)
        {
            return !(sender is TextBox) || IsDecimalRegEx.IsMatch(textCompositionEventArgs.Text);
        }

        public static bool IsNumericInputValid(object sender, TextCompositionEventArgs textCompositionEventArgs, bool allowSpace = false)
        {
            // allowSpace chooses the class that also admits the space character.
            return !(sender is TextBox) || (!allowSpace ? IsNumericRegEx.IsMatch(textCompositionEventArgs.Text) : IsNumericIncludingSpaceRegEx.IsMatch(textCompositionEventArgs.Text));
        }

        public static bool IsGSMNumberInputValid(object sender, TextCompositionEventArgs textCompositionEventArgs)
        {
            // Allows digits, space and '+'.
            return !(sender is TextBox) || IsValidGSMMobileNumberRegEx.IsMatch(textCompositionEventArgs.Text);
        }

        /// <summary>
        /// The two flags choose among four classes: allowSpace adds space, and onlyUpperCase drops
        /// a to z. With both flags set, 'A' and ' ' pass but 'a' does not.
        /// </summary>
        public static bool IsAlphaNumericInputValid(object sender, TextCompositionEventArgs textCompositionEventArgs, bool allowSpace, bool onlyUpperCase = false)
        {
            if (!(sender is TextBox)) return true;

            if (allowSpace)
                return !onlyUpperCase ? IsAlphaNumericIncludingSpaceRegEx.IsMatch(textCompositionEventArgs.Text) : IsAlphaNumericOnlyUpperCaseIncludingSpaceRegEx.IsMatch(textCompositionEventArgs.Text);

            return !onlyUpperCase ? IsAlphaNumericRegEx.IsMatch(textCompositionEventArgs.Text) : IsAlphaNumericOnlyUpperCaseRegEx.IsMatch(textCompositionEventArgs.Text);
        }
    }
}
