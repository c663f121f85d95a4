/*
 * Builds an XML flight plan in the ARINC 633 namespace from a flight log and its parent flight
 * specification, and saves it to FullFilePath. Execute collects the route points between the
 * departure and destination airports and numbers them. It then nests them under a header and a
 * flight block. The two static helpers build the airport and waypoint elements. Any exception
 * becomes a logged warning and the SAVE_ARINC633 return code instead of propagating.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ServiceInterfaces.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.DraftFlight
{
    /// <summary>
    /// Exports a calculated flight log as an ARINC 633-1 flight plan: the flight's header
    /// (call sign, departure and arrival airports, date) and its route points, departure airport
    /// to destination airport, with their coordinates in decimal degrees.
    /// </summary>
    public class MSaveArinc633FlightPlanCommand : MSaveFlightplanCommand
    {
        /// <summary>
        /// Every element is qualified with this namespace, while attributes stay unqualified.
        /// </summary>
        private static readonly XNamespace Arinc633 = "http://aeec.aviation-ia.net/633";
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(MSaveArinc633FlightPlanCommand));
        private readonly IFlightLog m_FlightLog;

        /// <summary>
        /// The base gets the log's Parrent through an as cast, so a parent that is not an
        /// EFlightSpecification reaches the base as null.
        /// </summary>
        public MSaveArinc633FlightPlanCommand(IFlightLog flightLog, string fullFilePath, DraftFlightStatus status, string note)
            : base(flightLog.Parrent as EFlightSpecification, fullFilePath, status, note)
        {
            m_FlightLog = flightLog;
        }

        /// <summary>Writes the XML file; a failure is logged and answered with SAVE_ARINC633.</summary>
        public override ESaveCommandReturnType Execute()
        {
            try
            {
                // The route comes from the log when it is an EFlightLog with a non-null Route;
                // otherwise it falls back to the FlightRoute of m_Flight.
                var route = (m_FlightLog as EFlightLog)?.Route ?? m_Flight.FlightRoute;
                // Points are ordered departure airport, then each resolved ATC route point in
                // order, then destination airport, so an empty route still gives two points.
                var points = new[] { Waypoint(m_Flight.DepartureAirport.Identifier, m_Flight.DepartureAirport.Position.Latitude, m_Flight.DepartureAirport.Position.Longitude) }
                    .Concat(route.ResolvedAtcRoute.Route.Select(p => Waypoint(p.Identifier, p.Lat, p.Lon)))
                    .Concat(new[] { Waypoint(m_Flight.DestinationAirport.Identifier, m_Flight.DestinationAirport.Position.Latitude, m_Flight.DestinationAirport.Position.Longitude) })
                    .ToList();
                // sequenceId is 1-based and is assigned after concatenation, so numbering covers
                // airports and route points alike. With three route points, the departure gets 1
                // and the destination 5.
                for (int i = 0; i < points.Count; i++)
                    points[i].SetAttributeValue("sequenceId", i + 1);

                // The timestamp is the current UTC time in the sortable "s" format with a literal
                // Z appended. flightOriginDate keeps only the date part of DepartureTime. Save
                // replaces any existing file at FullFilePath.
                new XDocument(new XElement(Arinc633 + "FlightPlan",
                    new XElement(Arinc633 + "M633Header", new XAttribute("versionNumber", "1"), new XAttribute("timestamp", DateTime.UtcNow.ToString("s", CultureInfo.InvariantCulture) + "Z")),
                    new XElement(Arinc633 + "M633SupplementaryHeader",
                        new XElement(Arinc633 + "Flight", new XAttribute("flightOriginDate", m_Flight.DepartureTime.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                            new XElement(Arinc633 + "FlightIdentification", new XElement(Arinc633 + "FlightIdentifier", m_Flight.ATCCallsign)),
                            Airport("DepartureAirport", m_Flight.DepartureAirport),
                            Airport("ArrivalAirport", m_Flight.DestinationAirport))),
                    new XElement(Arinc633 + "Waypoints", points))).Save(FullFilePath);
                return ESaveCommandReturnType.SUCCESS;
            }
            catch (Exception ex)
            {
                s_Log.Warning(string.Format("ARINC 633 export to {0} failed", FullFilePath), ex);
                return ESaveCommandReturnType.SAVE_ARINC633;
            }
        }

        /// <summary>
        /// The element name doubles as the airportFunction attribute value, so DepartureAirport or
        /// ArrivalAirport appears in both places.
        /// </summary>
        private static XElement Airport(string name, IAirport airport) =>
            new XElement(Arinc633 + name, new XAttribute("airportFunction", name),
                new XElement(Arinc633 + "AirportICAOCode", airport.Identifier));

        /// <summary>
        /// Coordinates are written in invariant culture with at most six decimals and no trailing
        /// zeros: 51.4700001 becomes 51.47, and -0.4543 stays -0.4543.
        /// </summary>
        private static XElement Waypoint(string identifier, double latitude, double longitude) =>
            new XElement(Arinc633 + "Waypoint", new XAttribute("waypointName", identifier),
                new XElement(Arinc633 + "Coordinates",
                    new XAttribute("latitude", latitude.ToString("0.######", CultureInfo.InvariantCulture)),
                    new XAttribute("longitude", longitude.ToString("0.######", CultureInfo.InvariantCulture))));
    }
}
