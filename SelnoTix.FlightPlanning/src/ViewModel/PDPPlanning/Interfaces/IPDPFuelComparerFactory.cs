/*
 * Builds a fuel comparer from a calculation log appender.
 */
namespace SelnoTix.FlightPlanning.ViewModel.PDPPlanning.Interfaces
{
    public interface IPDPFuelComparerFactory
    {
        IPDPFuelComparer CreateFuelComparer(ICalculationLogAppender calculationLogAppender);
    }
}
