/*
 * Gives a runway's direction by dropping a leading "RW" prefix, so "RW27L" becomes "27L"; other
 * identifiers come back unchanged.
 */
using SelnoTix.NavigationDatabase.Entity;

namespace SelnoTix.Domain.ASFlight.ExtensionMethods
{
    public static class RunwayExtensionMeethods
    {
        public static string GetRunwayDirection(this ERunway runway) =>
             runway.Identifier.StartsWith("RW") ? runway.Identifier.Substring(2) : runway.Identifier;
    }
}
