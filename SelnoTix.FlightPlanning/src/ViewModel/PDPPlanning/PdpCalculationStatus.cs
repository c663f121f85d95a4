/*
 * The status of a Pdp calculation: not started, in progress, succeeded or failed.
 */
namespace SelnoTix.FlightPlanning.ViewModel.PDPPlanning
{
    public enum PdpCalculationStatus
    {
        NotStarted,
        InProgress,
        Success,
        Failed,
    }
}
