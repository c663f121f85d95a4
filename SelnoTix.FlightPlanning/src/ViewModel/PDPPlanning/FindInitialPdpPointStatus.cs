/*
 * The result of the search for an initial Pdp point: Success or Failed.
 */
namespace SelnoTix.FlightPlanning.ViewModel.PDPPlanning
{
    public enum FindInitialPdpPointStatus
    {
        Success,
        Failed
    }
}
