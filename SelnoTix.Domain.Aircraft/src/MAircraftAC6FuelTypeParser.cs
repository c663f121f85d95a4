using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using SelnoTix.Utility.ASErrorHandling.Log;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.Aircraft
{
	public class MAircraftAC6FuelTypeParser
	{
		/// <summary>
		/// Only "A" gives AvGas (as the aircraft editor writes it), after trimming and upper-casing, so " a " also counts.
		/// </summary>
		public static AircraftFuelType ParseFuelType(string ac6FuelTypeString)
		{
			string c = string.IsNullOrEmpty(ac6FuelTypeString) ? "" : ac6FuelTypeString.Trim().ToUpperInvariant();
			if (c == "A")
			{
				return AircraftFuelType.AvGas;
			}
			// Null, empty and every other code ("J") fall back to JetFuel without any log entry.
			return AircraftFuelType.JetFuel;
		}
	}
}
