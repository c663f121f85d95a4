/*
 * Finds the standard via/not-via rules that apply to a flight. The adapter is bound to the
 * account's shared pilot CSV data directory when the manager is built. The static lookup builds a
 * new manager for the flight's user, gets the standard rules from its adapter, and has
 * EViaNotViaMatcher keep the matching ones, materialised as a list.
 */
using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.Entity.FlightViaNotVia;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.ViaNotVia;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// The account's standard via/not-via rules (stdvianotvia.csv) that apply to a flight, the best
    /// match first.
    /// </summary>
    [UserSpecific]
    public class MStandardViaNotViaManager : IMStandardViaNotViaManager
    {
        private readonly IMViaNotViaAdapter m_Adapter;

        private MStandardViaNotViaManager(IUser user)
        {
            // The directory comes from the application settings for the user's current account at
            // construction, so a manager's adapter stays tied to that account.
            m_Adapter = new MViaNotViaCSVAdapter(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.PilotCsvData, user.CurrentAccount).Path);
        }

        public static MStandardViaNotViaManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MStandardViaNotViaManager(owner.User);

        /// <summary>The rules of the flight's user that apply to the flight, read afresh.</summary>
        public static IEnumerable<IEViaNotVia> StaticGetStandardViaNotVia(EFlightSpecification flightSpec) =>
            new EViaNotViaMatcher(new MStandardViaNotViaManager(flightSpec.User).m_Adapter.GetStandardViaNotVia()).GetMatches(flightSpec).Cast<IEViaNotVia>().ToList();
    }
}
