using System.Collections.Generic;
using System.IO;
using System.Linq;
using ASFlightAgenda.Entity;
using ASInterfaces.UserInterfaces;
using Newtonsoft.Json;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace ASFlightAgenda.Mediator
{
    /// <summary>The user's flight agenda manager, made by the manager factory.</summary>
    public class MFlightAgendaManager : IMFlightAgendaManager
    {
        private readonly MFlightAgendaRepository m_Repository;

        private MFlightAgendaManager(IUser user)
        {
            m_Repository = new MFlightAgendaRepository(user);
        }

        public static MFlightAgendaManager CreateManagerInstance(IUserSpecificManagersRepository owner)
        {
            return new MFlightAgendaManager(owner.User);
        }

        public IMFlightAgendaRepository GetFlightAgendaRepository()
        {
            return m_Repository;
        }

        /// <summary>No repetitive flight plan (RPL) store comes with the agenda: null.</summary>
        public IMRPLRepository GetRPLRepository()
        {
            return null;
        }
    }

    /// <summary>
    /// The account's flight agendas, kept as JSON files (FlightAgenda.json, or FlightAgenda_NAME.json
    /// for a named one) in the account's shared operations folder.
    /// </summary>
    public class MFlightAgendaRepository : IMFlightAgendaRepository
    {
        private readonly IUser m_User;

        public MFlightAgendaRepository(IUser user)
        {
            m_User = user;
        }

        /// <summary>The stored agenda of that name; an empty one when none is stored.</summary>
        public IEFlightAgenda GetData(string name)
        {
            var agenda = new EFlightAgenda(name);
            string file = FileName(agenda.Name);
            if (File.Exists(file))
            {
                foreach (var item in JsonConvert.DeserializeObject<List<EFlightAgendaItem>>(File.ReadAllText(file)) ?? new List<EFlightAgendaItem>())
                {
                    agenda.Flights.Add(item);
                }
            }
            return agenda;
        }

        public void Save(IEFlightAgenda agenda)
        {
            string file = FileName((agenda as EFlightAgenda)?.Name ?? string.Empty);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(agenda.Flights.OfType<EFlightAgendaItem>().ToList(), Formatting.Indented));
        }

        private string FileName(string name)
        {
            string dir = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetSharedDataDir(PPSDataType.OperationsCommon, m_User.CurrentAccount).Path;
            return Path.Combine(dir, name.Length == 0 ? "FlightAgenda.json" : "FlightAgenda_" + name + ".json");
        }
    }
}
