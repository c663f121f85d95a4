using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASLocation;

namespace SelnoTix.Domain.ASLocation
{
    /// <summary>The crew of an aircraft with its own data set: the Crew folder of that data set folder (under the account's folder).</summary>
    public class MDefaultCrewLocation : ILocation
    {
        private MDefaultCrewLocation(string directory)
        {
            Directory = directory;
        }

        public string Directory { get; }

        public static ILocation CreateAircraftSpecificLocation(string customDataSetFolder, IAccount account)
        {
            return new MDefaultCrewLocation(Path.Combine(account.Path.Path, customDataSetFolder ?? string.Empty, "Crew"));
        }
    }
}

namespace SelnoTix.Domain.Crew
{
    /// <summary>The crew lists (crew.csv) of a user: the account's shared crew, or an aircraft data set's own.</summary>
    public class MCrewManager : ICrewManager
    {
        private readonly Dictionary<string, MCrewRepository> m_Repositories = new Dictionary<string, MCrewRepository>();

        public static MCrewManager CreateManagerInstance(IUserSpecificManagersRepository owner)
        {
            return new MCrewManager();
        }

        /// <summary>The shared corporate location keeps its crew in the account's Crew folder.</summary>
        public IECrewRepository GetRepository(ILocation location)
        {
            var directory = location is MDefaultCrewLocation crewLocation
                ? crewLocation.Directory
                : Path.Combine(((MSharedCorporateLocation)location).Account.Path.Path, "Crew");
            lock (m_Repositories)
            {
                if (!m_Repositories.TryGetValue(directory, out var repository))
                {
                    repository = new MCrewRepository(Path.Combine(directory, "crew.csv"));
                    m_Repositories.Add(directory, repository);
                }
                return repository;
            }
        }
    }

    /// <summary>
    /// The crew members of one crew.csv: a header row, then ';'-separated id, full name, GSM
    /// number, ID number and role. Read when first asked; Clean forgets them. A missing file holds none.
    /// </summary>
    public class MCrewRepository : IECrewRepository
    {
        private readonly string m_File;
        private List<ECrewMember> m_CrewMembers;

        public MCrewRepository(string file)
        {
            m_File = file;
        }

        public ICrewMember GetCrewMember(string crewMemberId)
        {
            if (m_CrewMembers == null)
            {
                m_CrewMembers = !File.Exists(m_File) ? new List<ECrewMember>() : File.ReadAllLines(m_File).Skip(1)
                    .Select(l => l.Split(';')).Where(f => f.Length >= 5 && !string.IsNullOrWhiteSpace(f[0]))
                    .Select(f => new ECrewMember { CrewMemberID = f[0].Trim(), FullName = f[1].Trim(), GSMNumber = f[2].Trim(), IDNumber = f[3].Trim(), Role = f[4].Trim() })
                    .ToList();
            }
            return m_CrewMembers.FirstOrDefault(c => string.Equals(c.CrewMemberID, crewMemberId, StringComparison.OrdinalIgnoreCase));
        }

        public void Clean()
        {
            m_CrewMembers = null;
        }
    }
}
