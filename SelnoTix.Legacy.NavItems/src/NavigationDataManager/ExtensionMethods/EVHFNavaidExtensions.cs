using SelnoTix.NavigationDatabase.Entity;

namespace SelnoTix.NavigationDataManager.ExtensionMethods
{
    public static class EVHFNavaidExtensions
    {
        /// <summary>VOR, DME and TACAN kinds serve en-route navigation; an ILS (or no type) does not.</summary>
        public static bool IsEnrouteVHFType(this EVHFNavaid navaid)
        {
            return navaid.Type != EVHFNavaid.VHFType.None && navaid.Type != EVHFNavaid.VHFType.ILSNavaid;
        }
    }
}
