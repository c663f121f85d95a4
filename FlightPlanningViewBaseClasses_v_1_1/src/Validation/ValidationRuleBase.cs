/*
 * Base for validation rules that return IValidationResult instead of WPF's ValidationResult.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;

namespace SelnoTix.FlightPlanningViewBaseClasses.Validation
{
    public abstract class ValidationRuleBase : ValidationRule
    {
        public string Message { get; set; }

        /// <summary>
        /// The WPF override always returns null; the attribute points callers to the one-argument
        /// overload.
        /// </summary>
        [Obsolete("Dont use this method. Must return IValidationResult, and this method does not")]
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Prefer IValidationResult instead.
            return null;
        }

        /// <summary>
        /// Returns null unless a derived rule overrides it.
        /// </summary>
        public virtual IValidationResult Validate(object value)
        {
            return null;
        }
    }
}
