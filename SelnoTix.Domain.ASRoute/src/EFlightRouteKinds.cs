using System;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>A route from the company's route library</summary>
    public class ECompanyFlightRoute : EFlightRoute
    {
        public ECompanyFlightRoute(IAirport departureAirport, IAirport destinationAirport, string atcRoute)
            : base(departureAirport, destinationAirport, atcRoute)
        {
        }
    }

    /// <summary>A route entered or edited by the user, possibly from another route</summary>
    public class ECustomFlightRoute : EFlightRoute
    {
        public ECustomFlightRoute(IAirport departureAirport, IAirport destinationAirport, string atcRoute, EFlightRoute originalRoute = null)
            : base(departureAirport, destinationAirport, atcRoute)
        {
            OriginalRoute = originalRoute;
        }

        public EFlightRoute OriginalRoute { get; set; }
    }

    /// <summary>
    /// A route to a PDP (predetermined point) enroute alternate; it keeps the route it was cut from
    /// </summary>
    public class EPDPRoute : EFlightRoute
    {
        public EPDPRoute(IAirport departureAirport, IAirport destinationAirport, string atcRoute, string originalATCRoute)
            : base(departureAirport, destinationAirport, atcRoute)
        {
            OriginalATCRoute = originalATCRoute;
        }

        public string OriginalATCRoute { get; }

        public string GetOriginalATCRouteWithoutSIDSTAR()
        {
            return WithoutSIDSTAR(OriginalATCRoute ?? ATCRoute);
        }
    }

    /// <summary>A reduced contingency fuel route; it keeps the route it was cut from</summary>
    public class ERCFRoute : EFlightRoute
    {
        public ERCFRoute(IAirport departureAirport, IAirport destinationAirport, string atcRoute, string originalATCRoute)
            : base(departureAirport, destinationAirport, atcRoute)
        {
            OriginalATCRoute = originalATCRoute;
        }

        public string OriginalATCRoute { get; }

        public string GetOriginalATCRouteWithoutSIDSTAR()
        {
            return WithoutSIDSTAR(OriginalATCRoute ?? ATCRoute);
        }
    }

    public class EPDPFuelPackage
    {
        public ASMass TripFuel { get; set; }
        /// <summary>The actual fuel of the PDP baseline calculation, the fuel a PDP candidate is calculated with</summary>
        public ASMass BaseLineActualFuel { get; set; }
    }

    /// <summary>The overflight charge of one FIR on the route, with the country it belongs to</summary>
    public class ERouteOverflightCost
    {
        public string FIR { get; set; }
        public string Country { get; set; }
        public SelnoTix.Utility.ASUnits.Currency.ASMoney Cost { get; set; }
    }

    public class EPDPTimePackage
    {
        public ASTime TripTime { get; set; }
    }

    /// <summary>A stay (ICAO STAYn) on the route: where, how long, the fuel it takes</summary>
    public class EStay
    {
        public int StayNumber { get; set; }
        public string StayIcao { get; set; }
        public string StayAirport { get; set; }
        public TimeSpan? Duration { get; set; }
        public ASMass Fuel { get; set; }
        public string Information { get; set; }
        /// <summary>Flight rules and point before and after the stay (FLT STAY line: from IFR/VFR, from, to IFR/VFR, to)</summary>
        public Entity.EATCRouteItem FromIFRVFR { get; set; }
        public Entity.EATCRouteItem From { get; set; }
        public Entity.EATCRouteItem ToIFRVFR { get; set; }
        public Entity.EATCRouteItem To { get; set; }

        /// <summary>The stay as written in the ATC route, e.g. "STAY1/0130"</summary>
        public string ShortStayString => "STAY" + StayNumber + "/" + (Duration ?? TimeSpan.Zero).ToString("hhmm");
    }
}
