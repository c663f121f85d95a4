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
		/// Only "A" gives JetFuel, after trimming and upper-casing, so " a " also counts.
		/// </summary>
		public static AircraftFuelType ParseFuelType(string ac6FuelTypeString)
		{
			string c = string.IsNullOrEmpty(ac6FuelTypeString) ? "" : ac6FuelTypeString.Trim().ToUpperInvariant();
			if (c == "A")
			{
				return AircraftFuelType.JetFuel;
			}
			// Null, empty and every other code fall back to AvGas without any log entry.
			return AircraftFuelType.AvGas;
		}
	}
}
