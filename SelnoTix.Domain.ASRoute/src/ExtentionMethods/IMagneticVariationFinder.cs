/*
 * Contract for finding the magnetic variation of a resolved route point from nearby navigation
 * elements.
 */
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;

namespace SelnoTix.Domain.ASRoute.ExtentionMethods
{
    public interface IMagneticVariationFinder
    {
        string GetMagneticVariationFromClosestNavElements(ResolvedATCRoutePoint point);
    }
}
