/*
 * Internal factory that hands out an IFlightPlanValidationService to callers.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    internal interface IFlightPlanValidationServiceFactory
    {
        IFlightPlanValidationService GetFlightPlanValidationService();
    }
}
