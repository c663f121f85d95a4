/*
 * Makes authenticated calls through the runway analysis client: one asks whether the user has an
 * active integration, the other fetches a flight's reports and returns the bytes of the one whose
 * airport role fits the requested report type. Both return early in offline mode, run the remote
 * call inside a security context built from the user's credentials, and then close or abort the
 * client in a finally block. A closed client cannot be reopened, so each instance from the factory
 * serves one call. Both log failures; the integration check then returns false, while the report
 * fetch rethrows.
 */
using ASInterfaces.UserInterfaces;
using ASLog = SelnoTix.Utility.ASErrorHandling.ASLog;
using ASLogManager = SelnoTix.Utility.ASErrorHandling.ASLogManager;
using AWSB = SelnoTix.Foundation.BeldeZa;
using CommunicationState = System.ServiceModel.CommunicationState;
using Enumerable = System.Linq.Enumerable;
using Exception = System.Exception;
using Guid = System.Guid;

namespace BeldeZa.Services
{
    public class RunwayAnalysisDataService : SelnoTix.Foundation.BeldeZa.Interfaces.IRunwayAnalysisDataService
    {
        #region Instance Variables

        /// <summary>
        /// Shared by both calls and closed or aborted at the end of each one.
        /// </summary>
        private readonly AWSB.RunwayAnalysisDataServiceReference.APGDataServiceClient m_Client;

        #endregion

        #region Constructors

        public RunwayAnalysisDataService(AWSB.RunwayAnalysisDataServiceReference.APGDataServiceClient client)
        {
            m_Client = client;
        }

        #endregion


        #region Interface Implementation IRunwayAnalysisDataService


        public bool HasActiveIntegration(IUser user)
        {
            // In offline mode no network call is made; the Settings setter also marks the network
            // as disconnected.
            if (AWSB.Settings.OfflineModeEnabled) return false;
            bool hasActiveIntegration = false;
            try
            {
                // A null user gives false without opening the client.
                if (user != null)
                {
                    try
                    {
                        // The security scope is disposed before the finally block closes the
                        // client.
                        using (SelnoTix.Services.Security.SelnoTixSecurityContext.User(m_Client.InnerChannel, user.UserName.UserName, user.Password))
                        {
                            hasActiveIntegration = m_Client.HasActiveIntegration();
                        }
                    }
                    finally
                    {
                        // Close on a faulted channel would throw, so a faulted client is aborted.
                        // This runs even when the remote call throws; the outer catch then logs
                        // the error.
                        if (m_Client.State != CommunicationState.Faulted)
                            m_Client.Close();
                        else
                            m_Client.Abort();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are swallowed here, so any failure reads the same as having no
                // integration.
                s_Log.FatalError("Failed to get HasActiveIntegration: ", ex);
            }
            return hasActiveIntegration;
        }
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(RunwayAnalysisDataService));

        /// <summary>
        /// Returns null when offline, when the user is null, or when no report association matches
        /// reportType.
        /// </summary>
        public byte[] GetFlightReport(IUser user, Guid gufi, SelnoTix.Domain.ASInterfaces.EntityInterfaces.RunwayAnalysisReportType reportType)
        {
            if (AWSB.Settings.OfflineModeEnabled) return null;
            byte[] report = null;
            try
            {
                if (user != null)
                {
                    try
                    {
                        using (
                            SelnoTix.Services.Security.SelnoTixSecurityContext.User(m_Client.InnerChannel, user.UserName.UserName,
                                user.Password))
                        {
                            foreach (var reportAssociation  in m_Client.GetFlightReports(gufi, true).AssociatedReports)
                            {
                                if (MatchAirportType(reportAssociation.AirportType, reportType))
                                {
                                   // The loop does not stop at the first match, so if several
                                   // associations match, the last one's bytes are returned.
                                   report = reportAssociation.Report.ReportData;
                                }
                                
                            }
                        }
                    }
                    finally
                    {
                        if (m_Client.State != CommunicationState.Faulted)
                            m_Client.Close();
                        else
                            m_Client.Abort();
                    }
                }
            }
            catch (Exception ex)
            {
                s_Log.FatalError("Failed to get FlightReport: ", ex);
                // Callers get a plain Exception carrying only the message; the full exception is
                // kept only in the log.
                throw new Exception(ex.Message);
            }
            return report;

        }

        /// <summary>
        /// Maps report types to airport roles: takeoff to Departure, landing to Destination,
        /// takeoff alternate to TakeoffAlternate, and the first and second en-route alternates to
        /// Alternate with Sequence 1 or 2. An Alternate with Sequence 3, or any other report type,
        /// matches nothing.
        /// </summary>
        private bool MatchAirportType(AWSB.RunwayAnalysisDataServiceReference.AirportTypeInfo airportTypeInfo , SelnoTix.Domain.ASInterfaces.EntityInterfaces.RunwayAnalysisReportType reportType)
        {
            if (reportType == SelnoTix.Domain.ASInterfaces.EntityInterfaces.RunwayAnalysisReportType.TakeoffASR &&
                airportTypeInfo.AirportType == AWSB.RunwayAnalysisDataServiceReference.AirportType.Departure)
            {
                return true;
            }

            if (reportType == SelnoTix.Domain.ASInterfaces.EntityInterfaces.RunwayAnalysisReportType.LandingASR &&
                airportTypeInfo.AirportType == AWSB.RunwayAnalysisDataServiceReference.AirportType.Destination)
            {
                return true;
            }

            if (reportType == SelnoTix.Domain.ASInterfaces.EntityInterfaces.RunwayAnalysisReportType.TakeoffAlternateASR &&
                airportTypeInfo.AirportType == AWSB.RunwayAnalysisDataServiceReference.AirportType.TakeoffAlternate)
            {
                return true;
            }

            // Example: an Alternate with Sequence 2 fails this check and matches only at the
            // SecondEnRouteAlternateASR check below.
            if (reportType == SelnoTix.Domain.ASInterfaces.EntityInterfaces.RunwayAnalysisReportType.FirstEnRouteAlternateASR &&
                airportTypeInfo.AirportType == AWSB.RunwayAnalysisDataServiceReference.AirportType.Alternate && airportTypeInfo.Sequence == 1)
            {
                return true;
            }
         

            if (reportType == SelnoTix.Domain.ASInterfaces.EntityInterfaces.RunwayAnalysisReportType.SecondEnRouteAlternateASR &&
                airportTypeInfo.AirportType == AWSB.RunwayAnalysisDataServiceReference.AirportType.Alternate && airportTypeInfo.Sequence == 2)
            {
                return true;
            }
           

            return false;
        }
        #endregion
    }
}
