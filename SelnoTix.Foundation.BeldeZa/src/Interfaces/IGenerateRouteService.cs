/*
 * Declares one call that maps a generated route Request to a route Response.
 */
using SelnoTix.Foundation.BeldeZa.GenerateRouteServiceReference;

namespace SelnoTix.Foundation.BeldeZa.Interfaces
{
    public interface IGenerateRouteService
    {
        Response GetRoutes(Request routeRequest);
    }
}
