using System;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;

namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification.FlightRules
{
    public abstract partial class EFlightRule
    {
        /// <summary>
        /// The rules a leg of the flight is planned with: a new rule of the flight's kind (IFR when
        /// the flight has none), with the flight's speed and the flight level of that leg, so a
        /// caller may change it without touching the flight's own rules.
        /// </summary>
        public static IEFlightRules GetFlightRules(SpecificRouteType routeType, EFlightSpecification flightSpec)
        {
            IEFlightRules flightRules = flightSpec.FlightRules;
            EFlightRule rules = flightRules == null ? new EInstrumentalFlightRules() : (EFlightRule)Activator.CreateInstance(flightRules.GetType());
            rules.Speed = flightRules?.Speed ?? 0;
            switch (routeType)
            {
                case SpecificRouteType.Alternate1:
                case SpecificRouteType.AlternateRoute1:
                case SpecificRouteType.Alternate1FlightRoute:
                case SpecificRouteType.FIRSTALT:
                case SpecificRouteType.NONJARALT1:
                    rules.Flightlevel = flightSpec.FlightlevelAlt1;
                    break;
                case SpecificRouteType.Alternate2:
                case SpecificRouteType.AlternateRoute2:
                case SpecificRouteType.Alternate2FlightRoute:
                case SpecificRouteType.SECONDALT:
                case SpecificRouteType.NONJARALT2:
                    rules.Flightlevel = flightSpec.FlightlevelAlt2;
                    break;
                case SpecificRouteType.DepartureAlternate:
                case SpecificRouteType.DALTERNATIVE:
                case SpecificRouteType.TakeOffAlternate:
                case SpecificRouteType.TakeOffAlternateRoute:
                    rules.Flightlevel = flightSpec.FlightlevelDAlt;
                    break;
                case SpecificRouteType.PDP:
                case SpecificRouteType.PDPFrom:
                    rules.Flightlevel = flightSpec.FlightlevelPDP;
                    break;
                default:
                    rules.Flightlevel = flightSpec.Flightlevel;
                    break;
            }
            return rules;
        }
    }
}
