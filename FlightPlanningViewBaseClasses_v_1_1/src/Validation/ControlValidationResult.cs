/*
 * Adapts WPF's ValidationResult to IValidationResult, so one object works with WPF validation and
 * with this library's interface.
 */
using System.Windows.Controls;

namespace SelnoTix.FlightPlanningViewBaseClasses.Validation
{
    public class ControlValidationResult : ValidationResult, Interface.IValidationResult
    {
        public ControlValidationResult(bool isValid, object errorContent) : base(isValid, errorContent)
        {
        }

        /// <summary>
        /// Explicit implementations forward to the inherited WPF members, so the base class's
        /// public members stay as they are.
        /// </summary>
        object Interface.IValidationResult.ErrorContent
        {
            get
            {
                return this.ErrorContent;
            }
        }

        bool Interface.IValidationResult.IsValid
        {
            get
            {
                return this.IsValid;
            }
        }

    }
}
