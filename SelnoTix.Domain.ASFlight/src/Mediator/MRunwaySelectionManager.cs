using System;
using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// The runways the runway selection service chooses for a flight: the take-off runway at the
    /// departure (with its SIDs) and the landing runway at the destination (with its STARs).
    /// The answers are kept per flight (Gufi) until they are reloaded.
    /// </summary>
    [UserSpecific]
    public class MRunwaySelectionManager : IMRunwaySelectionManager
    {
        private readonly IUser m_User;
        private readonly Dictionary<Guid, IRunwayInformation[]> m_Selections = new Dictionary<Guid, IRunwayInformation[]>();

        private MRunwaySelectionManager(IUser user)
        {
            m_User = user;
        }

        public static MRunwaySelectionManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MRunwaySelectionManager(owner.User);

        /// <summary>The selected runways become the flight's departure and destination runways; a runway the
        /// service does not select, or the airport does not hold, leaves the flight's runway as it is.</summary>
        public void GetPreferredRunways(IEFlightSpecification flightSpecification, bool reload)
        {
            var flightSpec = flightSpecification as EFlightSpecification;
            if (flightSpec == null)
                return;
            var selections = GetSelections(flightSpec, reload);
            var departure = Runway(flightSpec.DepartureAirport, selections[0]);
            if (departure != null)
                flightSpec.DepartureRunway = departure;
            var destination = Runway(flightSpec.DestinationAirport, selections[1]);
            if (destination != null)
                flightSpec.DestinationRunway = destination;
        }

        /// <summary>True when the selection marks a SID of the take-off runway or a STAR of the landing runway as not to be used.</summary>
        public bool GetNoUseSidStars(IEFlightSpecification flightSpecification)
        {
            var flightSpec = flightSpecification as EFlightSpecification;
            if (flightSpec == null)
                return false;
            var selections = GetSelections(flightSpec, false);
            return (selections[0]?.SidInfoList?.Any(s => s.NoUse) ?? false) || (selections[1]?.StarInfoList?.Any(s => s.NoUse) ?? false);
        }

        private IRunwayInformation[] GetSelections(EFlightSpecification flightSpec, bool reload)
        {
            lock (m_Selections)
            {
                if (!reload && m_Selections.TryGetValue(flightSpec.Gufi, out var kept))
                    return kept;
            }
            string aircraft = flightSpec.Aircraft?.Type?.ICAOId;
            string tail = flightSpec.Aircraft?.TailNumber;
            var selections = new[]
            {
                flightSpec.DepartureAirport == null ? null : WebServiceFactoryFacade.GetRunwaySelectionService().GetSelectedRunwayForTakeOff(
                    m_User, aircraft, tail, flightSpec.DepartureAirport.Identifier, flightSpec.DepartureTime, flightSpec.Gufi),
                flightSpec.DestinationAirport == null ? null : WebServiceFactoryFacade.GetRunwaySelectionService().GetSelectedRunwayForLanding(
                    m_User, aircraft, tail, flightSpec.DestinationAirport.Identifier, flightSpec.EstimatedArrivalTime, flightSpec.Gufi)
            };
            lock (m_Selections)
                m_Selections[flightSpec.Gufi] = selections;
            return selections;
        }

        /// <summary>The airport's runway of the selection, "RW22R" or "22R" alike.</summary>
        private static IRunway Runway(IAirport airport, IRunwayInformation selection)
        {
            string direction = Direction(selection?.RunwayIdentifier);
            return direction == null ? null : airport?.Runways?.FirstOrDefault(r => Direction(r.Identifier) == direction);
        }

        private static string Direction(string identifier) => string.IsNullOrEmpty(identifier) ? null : identifier.StartsWith("RW") ? identifier.Substring(2) : identifier;
    }
}
