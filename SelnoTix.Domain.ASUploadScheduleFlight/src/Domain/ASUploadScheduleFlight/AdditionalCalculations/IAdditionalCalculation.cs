/*
 * Declares a parameterless Execute step for additional calculations.
 */
namespace SelnoTix.Domain.ASUploadScheduleFlight.AdditionalCalculations
{
    public interface IAdditionalCalculation
    {
        void Execute();
    }
}
