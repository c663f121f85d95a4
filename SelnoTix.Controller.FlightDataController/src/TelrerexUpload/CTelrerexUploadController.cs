using System;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

namespace SelnoTix.Controller.FlightDataController.TelrerexUpload
{
    /// <summary>The outcome of filing a flight plan with TELREREX.</summary>
    public class TELREREXUploadFlightResult
    {
        public CBUploadResult Result { get; set; }
        public string ResultMessage { get; set; }
        public string ErrorDescription { get; set; }
    }

    /// <summary>Files the ATC flight plan of a calculated flight to AFTN addresses.</summary>
    public interface ITELREREXUploader
    {
        IUser CurrentUser { get; set; }

        TELREREXUploadFlightResult Upload(string fplText, AFTNAddressesCollection aftnAddresses, int fplId);
    }

    /// <summary>
    /// Files the flights of the dispatch views and of the batch dispatch with TELREREX through
    /// the given uploader: the ATC flight plan of the flight log goes to the addresses that are
    /// marked to be filed to.
    /// </summary>
    public class CTelrerexUploadController
    {
        private readonly ITELREREXUploader m_Uploader;

        public CTelrerexUploadController(ITELREREXUploader uploader)
        {
            m_Uploader = uploader;
        }

        public IUser CurrentUser
        {
            get { return m_Uploader.CurrentUser; }
            set { m_Uploader.CurrentUser = value; }
        }

        /// <summary>Files the ATC flight plan of the main log of a calculated flight.</summary>
        public TELREREXUploadFlightResult UploadToTelrerex(EFlightLog flightLog, AFTNAddressesCollection aftnAddresses)
        {
            if (CurrentUser == null)
            {
                CurrentUser = (flightLog.Parrent as Domain.ASFlight.FlightSpecification.EFlightSpecification)?.User;
            }
            if (flightLog.NotFileFlight)
            {
                return new TELREREXUploadFlightResult { Result = CBUploadResult.Failure, ResultMessage = "Flight not filed - 'NoFile' set in AFTNADDR.csv" };
            }
            string fpl = TELREREXFlightUploaderBase.CreateATCFlightPlan(flightLog);
            int fplId = (flightLog.Parrent as Domain.ASFlight.FlightSpecification.EFlightSpecification)?.BraraFenId ?? 0;
            return m_Uploader.Upload(fpl, aftnAddresses, fplId);
        }

        /// <summary>Files the flight plan of a flight from the ICAO flight plan form.</summary>
        public TELREREXUploadFlightResult UploadToTelrerex(EDTOFlightLog flightLog, AFTNAddressesCollection aftnAddresses)
        {
            // The form names its user and account on the flight (UserName, AccountICAO).
            CurrentUser = CurrentUser ?? ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().FirstOrDefault(u =>
                u.UserName.UserName == flightLog.FlightSpecification?.UserName && u.CurrentAccount?.ICAO_ID == flightLog.FlightSpecification.AccountICAO);
            return m_Uploader.Upload(Domain.ASFlight.Mediator.DTOFlightLogConverter.GenerateShortATC(flightLog), aftnAddresses, 0);
        }

        /// <summary>
        /// How the flight is filed: "NONE" when no flight plan can be made for the aircraft (no
        /// ICAO type), "TEST" when the user files to the test addresses, else "FPL".
        /// </summary>
        public string GetTelrerexFilingType(IUser user, IEAircraft aircraft)
        {
            if (string.IsNullOrWhiteSpace(aircraft?.Type?.ICAOId))
            {
                return "NONE";
            }
            var settings = ASConfiguration.EApplication.GenericInstance.UserInstance(user).UserSettings;
            return settings.UseTESTCFMU ? "TEST" : "FPL";
        }
    }
}
