/*
 * Defines the contract for a filler that fills a flight specification from a flight log, tagged
 * with a FillerFunctionType and raising DataLoadError when loading fails.
 */
namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

    public enum FillerFunctionTypes
    {
        None = 1,
        Pre = 2,
        Post = 3,
        Manual = 4
    }

    public interface IFlightDataFiller
    {
        event FillerDataLoadingErrorHandler DataLoadError;

        void FillData(IEFlightSpecification flightSpec, IFlightLog flightLog);

        FillerFunctionTypes FillerFunctionType { get; }
    }
}
