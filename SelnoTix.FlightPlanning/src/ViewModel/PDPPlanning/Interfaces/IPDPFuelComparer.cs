/*
 * Compares the total fuel of an initial and a new EFlightRoute and returns the outcome as an
 * IComparePdpRouteValuesResult.
 */
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASRoute;

namespace SelnoTix.FlightPlanning.ViewModel.PDPPlanning.Interfaces
{
    public interface IPDPFuelComparer
    {
        IComparePdpRouteValuesResult CompareRouteFuelValues(EFlightRoute initialRoute, EFlightRoute newRoute);
    }
}
