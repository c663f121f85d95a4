using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// A filler of one user's data: its kind of function and the error event all fillers share.
    /// </summary>
    public abstract class FlightDataFillerBase : IFlightDataFiller
    {
        protected FlightDataFillerBase(IUser user, FillerFunctionTypes fillerFunctionType)
        {
            User = user;
            FillerFunctionType = fillerFunctionType;
        }

        public event FillerDataLoadingErrorHandler DataLoadError;

        protected IUser User { get; }

        public FillerFunctionTypes FillerFunctionType { get; }

        public abstract void FillData(IEFlightSpecification flightSpec, IFlightLog flightLog);

        protected void RaiseDataLoadError(string message)
        {
            DataLoadError?.Invoke(this, new FillingErrorEventArgs(message));
        }
    }
}
