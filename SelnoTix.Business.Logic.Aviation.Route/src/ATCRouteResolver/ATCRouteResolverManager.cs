using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Business.Logic.Aviation.Route.Converter;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Utility.AtcRouteResolver;
using SelnoTix.Utility.AtcRouteResolver.Contract;

namespace SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver
{
    /// <summary>The outcome of resolving an ATC route: the route points (null on failure) and the token errors.</summary>
    public class ATCRouteResolverResult : IATCRouteResolverResult
    {
        public ResolvedATCRoute ResolvedRoute { get; set; }
        public string ATCRouteError { get; set; } = string.Empty;
    }

    /// <summary>
    /// Resolves ATC route strings over the navigation lookup of a date and user, and finds the FIRs
    /// the resolved route passes.
    /// </summary>
    public class ATCRouteResolverManager
    {
        private readonly INavLookupService m_NavLookup;

        public ATCRouteResolverManager(IPPS8NavLookupService navLookup)
        {
            m_NavLookup = (INavLookupService)navLookup;
        }

        /// <summary>The flight level (0: none) is the route's initial level, e.g. F350.</summary>
        public ATCRouteResolverResult ResolveAtcRoute(string departure, string destination, string atcRoute, int flightLevel, RouteEntities.SidStarInfo sidStarInfo)
        {
            var level = flightLevel > 0 ? "F" + flightLevel.ToString("000") : string.Empty;
            var result = new RouteResolver(m_NavLookup).ResolveAtcRoute(departure, destination, atcRoute, level, ATCRouteConverter.GetSidStarInfo(sidStarInfo));
            var resolverResult = new ATCRouteResolverResult();
            switch (result)
            {
                case ResolveSuccess success:
                    resolverResult.ResolvedRoute = ATCRouteConverter.ConvertATCRoute(success.Route, m_NavLookup);
                    break;
                case ResolvePartialSuccess partial:
                    resolverResult.ResolvedRoute = ATCRouteConverter.ConvertATCRoute(partial.Route, m_NavLookup);
                    resolverResult.ATCRouteError = partial.Errors.ToErrorString();
                    break;
                case ResolveFailure failure:
                    resolverResult.ATCRouteError = failure.Errors.ToErrorString();
                    break;
            }
            return resolverResult;
        }

        /// <summary>The FIRs (in the navigation data of the date) named by the resolved route's points, in flown order.</summary>
        public IEnumerable<EAirspace> GetFirListFromResolvedRoute(DateTime dateTime, IATCRouteResolverResult resolverResult)
        {
            var route = (resolverResult as ATCRouteResolverResult)?.ResolvedRoute;
            if (route == null)
            {
                return Enumerable.Empty<EAirspace>();
            }
            var firs = NavigationDataManagerAccessor.Instance(dateTime).Repository.Airspaces.Where(a => a.Type.Code == "FIR").ToList();
            return route.Route.Select(p => p.FIR).Where(f => !string.IsNullOrEmpty(f)).Distinct()
                .Select(f => firs.FirstOrDefault(a => a.Identifier == f)).Where(a => a != null).ToList();
        }
    }
}
