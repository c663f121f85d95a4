/*
 * Contract for types that validate their own data and expose the collected results.
 */
using System.Collections.Generic;

namespace SelnoTix.FlightPlanningViewBaseClasses.Interface
{
    public interface IValidation
    {
        ICollection<IValidationResult> ValidationResults { get; set; }

        bool ValidateData();
    }
}
