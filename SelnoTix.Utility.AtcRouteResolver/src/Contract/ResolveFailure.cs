/*
 * Failure outcome of a route resolution, carrying the token errors and, unlike the success types,
 * no route.
 */
using System.Collections.Generic;

namespace SelnoTix.Utility.AtcRouteResolver.Contract
{
    public class ResolveFailure : ResolveResult
    {
        public IReadOnlyList<AtcTokenError> Errors { get; }

        public ResolveFailure( IReadOnlyList<AtcTokenError> errors ) 
        {
            Errors = errors;
        }
    }
}
