using ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.BorderIntersection.Managers
{
    /// <summary>The border/FIR intersection calculation of a flight's route.</summary>
    public static class BorderIntersectionManager
    {
        /// <summary>Whether the user's licence holds the country border intersection module.</summary>
        public static bool IsLicensed(IUser user)
        {
            var license = ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(user, false);
            return license?.LicensedModules != null && license.LicensedModules.CountryBorderIntersection;
        }
    }
}
