/*
 * Loads aircraft from the current user's aircraft repository and converts them into editor data
 * with AircraftDataConverter. Both methods get the repository the same way, with true passed to
 * GetAircraftRepository. They cast each entry to EAircraft before conversion, so an entry of
 * another type reaches the converter as null.
 */
using System.Collections.Generic;
using ASInterfaces;
using System.Windows;
using ASInterfaces.UserInterfaces;
using AircraftConfiguration;
using AircraftConfiguration.Converters;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.AircraftEditor;

namespace AircraftEditor
{
    /// <summary>
    /// Class responsible for loading the aircraft data for the aircraft editor
    /// </summary>
    class DataManager
    {
        public static AircraftEditorAircraftData LoadAircraftData(IUser user, string aircraftName, string aircraftTailNumber)
        {
            var aircraftRepository = ASConfiguration.EApplication.UserInstance(user).AircraftManager.GetAircraftRepository(true);
            // The lookup is by name only, and the tail number is passed straight to the converter.
            var aircraft1 = aircraftRepository.GetAircraft(aircraftName) as EAircraft;
            AircraftDataConverter converter = new AircraftDataConverter(null);
            AircraftEditorAircraftData result = converter.ConvertAircraftData(user, aircraftName, aircraftTailNumber, aircraft1);
            return result;
        }

        public static List<AircraftEditorAircraftData> LoadAvailableAircraft(IUser user)
        {
            var aircrafts = ASConfiguration.EApplication.UserInstance(user).AircraftManager.GetAircraftRepository(true).GetAllAircrafts();
            var returnValue = new List<AircraftEditorAircraftData>();
            // Each aircraft gets its own converter, and the result list keeps the repository's
            // order.
            foreach (IEAircraft aircraft in aircrafts)
            {
                var aircraft1 = aircraft as EAircraft;
                AircraftDataConverter converter = new AircraftDataConverter(null);
                // The name and tail number come from the aircraft itself, while the cast object
                // can be null.
                AircraftEditorAircraftData data = converter.ConvertAircraftData(user,aircraft.Name, aircraft.TailNumber, aircraft1);
                returnValue.Add(data);

            }
            return returnValue;
        }   
    }
}
