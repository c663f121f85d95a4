/*
 * Fetches candidate runways for a departure or an arrival from a remote runway service over WCF
 * and turns the reply records into RunwayInformation objects. Each public retrieval method returns
 * early when offline mode is on or no user is given. Otherwise it opens a security context on the
 * injected client's channel with the user's credentials, sends one request built from the user's
 * current account and the flight identifiers, and converts every runway in the reply. Departure
 * replies carry SID lists and arrival replies carry STAR lists, which the private helpers map into
 * SidInformation and StarInformation. After the call the client is closed, or aborted if its
 * channel faulted.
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
    public class RunwayRetrievalService : Interfaces.IRunwayRetrievalService
    {
        /// <summary>
        /// The WCF proxy passed in by the caller; every call in this class goes through it and is
        /// closed or aborted in the finally blocks below.
        /// </summary>
        private readonly RunwayRetrievalServiceClient m_Client;

        public RunwayRetrievalService(RunwayRetrievalServiceClient client)
        {
            this.m_Client = client;
        }

        /// <summary>
        /// Returns an empty list, not null, when offline, when user is null, or when the reply or
        /// its runway array is null. Otherwise it returns one entry per reply runway, in reply
        /// order, with SIDs set and STARs left null.
        /// </summary>
        public IEnumerable<IRunwayInformation> RetrieveRunwaysForTakeOff(
            IUser user,
            string aircraftIcaoIdentifier,
            string tailNumber,
            string airportIcaoIdentifier,
            Guid gufi)
        {
            List<IRunwayInformation> runways = new List<IRunwayInformation>();

            // Offline mode returns before any network call, so the client is neither used nor
            // closed.
            if (Settings.OfflineModeEnabled) return runways;

            if (user != null)
            {
                RunwayRetrievalServiceClient client = this.m_Client;

                try
                {
                    // The credentials are attached to client.InnerChannel only for the duration of
                    // this using block, so the request must be sent inside it. user.UserName and
                    // user.CurrentAccount are dereferenced without checks and must be non-null.
                    using (SelnoTixSecurityContext.User(client.InnerChannel, user.UserName.UserName, user.Password))
                    {
                        RetrieveRunwaysRequest request = new RetrieveRunwaysRequest
                        {
                            Account = user.CurrentAccount.Name,
                            AircraftIcaoIdentifier = aircraftIcaoIdentifier,
                            AirportIcaoIdentifier = airportIcaoIdentifier,
                            TailNumber = tailNumber,
                            Gufi = gufi
                        };

                        RetrieveRunwaysForTakeOffResponse response = client.RetrieveRunwaysForTakeOff(request);
                        
                        if (response == null || response.Runways == null) return runways;

                        foreach (var rwyIn in response.Runways)
                        {

                            // The airport identifier comes from each reply record, not from the
                            // airportIcaoIdentifier argument. For take-off results the STAR slot
                            // is null and the report text is empty.
                            var rwyOut = new RunwayInformation(rwyIn.AirportIcaoIdentifier, rwyIn.Runway, rwyIn.Preferred,
                                GetSidInfoList(rwyIn.Sids), null, string.Empty);

                            runways.Add(rwyOut);
                        }

                        return runways;
                    }
                }
                finally
                {
                    // Calling Close on a faulted WCF channel throws, so a faulted client is
                    // aborted instead. This block runs whether the call returned or threw, and an
                    // exception from the call still propagates.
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

            return runways;
        }

        /// <summary>
        /// Maps reply SIDs one-to-one into SidInformation, copying Identifier into both Identifier
        /// and Arinc424Identifier and leaving DistanceInNM at 0. A null or empty array, or offline
        /// mode, gives an empty list, never null.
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
        /// Follows the same flow as the take-off method but calls the landing operation and fills
        /// STARs instead of SIDs. Unlike take-off, a null reply or a null runway array returns
        /// null, so callers must handle both null and an empty list.
        /// </summary>
        public IEnumerable<IRunwayInformation> RetrieveRunwaysForLanding(
            IUser user,
            string aircraftIcaoIdentifier,
            string tailNumber,
            string airportIcaoIdentifier,
            Guid gufi)
        {
            List<IRunwayInformation> runways = new List<IRunwayInformation>();

            if (Settings.OfflineModeEnabled) return runways;

            if (user != null)
            {
                RunwayRetrievalServiceClient client = this.m_Client;

                try
                {
                    using (SelnoTixSecurityContext.User(client.InnerChannel, user.UserName.UserName, user.Password))
                    {
                        RetrieveRunwaysRequest request = new RetrieveRunwaysRequest
                        {
                            Account = user.CurrentAccount.Name,
                            AircraftIcaoIdentifier = aircraftIcaoIdentifier,
                            AirportIcaoIdentifier = airportIcaoIdentifier,
                            TailNumber = tailNumber,
                            Gufi = gufi
                        };

                        RetrieveRunwaysForLandingResponse response = client.RetrieveRunwaysForLanding(request);
                        
                        if (response == null || response.Runways == null)
                        {
                            runways = null;
                            return runways;
                        }

                        foreach (var rwyIn in response.Runways)
                        {
                            // For landing results the SID slot is null and the report text is
                            // empty.
                            var rwyOut = new RunwayInformation(rwyIn.AirportIcaoIdentifier, rwyIn.Runway, rwyIn.Preferred,
                                null, GetStarInfoList(rwyIn.Stars), string.Empty);

                            runways.Add(rwyOut);
                        }

                        return runways;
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

            return runways;
        }

        /// <summary>
        /// Mirrors GetSidInfoList for STARs, with Entry in place of Exit. A null or empty array, or
        /// offline mode, yields an empty list.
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
        /// Exposes the proxy's channel, or null when no client was injected.
        /// </summary>
        public IClientChannel InnerChannel
        {
            get { return m_Client == null ? null : m_Client.InnerChannel; }
        }
    }
}
