/*
 * Holds one route between two airports: the ATC route text, its SID and STAR, level limits, the
 * resolver's points and the figures a route calculation stores back. The views without SID or STAR
 * are built on each read. They split ATCRoute on spaces and drop the first or last item only when
 * it matches the identifier of the SID or STAR that is set, so SetSID and SetSTAR must run before
 * these views are read. RouteDistance falls back to a sum of great-circle legs over the points
 * stored by SetResolvedAtcRoute. Properties that a view binds to raise PropertyChanged, and
 * CalculatedATCRoute also raises its own event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits.Currency;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// A route from a departure to a destination airport: its ATC route string, SID/STAR, levels,
    /// the resolved route points and the results of route calculations
    /// </summary>
    public class EFlightRoute : IEFlightRoute, INotifyPropertyChanged
    {
        /// <summary>
        /// The route text of a direct route; JoinRoute also returns it when no items are left.
        /// </summary>
        public const string DCTString = "DCT";

        /// <summary>
        /// Null until a distance is set; while it is null, RouteDistance computes a fresh value on
        /// every read.
        /// </summary>
        private ASLength m_RouteDistance;
        private string m_CalculatedATCRoute;
        private bool m_IsCalculatedATCRouteShown;
        private bool m_IsFlightSelectedRoute;
        /// <summary>
        /// The list of FIRs given to SetResolvedAtcRoute; null when none was given.
        /// </summary>
        private List<EAirspace> m_ResolvedAtcRouteFirs;

        public EFlightRoute(IAirport departureAirport, IAirport destinationAirport, string atcRoute)
        {
            DepartureAirport = new EAirportRoutePart(this, departureAirport);
            DestinationAirport = new EAirportRoutePart(this, destinationAirport);
            // A null, empty or blank route becomes "DCT", and any other text is trimmed. Later
            // assignments to ATCRoute are stored as given.
            ATCRoute = string.IsNullOrWhiteSpace(atcRoute) ? DCTString : atcRoute.Trim();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler CalculatedATCRouteChanged;

        public EAirportRoutePart DepartureAirport { get; }

        public EAirportRoutePart DestinationAirport { get; }

        /// <summary>ATC route string, SID and STAR included where the route holds them</summary>
        public string ATCRoute { get; set; }

        /// <summary>
        /// Example: with SID "SID1A" set, "SID1A ABC UL1 DEF" reads as "ABC UL1 DEF", and a route
        /// made only of the SID reads as "DCT".
        /// </summary>
        public string ATCRouteWithoutSID => JoinRoute(RouteItems(true, false));

        public string ATCRouteWithoutSTAR => JoinRoute(RouteItems(false, true));

        public string ATCRouteWithoutSIDSTAR => WithoutSIDSTAR(ATCRoute);

        /// <summary>
        /// Case and surrounding blanks are ignored, so " dct " counts as direct, and so does an
        /// empty route.
        /// </summary>
        public bool IsDirectRoute => string.IsNullOrWhiteSpace(ATCRoute) || ATCRoute.Trim().Equals(DCTString, StringComparison.OrdinalIgnoreCase);

        /// <summary>The route starts VFR: its first change of flight rules is to IFR</summary>
        public bool IsStartOfRouteVFR => RuleChanges().FirstOrDefault() == "IFR";

        /// <summary>The route ends VFR: its last change of flight rules is to VFR</summary>
        public bool IsEndOfRouteVFR => RuleChanges().LastOrDefault() == "VFR";

        public string FMSId { get; set; }
        public string RouteName { get; set; }
        public string RouteRemarks { get; set; }

        /// <summary>The route's name as the route grid shows it</summary>
        public string Name => RouteName;
        public int RouteNumber { get; set; }
        public int OptimizedRouteId { get; set; }
        public string OldTelrerexRouteKey { get; set; }
        public ERouteSource RouteSource { get; set; }
        public SpecificRouteType SpecificRuteType { get; set; }
        public bool UseSpecifiedATCRoutingForFiling { get; set; }

        public int FlightLevel { get; set; }
        /// <summary>
        /// -1 is the default here, and it is the value MRouteManager stores when a company route
        /// has no readable level.
        /// </summary>
        public int MinimumFlightLevel { get; set; } = -1;
        public int MaximumFlightLevel { get; set; } = -1;
        public bool RouteFlightLevelOverrides { get; set; }
        public IEFlightRules FlightRules { get; set; }

        /// <summary>
        /// Written only by SetSID and SetSTAR, which also store the source and raise the
        /// notification. RouteItems compares the first and last route items against these
        /// identifiers.
        /// </summary>
        public ISidStarWrapper SID { get; private set; }
        public ISidStarWrapper STAR { get; private set; }
        public ISidStarWrapper Approach { get; set; }
        public SidStarSource SidSource { get; private set; }
        public SidStarSource StarSource { get; private set; }

        public List<EStay> ATCStayItems { get; set; }

        public ERouteValidationState ValidationState { get; set; } = new ERouteValidationState();

        public ResolvedATCRoute ResolvedAtcRoute { get; private set; }

        /// <summary>
        /// Total route distance: as set (from a calculation or stored route data), else the sum of
        /// the great-circle legs from the departure airport over the resolved route points to the
        /// destination airport
        /// </summary>
        public ASLength RouteDistance
        {
            // Because the getter falls back on null, setting null switches back to the computed
            // distance. Example: the departure airport, two resolved points and the destination
            // airport give four positions, so three legs are summed in nautical miles.
            get { return m_RouteDistance ?? ASLength.Create(new NauticalMile(), CalculateDistance()); }
            set { m_RouteDistance = value; }
        }

        public ASTime RouteTime { get; set; }
        public ASMass RouteAircraftFuel { get; set; }
        public ASMoney RouteAircraftCost { get; set; }
        public ASMoney RouteAircraftFuelCost { get; set; }
        public ASMoney RouteTerminalChargeCost { get; set; }
        public ASMoney RouteSummedOverflightCost { get; set; }
        public ASMoney RouteTotalCost { get; set; }
        public ASMoney RouteTotalFlightCost { get; set; }
        public bool RouteCalculationSucceeded { get; set; }
        /// <summary>Trip fuel and time of the PDP route (set on PDP routes by the FLT loader and the PDP calculation)</summary>
        public EPDPFuelPackage PDPFuelPackage { get; set; }
        public EPDPTimePackage PDPTimePackage { get; set; }
        /// <summary>The route's overflight charges per FIR and country</summary>
        public List<ERouteOverflightCost> RouteOverflightCosts { get; set; }
        public List<IMainlogWaypoint> RouteWaypoints { get; set; }

        public string CalculatedATCRoute
        {
            get { return m_CalculatedATCRoute; }
            set
            {
                // The comparison is ordinal, so assigning the current value raises nothing. A real
                // change raises PropertyChanged before CalculatedATCRouteChanged.
                if (m_CalculatedATCRoute == value)
                    return;
                m_CalculatedATCRoute = value;
                RaisePropertyChanged("CalculatedATCRoute");
                CalculatedATCRouteChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool IsCalculatedATCRouteShown
        {
            get { return m_IsCalculatedATCRouteShown; }
            // Raises PropertyChanged on every assignment, even when the value does not change.
            set { m_IsCalculatedATCRouteShown = value; RaisePropertyChanged("IsCalculatedATCRouteShown"); }
        }

        public bool IsFlightSelectedRoute
        {
            get { return m_IsFlightSelectedRoute; }
            set { m_IsFlightSelectedRoute = value; RaisePropertyChanged("IsFlightSelectedRoute"); }
        }

        /// <summary>Switches between showing the ATC route and the calculated ATC route</summary>
        public void ToggleShowATCRouteType()
        {
            IsCalculatedATCRouteShown = !IsCalculatedATCRouteShown;
        }

        public void SetSID(ISidStarWrapper sid, SidStarSource source)
        {
            SID = sid;
            SidSource = source;
            // Only "SID" is announced; SidSource changes without a notification of its own.
            RaisePropertyChanged("SID");
        }

        public void SetSIDWithSource(ISidStarWrapper sid, SidStarSource source)
        {
            SetSID(sid, source);
        }

        public void SetSTAR(ISidStarWrapper star, SidStarSource source)
        {
            STAR = star;
            StarSource = source;
            RaisePropertyChanged("STAR");
        }

        public void SetSTARWithSource(ISidStarWrapper star, SidStarSource source)
        {
            SetSTAR(star, source);
        }

        public void RemoveSid()
        {
            // Clears both the procedure and its source, so RouteItems no longer strips a first
            // item.
            SetSID(null, null);
        }

        public void RemoveStar()
        {
            SetSTAR(null, null);
        }

        /// <summary>Stores the resolver's result for the route and the FIRs it crosses</summary>
        public void SetResolvedAtcRoute(ResolvedATCRoute resolvedRoute, IEnumerable<EAirspace> firs)
        {
            ResolvedAtcRoute = resolvedRoute;
            // A copy of the sequence taken at this call, so later changes to the caller's
            // collection are not seen here.
            m_ResolvedAtcRouteFirs = firs?.ToList();
            // Announced because the computed distance depends on the resolved points. A distance
            // set through RouteDistance still takes precedence over the new points.
            RaisePropertyChanged("RouteDistance");
        }

        /// <summary>The resolved route points, empty while the route is not resolved</summary>
        public IEnumerable<ResolvedATCRoutePoint> GetCompleteRoutePath()
        {
            // A missing resolved route and a null point list both give an empty sequence, so
            // CalculateDistance needs no null checks.
            return ResolvedAtcRoute?.Route ?? Enumerable.Empty<ResolvedATCRoutePoint>();
        }

        private double CalculateDistance()
        {
            var positions = new List<ISphericalCoordinate>();
            // An airport without a position is left out, so the first leg then starts at the first
            // resolved point.
            if (DepartureAirport.Airport?.Position != null)
                positions.Add(DepartureAirport.Airport.Position);
            positions.AddRange(GetCompleteRoutePath().Select(p => (ISphericalCoordinate)new ASSphereCoord2D(p.Lat, p.Lon)));
            if (DestinationAirport.Airport?.Position != null)
                positions.Add(DestinationAirport.Airport.Position);

            double distance = 0;
            // Starting at 1 pairs each position with the one before it, so zero or one position
            // gives a distance of 0.
            for (int i = 1; i < positions.Count; i++)
                distance += new ASSphereCoord2D(positions[i - 1].Latitude, positions[i - 1].Longitude).CalcDistanceTo(positions[i]);
            return distance;
        }

        protected string WithoutSIDSTAR(string route)
        {
            return JoinRoute(RouteItems(true, true, route));
        }

        private IEnumerable<string> RouteItems(bool withoutSid, bool withoutStar)
        {
            return RouteItems(withoutSid, withoutStar, ATCRoute);
        }

        private IEnumerable<string> RouteItems(bool withoutSid, bool withoutStar, string route)
        {
            var items = (route ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // Only the first item is compared, ignoring case, so a SID written elsewhere in the
            // text stays. The text is split on spaces only.
            if (withoutSid && SID != null && items.Count > 0 && items[0].Equals(SID.Identifier, StringComparison.OrdinalIgnoreCase))
                items.RemoveAt(0);
            // Likewise only the last item is compared with the STAR identifier.
            if (withoutStar && STAR != null && items.Count > 0 && items[items.Count - 1].Equals(STAR.Identifier, StringComparison.OrdinalIgnoreCase))
                items.RemoveAt(items.Count - 1);
            return items;
        }

        private static string JoinRoute(IEnumerable<string> items)
        {
            var route = string.Join(" ", items);
            // An empty result becomes "DCT", so the derived views are never empty.
            return route.Length == 0 ? DCTString : route;
        }

        private IEnumerable<string> RuleChanges()
        {
            // Items are upper-cased, so "vfr" and "VFR" both count. The sequence keeps route
            // order, which the two VFR properties depend on. A route with neither word gives an
            // empty sequence, and both properties are then false.
            return RouteItems(false, false).Select(i => i.ToUpperInvariant()).Where(i => i == "VFR" || i == "IFR");
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
