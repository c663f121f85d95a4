/*
 * Holds AdjustResult, which handlers use to set a status and append an error on a result, then
 * return that result directly.
 */
using SelnoTix.Utility.AtcRouteResolver.Contract;

namespace SelnoTix.Utility.AtcRouteResolver
{
    internal class AtcElementHandlerBase
    {
        protected ElementHandlingResult AdjustResult(
            ElementHandlingResult result, HandlingStatus status, AtcTokenError error)
        {
            if (result != null)
            {
                result.Status = status;
                if (error != null)
                    result.Errors.Add(error);
            }
            return result;
        }
    }
}
