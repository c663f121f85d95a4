/*
 * Public entry point that builds the full set of element handlers around one nav lookup service
 * and forwards every ResolveAtcRoute overload to a single internal AtcRouteResolver. The airway
 * handler is shared with the point handler, and the speed/altitude handler with the final route
 * handler. Overloads that omit values pass an empty flight level, an empty speed and a new
 * SidStarInfo. SID and STAR prefixing then depends on that object's default strategies.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;

namespace SelnoTix.Utility.AtcRouteResolver
{
    public class RouteResolver : IRouteResolver
    {
        /// <summary>
        /// Empty defaults leave the departure without a level or speed unless the route begins with
        /// a speed/level token.
        /// </summary>
        const string DEFAULT_FLIGHT_LEVEL = "";
        const string DEFAULT_SPEED = "";

        readonly AtcRouteResolver atcRouteResolver;

        public RouteResolver(INavLookupService navLookupService) {
            IAtcElementHandlerAirway airwayHandler = new AtcElementHandlerAirway(navLookupService);
            IAtcElementHandlerSpeedAltitude speedAltHandler = new AtcElementHandlerSpeedAltitude();
            IAtcElementHandlerSid sidHandler = new AtcElementHandlerSid(navLookupService);
            IAtcElementHandlerStar starHandler = new AtcElementHandlerStar(navLookupService);
            IAtcElementHandlerPoint pointHandler = new AtcElementHandlerPoint(navLookupService, airwayHandler);
            IAtcElementHandlerDct dctHandler = new AtcElementHandlerDct(navLookupService);
            IAtcElementHandlerNatTrack natHandler = new AtcElementHandlerNatTrack(navLookupService);
            IAtcElementHandlerFlightRule flightRuleHandler = new AtcElementHandlerFlightRule();
            IAtcElementHandlerStay stayHandler = new AtcElementHandlerStay();
            IFinalRouteHandler finalRouteHandler = new FinalRouteHandler(speedAltHandler);
            IAtcProfileChecker profileChecker = new AtcProfileChecker();

            atcRouteResolver = new AtcRouteResolver(
                    navLookupService,
                    speedAltHandler, sidHandler, starHandler, airwayHandler, pointHandler, dctHandler, natHandler,
                    flightRuleHandler, stayHandler, finalRouteHandler, profileChecker);
        }

        /// <summary>
        /// Omitting sidstar passes a new instance, never null, so the resolver's SID/STAR check
        /// always reads its strategy fields.
        /// </summary>
        public ResolveResult ResolveAtcRoute(string dep, string dest, string atcRoute) => atcRouteResolver.ResolveAtcRoute(
                dep, dest, atcRoute, DEFAULT_FLIGHT_LEVEL, DEFAULT_SPEED, new SidStarInfo());

        public ResolveResult ResolveAtcRoute(string dep, string dest, string atcRoute, SidStarInfo sidstar) => atcRouteResolver.ResolveAtcRoute(
                dep, dest, atcRoute, DEFAULT_FLIGHT_LEVEL, DEFAULT_SPEED, sidstar);

        public ResolveResult ResolveAtcRoute(string dep, string dest, string atcRoute, string initialFlightlevel) => atcRouteResolver.ResolveAtcRoute(
            dep, dest, atcRoute, initialFlightlevel, DEFAULT_SPEED, new SidStarInfo());

        public ResolveResult ResolveAtcRoute(string dep, string dest, string atcRoute, string initialFlightlevel, SidStarInfo sidstar) => atcRouteResolver.ResolveAtcRoute(
            dep, dest, atcRoute, initialFlightlevel, DEFAULT_SPEED, sidstar);

        public ResolveResult ResolveAtcRoute(string dep, string dest, string atcRoute, string initialFlightlevel, string initialSpeed) => atcRouteResolver.ResolveAtcRoute(
            dep, dest, atcRoute, initialFlightlevel, initialSpeed, new SidStarInfo());

        public ResolveResult ResolveAtcRoute(string dep, string dest, string atcRoute, string initialFlightlevel, string initialSpeed, SidStarInfo sidstar) => atcRouteResolver.ResolveAtcRoute(
            dep, dest, atcRoute, initialFlightlevel, initialSpeed, sidstar);
    }
}
