/*
 * Maps one leg of the flight onto the shared flight specification, with one subclass per leg:
 * destination, first and second alternate, take-off alternate and the PDP en-route alternate. Each
 * subclass only supplies overrides that pick which airports, runways, flight level, route
 * controller and selected route of FlightSpecification belong to its leg; all shared behaviour is
 * inherited from CRouteDataController. Every getter yields null, or 0 for the flight level, while
 * FlightSpecification is null. Every setter is then skipped.
 */
using System;
using ASInterfaces.UserInterfaces;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.FlightRouteController;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Controller.RouteDataController
{
    /// <summary>The route of the flight from the departure to the destination airport.</summary>
    public class CDestinationRouteDataController : CRouteDataController
    {
        /// <summary>
        /// Passes its arguments straight to the base constructor; the four other legs do the same,
        /// so every leg is built from the same user, flight data controller and feature settings.
        /// </summary>
        public CDestinationRouteDataController(IUser user, CFlightDataController flightDataController, FeaturesSettings settings)
            : base(user, flightDataController, settings)
        {
        }

        /// <summary>
        /// The optimisation of the destination route's vertical profile; no optimiser in the tree
        /// raises them yet, the route view listens.
        /// </summary>
        public event EventHandler VerticalProfileOptimizationStarted;
        public event EventHandler VerticalProfileOptimizationFailed;
        public event EventHandler VerticalProfileOptimizationEnded;

        /// <summary>
        /// The leg tag that tells this subclass apart from its siblings; the destination leg is the
        /// only one that reads the main DepartureAirport, DestinationAirport and Flightlevel of the
        /// specification together.
        /// </summary>
        protected override SpecificRouteType RouteType => SpecificRouteType.Destination;
        public override IAirport DepartureAirport => FlightSpecification?.DepartureAirport;
        public override IAirport DestinationAirport => FlightSpecification?.DestinationAirport;
        public override IRunway DepartureRunway => FlightSpecification?.DepartureRunway;
        public override IRunway DestinationRunway => FlightSpecification?.DestinationRunway;
        /// <summary>
        /// The null-conditional turns a missing specification into 0 rather than throwing, so
        /// callers see flight level 0 both when nothing is loaded and when the level is unset.
        /// </summary>
        public override int Flightlevel => FlightSpecification?.Flightlevel ?? 0;
        public override IFlightRouteController FlightRouteController => FlightSpecification?.DestinationFlightRouteController;
        public override EFlightRoute SelectedRoute => FlightSpecification?.FlightRoute;
        /// <summary>
        /// The text equals the name of the specification property that SelectedRoute reads, here
        /// FlightRoute, and each runway name equals a property the runway getters read, so renaming
        /// one of those properties needs these strings changed in step.
        /// </summary>
        protected override string RoutePropertyName => "FlightRoute";
        protected override string[] RunwayPropertyNames => new[] { "DepartureRunway", "DestinationRunway" };
        /// <summary>
        /// Always records the level as chosen by the user; a call while no specification is loaded
        /// is silently dropped.
        /// </summary>
        public override void SetFlightlevel(int flightLevel) => FlightSpecification?.SetFlightLevel(flightLevel, EFlightLevelSource.FlightLevelSelectedByUser);
    }

    /// <summary>The route from the destination to the first alternate.</summary>
    public class CAlternate1RouteDataController : CRouteDataController
    {
        public CAlternate1RouteDataController(IUser user, CFlightDataController flightDataController, FeaturesSettings settings)
            : base(user, flightDataController, settings)
        {
        }

        protected override SpecificRouteType RouteType => SpecificRouteType.Alternate1;
        /// <summary>
        /// The first alternate leg starts where the main leg ends, so its departure airport and
        /// runway are the destination airport and runway of the specification.
        /// </summary>
        public override IAirport DepartureAirport => FlightSpecification?.DestinationAirport;
        public override IAirport DestinationAirport => FlightSpecification?.ALT1;
        public override IRunway DepartureRunway => FlightSpecification?.DestinationRunway;
        public override IRunway DestinationRunway => FlightSpecification?.ALT1Runway;
        /// <summary>
        /// Each leg keeps its own flight level: FlightlevelAlt1 here, set through
        /// SetFlightLevelAlt1 below.
        /// </summary>
        public override int Flightlevel => FlightSpecification?.FlightlevelAlt1 ?? 0;
        public override IFlightRouteController FlightRouteController => FlightSpecification?.ALT1FlightRouteController;
        public override EFlightRoute SelectedRoute => FlightSpecification?.ALT1Route;
        protected override string RoutePropertyName => "ALT1Route";
        protected override string[] RunwayPropertyNames => new[] { "DestinationRunway", "ALT1Runway" };
        public override void SetFlightlevel(int flightLevel) => FlightSpecification?.SetFlightLevelAlt1(flightLevel, EFlightLevelSource.FlightLevelSelectedByUser);
    }

    /// <summary>The route to the second alternate, from the destination (from the first alternate with non-JAR calculation).</summary>
    public class CAlternate2RouteDataController : CRouteDataController
    {
        public CAlternate2RouteDataController(IUser user, CFlightDataController flightDataController, FeaturesSettings settings)
            : base(user, flightDataController, settings)
        {
        }

        protected override SpecificRouteType RouteType => SpecificRouteType.Alternate2;
        /// <summary>
        /// The start airport is chosen by the specification itself; the runway getter below makes
        /// the same choice by hand.
        /// </summary>
        public override IAirport DepartureAirport => FlightSpecification?.GetAlt2RouteDepartureAirport();
        public override IAirport DestinationAirport => FlightSpecification?.ALT2;
        /// <summary>
        /// With UseNONJARCalculation the leg departs from the first alternate's runway, otherwise
        /// from the destination runway; for example, a true flag gives ALT1Runway. A null
        /// specification gives null before the flag is read.
        /// </summary>
        public override IRunway DepartureRunway => (FlightSpecification == null ? null : FlightSpecification.UseNONJARCalculation ? FlightSpecification.ALT1Runway : FlightSpecification.DestinationRunway);
        public override IRunway DestinationRunway => FlightSpecification?.ALT2Runway;
        public override int Flightlevel => FlightSpecification?.FlightlevelAlt2 ?? 0;
        public override IFlightRouteController FlightRouteController => FlightSpecification?.ALT2FlightRouteController;
        public override EFlightRoute SelectedRoute => FlightSpecification?.ALT2Route;
        protected override string RoutePropertyName => "ALT2Route";
        /// <summary>
        /// Lists both possible departure runways as well as the ALT2 runway, because which one the
        /// leg uses depends on the non-JAR flag.
        /// </summary>
        protected override string[] RunwayPropertyNames => new[] { "DestinationRunway", "ALT1Runway", "ALT2Runway" };
        public override void SetFlightlevel(int flightLevel) => FlightSpecification?.SetFlightLevelAlt2(flightLevel, EFlightLevelSource.FlightLevelSelectedByUser);
    }

    /// <summary>The route from the departure airport to the take-off (departure) alternate.</summary>
    public class CTakeOffAlternateRouteDataController : CRouteDataController
    {
        public CTakeOffAlternateRouteDataController(IUser user, CFlightDataController flightDataController, FeaturesSettings settings)
            : base(user, flightDataController, settings)
        {
        }

        protected override SpecificRouteType RouteType => SpecificRouteType.TakeOffAlternate;
        public override IAirport DepartureAirport => FlightSpecification?.DepartureAirport;
        /// <summary>
        /// The take-off alternate shares the departure airport and runway with the main leg and
        /// ends at DALT and its runway.
        /// </summary>
        public override IAirport DestinationAirport => FlightSpecification?.DALT;
        public override IRunway DepartureRunway => FlightSpecification?.DepartureRunway;
        public override IRunway DestinationRunway => FlightSpecification?.DALTRunway;
        public override int Flightlevel => FlightSpecification?.FlightlevelDAlt ?? 0;
        public override IFlightRouteController FlightRouteController => FlightSpecification?.DALTFlightRouteController;
        public override EFlightRoute SelectedRoute => FlightSpecification?.DALTRoute;
        protected override string RoutePropertyName => "DALTRoute";
        protected override string[] RunwayPropertyNames => new[] { "DepartureRunway", "DALTRunway" };
        public override void SetFlightlevel(int flightLevel) => FlightSpecification?.SetFlightLevelDAlt(flightLevel, EFlightLevelSource.FlightLevelSelectedByUser);
    }

    /// <summary>The route from the departure airport to the en-route alternate of the decision point (PDP).</summary>
    public class CPDPRouteDataController : CRouteDataController
    {
        public CPDPRouteDataController(IUser user, CFlightDataController flightDataController, FeaturesSettings settings)
            : base(user, flightDataController, settings)
        {
        }

        protected override SpecificRouteType RouteType => SpecificRouteType.PDP;
        public override IAirport DepartureAirport => FlightSpecification?.DepartureAirport;
        public override IAirport DestinationAirport => FlightSpecification?.PDPEnrouteAlternateAirport;
        public override IRunway DepartureRunway => FlightSpecification?.DepartureRunway;
        /// <summary>
        /// The PDP leg has no destination runway, so this is always null, even with a specification
        /// loaded.
        /// </summary>
        public override IRunway DestinationRunway => null;
        public override int Flightlevel => FlightSpecification?.FlightlevelPDP ?? 0;
        public override IFlightRouteController FlightRouteController => FlightSpecification?.PDPFlightRouteController;
        public override EFlightRoute SelectedRoute => FlightSpecification?.PDPRoute;
        protected override string RoutePropertyName => "PDPRoute";
        /// <summary>
        /// Only the departure runway is named, matching the single runway this leg exposes.
        /// </summary>
        protected override string[] RunwayPropertyNames => new[] { "DepartureRunway" };
        public override void SetFlightlevel(int flightLevel) => FlightSpecification?.SetFlightLevelPDP(flightLevel, EFlightLevelSource.FlightLevelSelectedByUser);
    }

}
