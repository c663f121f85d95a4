using System;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.MainLogDataHelper;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.DataFilling
{
    /// <summary>
    /// Signs a flight whose sign-off method is a signature: the dispatcher's signature file (the
    /// user's temp folder) goes into the flight as Base64 and, with a flight log, into its main
    /// log's signature section. Unsigned or skipped flights are left as they are.
    /// </summary>
    public class SignatureDataFiller : FlightDataFillerBase
    {
        public const string SignatureFileName = "signature.png";

        public SignatureDataFiller(IUser user) : base(user, FillerFunctionTypes.Manual)
        {
        }

        public override void FillData(IEFlightSpecification flightSpec, IFlightLog flightLog)
        {
            EFlightSpecification spec = flightSpec as EFlightSpecification;
            if (spec == null || spec.SignatureSignoffMethod == ESignatureSignoffMethodType.None || spec.SignatureSignoffMethod == ESignatureSignoffMethodType.SkippedByPilot)
                return;

            string file = Path.Combine(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetUserTempDir().Path, SignatureFileName);
            if (!File.Exists(file))
            {
                RaiseDataLoadError(string.Format("Could not find Signature file: {0}", file));
                return;
            }
            spec.SignatureAsBase64 = Convert.ToBase64String(File.ReadAllBytes(file));

            if (flightLog?.MainLogContent != null)
            {
                flightLog.MainLogContent.MainlogFileContent = MainLogDataHelperLocator.MainLogDataHelper.AddOrReplaceSignatureSection(
                    flightLog.MainLogContent.MainlogFileContent, spec.SignatureAsBase64, out _);
            }
        }
    }
}
