/*
 * Asks a remote runway selection service over WCF which single runway it picks for a given
 * departure or arrival, and wraps the answer in a RunwayInformation with its procedures and
 * selection report. Each public method returns null when offline mode is on, when no user is
 * given, or when the service gives no selected runway. Otherwise it opens a security context on
 * the injected client's channel with the user's credentials, sends a request built from the user's
 * current account, the flight identifiers and the scheduled time, and converts the reply. Take-off
 * answers carry SIDs and landing answers carry STARs, which the private helpers map. After the
 * call the client is closed, or aborted when faulted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.RunwaySelectionServiceReference;
using SelnoTix.Services.Security;

using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class RunwaySelectionService : Interfaces.IRunwaySelectionService
    {
        /// <summary>
        /// Injected proxy shared by both selection calls and closed or aborted in each call's
        /// finally block.
        /// </summary>
        private readonly RunwaySelectionServiceClient m_Client;

        public RunwaySelectionService(RunwaySelectionServiceClient client)
        {
            this.m_Client = client;
        }

        /// <summary>
        /// Returns null, not an empty object, in every no-result case. A non-null result has a SID
        /// list (possibly empty), a null STAR list, and a report string that is empty when the
        /// reply has no report.
        /// </summary>
        public IRunwayInformation GetSelectedRunwayForTakeOff(
            IUser user,
            string aircraftIcaoIdentifier,
            string tailNumber,
            string airportIcaoIdentifier,
            DateTime scheduledTimeOfDeparture,
            Guid gufi)
        {
            RunwayInformation runwayInformation = null;

            if (Settings.OfflineModeEnabled) return runwayInformation;

            if (user != null)
            {
                RunwaySelectionServiceClient client = this.m_Client;

                try
                {
                    // The user's credentials apply to the channel only inside this using block.
                    // user.UserName and user.CurrentAccount must be non-null, or the property
                    // access throws before any request is sent.
                    using (SelnoTixSecurityContext.User(client.InnerChannel, user.UserName.UserName, user.Password))
                    {
                        TakeOffRunwaySelectionRequest request = new TakeOffRunwaySelectionRequest
                        {
                            Account = user.CurrentAccount.Name,
                            AircraftIcaoIdentifier = aircraftIcaoIdentifier,
                            AirportIcaoIdentifier = airportIcaoIdentifier,
                            ScheduledTimeOfDeparture = scheduledTimeOfDeparture,
                            TailNumber = tailNumber,
                            Gufi = gufi
                        };

                        TakeOffRunwaySelectionResponse response = client.CalculateSelectedRunwayForTakeOff(request);
                        
                        // A missing reply and a reply without a selected runway both mean no
                        // selection, and the report is not read in that case.
                        if (response == null || response.SelectedRunway == null)
                        {
                            runwayInformation = null;
                            return runwayInformation;
                        }
                         
                        TakeOffRunwaySelection runway = response.SelectedRunway;
                        // A missing report object becomes an empty string; a present Report value
                        // is passed through as given.
                        string report = response.RunwaySelectionReport == null ? string.Empty : response.RunwaySelectionReport.Report;

                        // The airport identifier comes from the argument, not from the reply,
                        // unlike the retrieval service, which reads it from each runway record.
                        runwayInformation = new RunwayInformation(airportIcaoIdentifier, runway.Runway,
                            runway.Preferred, this.GetSidInfoList(runway.Sids), null, report);

                        return runwayInformation;
                    }
                }
                finally
                {
                    // Calling Close on a faulted WCF channel throws, so the client is aborted
                    // instead. This block runs after a return or an exception alike, and the
                    // original exception still propagates.
                    if (client.State != CommunicationState.Faulted)
                    {
                        client.Close();
                    }
                    else
                    {
                        client.Abort();
                    }
                }
            }

            return runwayInformation;
        }

        /// <summary>
        /// Uses the same mapping as the retrieval service: each reply SID becomes a SidInformation
        /// with Identifier copied into Arinc424Identifier and DistanceInNM left at 0. Null input,
        /// empty input or offline mode gives an empty list.
        /// </summary>
        private List<ISidInformation> GetSidInfoList(SidInfo[] sids)
        {
            List<ISidInformation> sidInfoList = new List<ISidInformation>();
            if (Settings.OfflineModeEnabled) return sidInfoList;
            if (sids == null || !sids.Any()) return sidInfoList;

            foreach (var sid in sids)
            {
                sidInfoList.Add(new SidInformation
                {
                    Exit = sid.Exit,
                    Identifier = sid.Identifier,
                    Arinc424Identifier = sid.Identifier,
                    AdditionalInfo = sid.AdditionalInfo,
                    NoUse = sid.NoUse
                });
            }
            return sidInfoList;
        }

        /// <summary>
        /// Mirrors the take-off method for arrivals. The scheduledTimeOfArrival argument is sent as
        /// the request's EstimatedTimeOfArrival, STARs are filled and SIDs are null. Every
        /// no-result case returns null.
        /// </summary>
        public IRunwayInformation GetSelectedRunwayForLanding(IUser user, string aircraftIcaoIdentifier, string tailNumber,
            string airportIcaoIdentifier, DateTime scheduledTimeOfArrival, Guid gufi)
        {
            RunwayInformation runwayInformation = null;

            if (Settings.OfflineModeEnabled) return runwayInformation;

            if (user != null)
            {
                RunwaySelectionServiceClient client = this.m_Client;

                try
                {
                    using (SelnoTixSecurityContext.User(client.InnerChannel, user.UserName.UserName, user.Password))
                    {
                        LandingRunwaySelectionRequest request = new LandingRunwaySelectionRequest
                        {
                            Account = user.CurrentAccount.Name,
                            AircraftIcaoIdentifier = aircraftIcaoIdentifier,
                            AirportIcaoIdentifier = airportIcaoIdentifier,
                            EstimatedTimeOfArrival = scheduledTimeOfArrival,
                            TailNumber = tailNumber,
                            Gufi = gufi
                        };

                        LandingRunwaySelectionResponse response = client.CalculateSelectedRunwayForLanding(request);
                        
                        if (response == null || response.SelectedRunway == null)
                        {
                            runwayInformation = null;
                            return runwayInformation;
                        }

                        LandingRunwaySelection runway = response.SelectedRunway;
                        // As for take-off, a missing report object becomes an empty string.
                        string report = response.RunwaySelectionReport == null ? string.Empty : response.RunwaySelectionReport.Report;

                        runwayInformation = new RunwayInformation(airportIcaoIdentifier, runway.Runway,
                            runway.Preferred, null, this.GetStarInfoList(runway.Stars), report);

                        return runwayInformation;
                    }
                }
                finally
                {
                    if (client.State != CommunicationState.Faulted)
                    {
                        client.Close();
                    }
                    else
                    {
                        client.Abort();
                    }
                }
            }

            return runwayInformation;
        }

        /// <summary>
        /// Maps reply STARs to StarInformation, with Entry in place of Exit. It returns an empty
        /// list, never null, for null or empty input or in offline mode.
        /// </summary>
        private List<IStarInformation> GetStarInfoList(StarInfo[] stars)
        {
            List<IStarInformation> starInfoList = new List<IStarInformation>();
            if (Settings.OfflineModeEnabled) return starInfoList;
            if (stars == null || !stars.Any()) return starInfoList;

            foreach (var star in stars)
            {
                starInfoList.Add(new StarInformation
                {
                    Entry = star.Entry,
                    Identifier = star.Identifier,
                    Arinc424Identifier = star.Identifier,
                    AdditionalInfo = star.AdditionalInfo,
                    NoUse = star.NoUse
                });
            }
            return starInfoList;
        }

        /// <summary>
        /// Returns the proxy's channel, or null when the service was built without a client.
        /// </summary>
        public IClientChannel InnerChannel
        {
            get {  return m_Client == null ? null : m_Client.InnerChannel; }
        }
    }
}
