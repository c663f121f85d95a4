/*
 * Resolves a listed route's ATC text into points against the user's navigation data valid at the
 * current UTC time, and reports success, the resolved route and any error text. A new resolver
 * manager is built on each call.
 */
using System;
using ASInterfaces.UserInterfaces;
using NavLookup;
using SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;

namespace SelnoTix.RouteEditor.ViewModel.ATCRouteParser
{
    /// <summary>A route's ATC text resolved to points; IsSuccess only when every item resolved.</summary>
    public class RouteEditorParseResult
    {
        public bool IsSuccess { get; set; }

        public ResolvedATCRoute ResolvedAtcRoute { get; set; }

        public string Error { get; set; }
    }

    /// <summary>Resolves a listed route's ATC text over today's navigation data of the user.</summary>
    public static class RouteEditorATCRouteParser
    {
        public static RouteEditorParseResult ParseRoute(IUser user, RouteListViewItem route)
        {
            try
            {
                var resolver = new ATCRouteResolverManager(NavLookupService.Instance(DateTime.UtcNow, user));
                var result = resolver.ResolveAtcRoute(route.Adep, route.Dest, route.AtcRoute, 0, null);
                return new RouteEditorParseResult
                {
                    IsSuccess = result.ResolvedRoute != null && string.IsNullOrEmpty(result.ATCRouteError),
                    ResolvedAtcRoute = result.ResolvedRoute,
                    Error = result.ATCRouteError
                };
            }
            catch (Exception e)
            {
                // Any exception becomes a failed result carrying its message and no route, so
                // callers never see it thrown.
                return new RouteEditorParseResult { IsSuccess = false, Error = e.Message };
            }
        }
    }
}
