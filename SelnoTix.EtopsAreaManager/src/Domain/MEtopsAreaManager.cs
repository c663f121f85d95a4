using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.EtopsAreas.Entity;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.EtopsAreas.Mediator
{
    /// <summary>
    /// The user's ETOPS areas (named lists of airports), kept by the ETOPS area web service
    /// (EROPSAltsSpecifier). Every change answers whether the service carried it out; a refused
    /// or failed call is logged and answers false.
    /// </summary>
    public class MEtopsAreaManager
    {
        /// <summary>The separator of the airport list the service keeps per area.</summary>
        private const string AirportSeparator = ">";

        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(MEtopsAreaManager));
        private readonly IUser m_User;

        public MEtopsAreaManager(IUser user)
        {
            m_User = user;
        }

        /// <summary>The names of the user's areas, sorted; none when the service refuses.</summary>
        public IEnumerable<string> GetAreaNames()
        {
            DataSet names = Call(s => s.GetEROPSAreaNamesFromDB(false, m_User));
            if (names == null || names.Tables.Count == 0 || !names.Tables[0].Columns.Contains("AreaName"))
            {
                return Enumerable.Empty<string>();
            }
            return names.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToString(r["AreaName"])).ToList();
        }

        /// <summary>The airports of an area with their IATA codes and names.</summary>
        public IList<EEtopsAirport> GetEtopsAirports(string areaName, bool formSpecifyAirports)
        {
            var airports = new List<EEtopsAirport>();
            string codes = Call(s => s.GetEROPSAreaAptICAOsFromDB(areaName, m_User));
            // Fewer than 4 characters is no airport (and the refusal text holds spaces).
            if (codes == null || codes.Length < 4 || codes.Contains(" "))
            {
                return airports;
            }
            DataSet table = Call(s => s.LoadAreaAptsCodesAndNames(codes, formSpecifyAirports, m_User));
            if (table == null || table.Tables.Count == 0 || !table.Tables[0].Columns.Contains("ICAO"))
            {
                return airports;
            }
            foreach (DataRow row in table.Tables[0].Rows)
            {
                airports.Add(new EEtopsAirport
                {
                    ICAO = Convert.ToString(row["ICAO"]),
                    IATA = table.Tables[0].Columns.Contains("IATA") ? Convert.ToString(row["IATA"]) : null,
                    Name = table.Tables[0].Columns.Contains("Name") ? Convert.ToString(row["Name"]) : null
                });
            }
            return airports;
        }

        /// <summary>Adds a new area with its airports.</summary>
        public bool AddArea(string areaName, IEnumerable<string> airportIcaoCodes)
        {
            if (Call(s => s.InsertAreaNameInDB(areaName, m_User)) != 1)
            {
                return false;
            }
            return !airportIcaoCodes.Any() || UpdateAreaAirports(areaName, airportIcaoCodes);
        }

        public bool RenameArea(string oldName, string newName)
        {
            // The wrapper drops the service's row count, so the client is asked directly.
            return Call(s => Convert.ToInt32(s.Client.UpdateAreaNameInDB(oldName, newName, m_User.UserNameString, m_User.Password, m_User.CurrentAccount.Name))) > 0;
        }

        /// <summary>Replaces the airports of an area.</summary>
        public bool UpdateAreaAirports(string areaName, IEnumerable<string> airportIcaoCodes)
        {
            return Call(s => s.UpdateAreaNameAptsInDB(areaName, string.Join(AirportSeparator, airportIcaoCodes), m_User)) > 0;
        }

        /// <summary>
        /// Deletes an area. An area the service does not hold (not saved yet, or deleted by another
        /// user) is gone already, which counts as done.
        /// </summary>
        public bool DeleteArea(string areaName)
        {
            return Call(s => s.DeleteAreaNameInDB(areaName, m_User)) >= 0;
        }

        /// <summary>One call of the service; a refusal (-99) or a failure gives default(T) or -1.</summary>
        private static T Call<T>(Func<IEROPSAltsSpecifierService, T> call)
        {
            try
            {
                using (IEROPSAltsSpecifierService service = WebServiceFactoryFacade.GetEROPSAltsSpecifierService())
                {
                    T result = call(service);
                    if (result is int i && i == -99)
                    {
                        s_Log.Warning("The ETOPS area service rejected the user's credentials");
                        return (T)(object)-1;
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                s_Log.Warning("ETOPS area service call failed", e);
                return typeof(T) == typeof(int) ? (T)(object)-1 : default(T);
            }
        }
    }
}
