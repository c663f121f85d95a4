/*
 * Turns a list of route-resolver token errors into one text block, one "Token-Message" line per
 * error joined by the environment newline. A null or empty list gives an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Utility.AtcRouteResolver.Contract;

namespace SelnoTix.Business.Logic.Aviation.Route.ATCRouteResolver
{
    public static class AtcResolverExtensionMethods
    {
        public static string ToErrorString(this IReadOnlyList<AtcTokenError> errors)
        {
            if (errors == null || !errors.Any())
            {
                return string.Empty;
            }
            return string.Join(System.Environment.NewLine, errors.Select(e => e.Token + "-" + e.Message));
        }
    }
}
