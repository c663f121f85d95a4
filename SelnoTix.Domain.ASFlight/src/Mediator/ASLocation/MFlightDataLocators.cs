/*
 * Pairs three per-account data locations with the locators that turn them into directory
 * addresses. Each location class is a distinct type built only through its Create factory, so
 * callers cannot construct one directly. Each locator gives an MDirectoryAddress from
 * GetAccountDirectory. The ATC-remark and e-mail locators pass the name of a PPSDataType member as
 * the folder, and the fuel-price locator passes none.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.ASLocation
{
    /// <summary>Where the account keeps its ATC remark rules (rmk18.csv): its Crew folder.</summary>
    public class MATCRemarksDefaultLocation : MSharedCorporateLocation
    {
        private MATCRemarksDefaultLocation(IAccount account) : base(account) { }
        public static ILocation Create(IAccount account) => new MATCRemarksDefaultLocation(account);
    }

    /// <summary>Where the account keeps its e-mail recipients (email.csv): its Configuration folder.</summary>
    public class MEmailDefaultLocation : MSharedCorporateLocation
    {
        private MEmailDefaultLocation(IAccount account) : base(account) { }
        public static ILocation Create(IAccount account) => new MEmailDefaultLocation(account);
    }

    /// <summary>Where the account keeps its fuel prices (ppsprice.csv): its data directory.</summary>
    public class MFuelPriceDefaultLocation : MSharedCorporateLocation
    {
        private MFuelPriceDefaultLocation(IAccount account) : base(account) { }
        public static ILocation Create(IAccount account) => new MFuelPriceDefaultLocation(account);
    }
}

namespace SelnoTix.Domain.ASLocation.Locator
{
    public class MATCRemarksLocator : MLocator
    {
        /// <summary>
        /// The folder name comes from the enum member's name. Renaming PPSDataType.Crew would
        /// change the directory this resolves to.
        /// </summary>
        public override IAddress ResolveLocation(ILocation location) => new MDirectoryAddress(GetAccountDirectory(location, PPSDataType.Crew.ToString()));
    }

    public class MEmailLocator : MLocator
    {
        /// <summary>
        /// Of the three locators, only this one keeps a shared instance, created once when the type
        /// is first used.
        /// </summary>
        public static MEmailLocator Instance { get; } = new MEmailLocator();

        public override IAddress ResolveLocation(ILocation location) => new MDirectoryAddress(GetAccountDirectory(location, PPSDataType.Configuration.ToString()));
    }

    public class MFuelPriceLocator : MLocator
    {
        /// <summary>
        /// No folder name is passed, so fuel prices resolve to the account directory itself rather
        /// than a subfolder.
        /// </summary>
        public override IAddress ResolveLocation(ILocation location) => new MDirectoryAddress(GetAccountDirectory(location));
    }
}
