/*
 * Finds the account's index rule for a flight. The rules are read from index.csv through
 * MIndexCSVAdapter, and EIndexMatcher picks the matching ones. The first match is returned, or
 * null when no rule applies.
 */
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.Entity.Index;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.Index;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// The index rule of the account (index.csv) that best matches a flight; none when no rule applies.
    /// </summary>
    [UserSpecific]
    public class MIndexManager : IMIndexManager
    {
        private readonly IMIndexAdapter m_Adapter;

        private MIndexManager(IUser user)
        {
            // The file lies in the shared data directory of the user's current account.
            m_Adapter = new MIndexCSVAdapter(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(user.CurrentAccount).Path, user);
        }

        public static MIndexManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MIndexManager(owner.User);

        /// <summary>
        /// The rules are re-read on every call. A specification that is not an EFlightSpecification
        /// reaches the matcher as null.
        /// </summary>
        public IEIndex GetIndex(IEFlightSpecification flightSpecification) =>
            new EIndexMatcher(m_Adapter.GetIndexes()).GetMatches(flightSpecification as EFlightSpecification).FirstOrDefault();
    }
}
