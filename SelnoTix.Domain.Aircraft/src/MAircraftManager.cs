/*
 * Serves a user's aircraft through a repository that reads them, using the adapter the factory
 * returns for the account's Assets folder. MAircraftManager owns one MAircraftRepository and
 * clears its cache only when a reload is asked for. The repository loads every aircraft on the
 * first lookup and answers later lookups from that list until Clean is called.
 */
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASLocation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// The aircraft of a user: the .ac6 files of the account's Assets folder, read once and kept
	/// until a reload is asked for.
	/// </summary>
	public class MAircraftManager : IMAircraftManager
	{
		private readonly MAircraftRepository repository;

		public MAircraftManager(string directory)
		{
			repository = new MAircraftRepository(directory);
		}

		public static MAircraftManager CreateManagerInstance(IUserSpecificManagersRepository owner)
		{
			// The Assets folder under the current account's path.
			return new MAircraftManager(Path.Combine(owner.User.CurrentAccount.Path.Path, "Assets"));
		}

		public IMAircraftRepository GetAircraftRepository(bool reload = false)
		{
			if (reload)
			{
				// Only empties the cache; the files are read again on the next lookup.
				repository.Clean();
			}
			return repository;
		}
	}

	public class MAircraftRepository : IMAircraftRepository
	{
		private readonly IMGenericAdapter<string, IEAircraft> adapter;
		private List<IEAircraft> aircrafts;

		public MAircraftRepository(string directory)
		{
			adapter = MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(directory));
		}

		public IEnumerable<IEAircraft> GetAllAircrafts()
		{
			// The first call loads every file, and later calls return that same list even if files
			// change, until Clean resets it.
			return aircrafts ?? (aircrafts = adapter.GetAllData().ToList());
		}

		/// <summary>Null when the account has no aircraft of that name.</summary>
		public IEAircraft GetAircraft(string aircraftName)
		{
			return GetAllAircrafts().FirstOrDefault(a => string.Equals(a.Name, aircraftName, StringComparison.OrdinalIgnoreCase));
		}

		public IEAircraft GetAircraftByTailNumber(string tailNumber)
		{
			// Ignores case; when several aircraft share a tail number the first one loaded is
			// returned, and none gives null.
			return GetAllAircrafts().FirstOrDefault(a => string.Equals(a.TailNumber, tailNumber, StringComparison.OrdinalIgnoreCase));
		}

		public void Clean()
		{
			aircrafts = null;
		}
	}
}
