/*
 * Holds the total-fuel comparison of two Pdp routes: both totals, their difference, an equality
 * flag and a buffer setter.
 */
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.FlightPlanning.ViewModel.PDPPlanning.Interfaces
{
    public interface IComparePdpRouteValuesResult
    {
          bool FuelValuesAreEqual { get; }
        ASMass Difference { get; }
        void SetBuffer(double buffer);
        ASMass InitialRouteTotalFuelValue { get; }
        ASMass NewRouteTotalFuelValue { get; }
    }
}
