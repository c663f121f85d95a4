using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.StoredRoutesFoundation
{
    /// <summary>A route of the legacy route store, as the domain passes it around.</summary>
    public class ELegacyRoute : IELegacyRoute
    {
        public ELegacyRoute(clsStoredRoute oldRoute)
        {
            OldRoute = oldRoute;
        }

        public clsStoredRoute OldRoute { get; }
    }
}
