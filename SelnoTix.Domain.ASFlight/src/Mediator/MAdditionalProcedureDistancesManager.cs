/*
 * Serves the account's additional procedure distances to the user's managers by passing each call
 * to a CSV adapter over addprocdist.csv. The adapter is made once per manager, for the shared
 * pilot CSV data directory of the user's current account. Lookups by airport, procedure, runway
 * and point, by airport alone or for all distances, as well as deletes, pass straight through.
 */
using System.Collections.Generic;
using ASInterfaces.ManagerInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASDesignPatterns;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.AdditionalProcedureDistance;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>
    /// The account's extra distances of airport procedures (addprocdist.csv), read afresh on every call.
    /// </summary>
    [UserSpecific]
    public class MAdditionalProcedureDistancesManager : IMAdditionalProcedureDistancesManager
    {
        private readonly IMAdditionalProcedureDistanceAdapter m_Adapter;

        /// <summary>
        /// The constructor is private, so instances come only from CreateManagerInstance, which
        /// uses the repository's user.
        /// </summary>
        private MAdditionalProcedureDistancesManager(IUser user)
        {
            var directory = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.PilotCsvData, user.CurrentAccount).Path;
            m_Adapter = new MAdditionalProcedureDistanceCSVAdapter(directory, user);
        }

        public static MAdditionalProcedureDistancesManager CreateManagerInstance(IUserSpecificManagersRepository owner) => new MAdditionalProcedureDistancesManager(owner.User);

        /// <summary>
        /// Matching is left wholly to the adapter.
        /// </summary>
        public IEnumerable<IAdditionalProcedureDistance> GetAdditionalProcedureDistances(IAirport airport, string procedureIdentifier, IRunway runway, string pointIdentifier) =>
            m_Adapter.GetAdditionalProcedureDistances(airport, procedureIdentifier, runway, pointIdentifier);

        public IEnumerable<IAdditionalProcedureDistance> GetAdditionalProcedureDistancesForAirport(IAirport airport) => m_Adapter.GetAdditionalProcedureDistancesForAirport(airport);

        public IEnumerable<IAdditionalProcedureDistance> GetAllAdditionalProcedureDistances() => m_Adapter.GetAllAdditionalProcedureDistances();

        /// <summary>
        /// Deleting is also delegated, so any change to the file happens in the adapter.
        /// </summary>
        public void DeleteAdditionalDistance(IAdditionalProcedureDistance additionalDistance) => m_Adapter.DeleteAdditionalDistance(additionalDistance);
    }
}
