using System;
using System.Collections.Generic;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.Airport;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGenericConverters;

namespace SelnoTix.Domain.ASFlight.Mediator.Adapters
{
    /// <summary>
    /// The adequate airports delivered with the weather data: adequate.txt in the WX data
    /// directory, ICAO codes separated by blanks or line breaks. No file, no airports.
    /// </summary>
    public class MAvailableAdequateAirportTextFileAdapter : IMAvailableAdequateAirportTextFileAdapter
    {
        private readonly IUser m_User;
        private readonly string m_File;

        public MAvailableAdequateAirportTextFileAdapter(IUser user, string wxDataPath)
        {
            m_User = user;
            m_File = Path.Combine(wxDataPath, "adequate.txt");
        }

        public IEnumerable<IAirport> GetAvailableAdequateAirports()
        {
            if (!File.Exists(m_File))
            {
                return new List<IAirport>();
            }
            var codes = string.Join(" ", File.ReadAllLines(m_File));
            return GenericCSVConverters.GetAirportList(codes, AirportManager.GetInstance(DateTime.UtcNow, m_User), true);
        }
    }
}
