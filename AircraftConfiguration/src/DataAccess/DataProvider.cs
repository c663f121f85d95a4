/*
 * Reads aircraft from the repository of the application instance for the stored user and copies
 * name, directory, model, ATC type, tail number and that user into AircraftInfoData objects,
 * either for all aircraft or for one named aircraft. The reload flag is passed straight to
 * GetAircraftRepository. Exceptions are not rethrown: their message goes to feedback, which
 * otherwise stays empty.
 */
using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using ASConfiguration;

namespace AircraftConfiguration.DataAccess
{
    internal class DataProvider : IDataProvider
    {
        #region Constructors and dependency injection

        private readonly IUser _user;

        public DataProvider(IUser user)
        {
            _user = user;
        }
        #endregion

        #region Methods
        public List<IAircraftInfoData> GetAircraftInfoData(out string feedback, bool reload)
        {
            feedback = string.Empty;
            var aircraftList = new List<IAircraftInfoData>();
            try
            {
                var eAircrafts = EApplication.UserInstance(_user).AircraftManager.GetAircraftRepository(reload).GetAllAircrafts();
                foreach (IEAircraft eAircraft in eAircrafts)
                {
                    // A direct cast, so an entry of another type throws InvalidCastException,
                    // which the catch below turns into feedback and an empty list.
                    var aircraft = (EAC6Aircraft)eAircraft;
                    IAircraftInfoData acInfo = new AircraftInfoData
                    {
                        AircraftName = aircraft.Name,
                        AircraftDirectory = aircraft.Directory,
                        Ver = aircraft.Type.Model,
                        Type = aircraft.ATCInfo.TypeOfAircraft,
                        Tail = aircraft.TailNumber,
                        User = _user
                    };

                    aircraftList.Add(acInfo);
                }
            }
            catch (System.Exception exception)
            {
                feedback = exception.Message;
                // Replaces the list so entries added before the failure are discarded; callers get
                // all aircraft or none.
                aircraftList = new List<IAircraftInfoData>();
            }
            return aircraftList;
        }

        public IAircraftInfoData GetAircraftInfoDataByName(string aircraftName, out string feedback, bool reload)
        {
            feedback = string.Empty;
            IAircraftInfoData retVal = null;
            try
            {
                // With as, a result that is not an EAC6Aircraft becomes null; reading
                // aircraft.Name then throws NullReferenceException, which is caught, so the method
                // returns null with that exception's message in feedback.
                var aircraft = EApplication.UserInstance(_user).AircraftManager.GetAircraftRepository(reload).GetAircraft(aircraftName) as EAC6Aircraft;
                retVal = new AircraftInfoData
                {AircraftName = aircraft.Name,
                AircraftDirectory = aircraft.Directory,
                Ver = aircraft.Type.Model,
                Type = aircraft.ATCInfo.TypeOfAircraft,
                Tail = aircraft.TailNumber,
                User = _user
            };
            }
            catch (System.Exception exception)
            {
                feedback = exception.Message;
            }
            return retVal;
        }
        #endregion
    }
}
