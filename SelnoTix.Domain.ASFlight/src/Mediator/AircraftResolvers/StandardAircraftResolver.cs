using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.LegacyFoundation.LanvaDex;

namespace SelnoTix.Domain.ASFlight.Mediator.AircraftResolvers
{
    /// <summary>
    /// Picks the FLT file's aircraft (ACFT) from the aircraft of the account, as its installed users
    /// see them; null when no user of the account has it.
    /// </summary>
    public class StandardAircraftResolver : IAircraftResolver
    {
        public IEAircraft ResolveAircraft(FLTFile file, IAccount account) =>
            ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledUsers(account)
                .Select(u => ASConfiguration.EApplication.UserInstance(u).AircraftManager.GetAircraftRepository().GetAircraft(file.AircraftId))
                .FirstOrDefault(a => a != null);
    }
}
