using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Completes the standard footer of a calculated flight log: the upload-reason placeholder
    /// the flight's footer text carried into the calculation becomes the flight's upload reason.
    /// </summary>
    public class StandardFooterDataFiller : FlightDataFillerBase
    {
        public const string UploadReasonPlaceholder = "%PPS_UREASON%";

        public StandardFooterDataFiller(IUser user) : base(user, FillerFunctionTypes.Manual)
        {
        }

        public override void FillData(IEFlightSpecification flightSpec, IFlightLog flightLog)
        {
            EFlightSpecification spec = flightSpec as EFlightSpecification;
            string mainLog = flightLog?.MainLogContent?.MainlogFileContent;
            if (spec == null || mainLog == null)
                return;

            flightLog.MainLogContent.MainlogFileContent = mainLog.Replace(UploadReasonPlaceholder, spec.UploadReason ?? string.Empty);
        }
    }
}
