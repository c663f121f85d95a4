/*
 * Maps a weight-unit code to a mass unit. After trimming and upper-casing, "K" gives Kilogram and
 * "L" gives Pound.
 */
using System;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASErrorHandling.Log;

namespace SelnoTix.Domain.Aircraft
{
	public class MAircraftAC6WeightUnitParser
	{
		public static IMassUnit ParseWeightUnit(string ac6WeightUnitString, string aircraftName, IASLog log)
		{
			string c = string.IsNullOrEmpty(ac6WeightUnitString) ? "" : ac6WeightUnitString.Trim().ToUpperInvariant();
			if (c == "K")
			{
				return new Kilogram();
			}
			if (c == "L")
			{
				return new Pound();
			}
			// Any other value, including null or empty, is logged at Info level with the aircraft
			// name and falls back to Pound, so log must be non-null here.
			log.Info("Invalid unit type found in AC6 file. Defaulting to pounds for aircraft: " + aircraftName);
			return new Pound();
		}
	}
}
