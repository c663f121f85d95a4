/*
 * Maps a one-letter holding code to an AircraftHoldingRules value. The code is trimmed and
 * upper-cased first, so " j " reads as Jet.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using SelnoTix.Utility.ASErrorHandling.Log;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.Aircraft
{
	public class MAircraftAC6HoldingTypeParser
	{
		public static AircraftHoldingRules ParseHoldingType(string ac6HoldingTypeString)
		{
			string c = string.IsNullOrEmpty(ac6HoldingTypeString) ? "" : ac6HoldingTypeString.Trim().ToUpperInvariant();
			switch (c)
			{
			case "J":
				return AircraftHoldingRules.Jet;
			case "V":
				return AircraftHoldingRules.Turboprop;
			case "Z":
				return AircraftHoldingRules.Turbine;
			case "F":
				return AircraftHoldingRules.Fighter;
			case "S":
				return AircraftHoldingRules.Seaplane;
			// Null, empty and any unlisted code, such as "X", fall back to Propeller silently,
			// without a log entry.
			default:
				return AircraftHoldingRules.Propeller;
			}
		}
	}
}
