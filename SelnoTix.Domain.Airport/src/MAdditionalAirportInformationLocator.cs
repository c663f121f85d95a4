using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.ASLocation
{
    /// <summary>Where the account keeps its additional airport information: its PilotCsvData folder.</summary>
    public class MAdditionalAirportInformationDefaultLocation : MSharedCorporateLocation
    {
        private MAdditionalAirportInformationDefaultLocation(IAccount account) : base(account) { }
        public static ILocation Create(IAccount account) => new MAdditionalAirportInformationDefaultLocation(account);
    }
}

namespace SelnoTix.Domain.ASLocation.Locator
{
    /// <summary>The directory of aptdata.csv and the airports' important information (aptinfo.xml).</summary>
    public class MAdditionalAirportInformationLocator : MLocator
    {
        public static MAdditionalAirportInformationLocator Instance { get; } = new MAdditionalAirportInformationLocator();

        public override IAddress ResolveLocation(ILocation location) => new MDirectoryAddress(GetAccountDirectory(location, PPSDataType.PilotCsvData.ToString()));
    }

    /// <summary>The directory of the airports' frequencies (aptfreq.csv): the account's Configuration folder.</summary>
    public class MAdditionalAirportFrequencyInformationLocator : MLocator
    {
        public override IAddress ResolveLocation(ILocation location) => new MDirectoryAddress(GetAccountDirectory(location, PPSDataType.Configuration.ToString()));
    }
}
