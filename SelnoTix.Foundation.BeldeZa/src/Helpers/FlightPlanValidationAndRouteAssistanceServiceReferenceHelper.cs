/*
 * Turns a planner's flight data (user, aircraft, flight rules, airports, speed, level, route and
 * times) into the EDTOFlightLog request object of the flight plan validation service reference.
 * CreateEDTOFlightLog is the entry point. It builds the speed and level route prefix, the
 * airports, callsign, ATC data, aircraft type and equipment, the user account and a flight time,
 * calling the private mappers in turn. Several mappers read single-letter or two-character codes
 * from the aircraft's ATC info strings and set one boolean for each code found. Item 18 other-info
 * text is split into key/text fields and put into Item18FieldNames order, with the remarks merged
 * into one trailing RMK field. Flight time comes from a given duration, or from distance over
 * speed plus a fixed allowance and any stay times.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;

using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASGeometry.Coordinates;
using ASInterfaces;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Helpers
{
	/// <summary>
	/// Holds no fields, so each call works only on its arguments and nothing is shared between
	/// calls.
	/// </summary>
	public class FlightPlanValidationAndRouteAssistanceServiceReferenceHelper
	{
		/// <summary>
		/// Builds the specification first and the flight time last. departureAirport,
		/// destinationAirport, aircraft, aircraft.ATCInfo, flightRules and user are dereferenced
		/// without checks, so none of them may be null.
		/// </summary>
		public EDTOFlightLog CreateEDTOFlightLog(IUser user, IEAircraft aircraft, IEFlightRules flightRules,
			IEATCTypeOfFlight typeOfFlight, int cruiseSpeed, IAirport departureAirport, IAirport destinationAirport,
			DateTime departureTime, int flightLevel, string atcRoute, int distanceInNauticalMiles, double flighTimeInMinutes)
		{
			EDTOFlightSpecification flightSpecification = new EDTOFlightSpecification();
			// Must be assigned before SetSpeedFlightlevel runs, because that method reads
			// Flightlevel from the specification to build the level part of the route.
			flightSpecification.Flightlevel = flightLevel;
			SetSpeedFlightlevel(flightSpecification, cruiseSpeed, flightRules);

			// SetSpeedFlightlevel always leaves a FlightRoute, so the caller's route is appended
			// after one space. Speed 450, level 350 and route "DCT ABC" give "N0450F350 DCT ABC".
			// A blank atcRoute leaves only the prefix.
			if (string.IsNullOrWhiteSpace(atcRoute) == false && flightSpecification.FlightRoute != null)
			{
				flightSpecification.FlightRoute.ATCRoute = string.Concat(flightSpecification.FlightRoute.ATCRoute, " ", atcRoute);
			}

			flightSpecification.DepartureAirport = new EDTOAirport { ICAOCode = departureAirport.Identifier };
			flightSpecification.DestinationAirport = new EDTOAirport { ICAOCode = destinationAirport.Identifier };

			flightSpecification.ATCCallsign = aircraft.ATCInfo.Ident;
			EDTOATCFlightRules edtoFlightRules = GetEDTOFlightRules(flightRules);
			// The aircraft's other info becomes Item 18 key/text fields, reordered only when they
			// are out of order.
			EDTOATCOtherItemFieldList edtoAircraftOtherInfo = GetEDTOAircraftOtherInfo(aircraft);
			EDTOATCFlightType edtoTypeOfFlight = GetEDTOTypeOfFlight(typeOfFlight);
			// The request always describes a single aircraft.
			flightSpecification.ATCData = new EDTOFlightATCData
				{NumberOfAircrafts = 1, FlightRules = edtoFlightRules, ATCOtherItemFieldList = edtoAircraftOtherInfo, ATCFlightType = edtoTypeOfFlight};

			// Both "V" and "Z" count as VFR here, although GetEDTOFlightRules maps "Z" to
			// VFR_THEN_IFR; "Y" counts as not VFR.
			flightSpecification.IsVFRFlight = flightRules.ShortName == "V" || flightRules.ShortName == "Z";
			flightSpecification.Aircraft = new EDTOAircraft();
			flightSpecification.Aircraft.AircraftTypeSpecification = GetAircraftTOA(aircraft);
			flightSpecification.Aircraft.AircraftTailNumber = aircraft.TailNumber;
			flightSpecification.Aircraft.AircraftATCInfo = GetAircraftATCInfo(aircraft);
			// The same cruise speed that went into the N-prefixed route string, stated here as a
			// value in knots.
			flightSpecification.Aircraft.TrueAirSpeed = new EDTOSpeed {Unit = SpeedUnit.Knots, Value = cruiseSpeed};
			flightSpecification.DepartureTime = departureTime;
			flightSpecification.User = new EDTOUser {Account = new EDTOAccount {AccountICAO = user.CurrentAccount.ICAO_ID, AccountName = user.CurrentAccount.Name}, UserName = user.UserName.UserName};
			EDTOFlightLog flightLog = new EDTOFlightLog();
			flightLog.FlightSpecification = flightSpecification;
			EDTOTime flightTime;

			// A positive given duration is used unchanged, with no fixed or stay allowance added.
			// Otherwise an EET is estimated.
			if (flighTimeInMinutes > 0)
			{
				flightTime = GetFlightTime(flighTimeInMinutes);
			}
			else
			{
				//EET
				if (distanceInNauticalMiles <= 0)
				{
					// Without a positive distance, the distance is computed from the airports'
					// positions instead.
					flightTime = GetEET(departureAirport, destinationAirport, cruiseSpeed);
				}
				else
				{
					flightTime = GetEET(distanceInNauticalMiles, cruiseSpeed);
				}
				
				// atcRoute may be null on this path, so it is checked before Contains is called
				// on it.
				if (atcRoute != null && atcRoute.Contains("STAY"))
				{
					// Stay time is only added to an estimated EET, never to a given duration.
					EDTOTime stayTime = GetTotalStayTime(atcRoute);
					flightTime = AddStayTime(flightTime, stayTime);
				}
			}
			
			flightLog.FlightTimes = new EDTOFlightTimes {ActualTime = flightTime};

			return flightLog;
		}

		/// <summary>
		/// Normalises both times to whole minutes and returns their sum in minutes; a null time
		/// counts as 0. For example, 45 minutes plus 90 gives 135.
		/// </summary>
		private EDTOTime AddStayTime(EDTOTime actualTime, EDTOTime stayTime)
		{
			int totalMinsActualTime = GetTotalMinutes(actualTime);
			int totalMinStayTime = GetTotalMinutes(stayTime);

			return GetFlightTime(totalMinsActualTime + totalMinStayTime);
		}

		/// <summary>
		/// Converts to whole minutes using Math.Round's default midpoint rule, which rounds to
		/// even. 1.5 hours gives 90; 150 seconds gives 2.5, which rounds to 2. Null or an unknown
		/// unit gives 0.
		/// </summary>
		private int GetTotalMinutes(EDTOTime timeValue)
		{
			if (timeValue == null)
			{
				return 0;
			}

			switch (timeValue.Unit)
			{
				case TimeUnit.Minutes:
					return Convert.ToInt32(Math.Round(timeValue.Value, 0));

				case TimeUnit.Hours:
					return Convert.ToInt32(Math.Round(timeValue.Value * 60, 0));

				case TimeUnit.Seconds:
					return Convert.ToInt32(Math.Round(timeValue.Value / 60, 0));

				default:
					return 0;
			}
		}
		/// <summary>
		/// Sums every entry of the form STAY, one digit, a slash and four digits. For "STAY1/0130"
		/// the four digits split into "01" and "30" and add 1 * 60 + 30 = 90, and two such entries
		/// add 180. The sum is returned as an EDTOTime in minutes. An empty route returns a new
		/// EDTOTime with nothing set.
		/// </summary>
		private EDTOTime GetTotalStayTime(string atcRoute)
		{
			EDTOTime totalStayTime = new EDTOTime();
			
			if (string.IsNullOrEmpty(atcRoute))
			{
				return totalStayTime;
			}
			
			int tmp = 0;
			string stayString = "";
			
			try
			{
				foreach (Match match in Regex.Matches(atcRoute, "STAY\\d\\/\\d{4}"))
				{
					stayString = match.Value.Substring(match.Value.IndexOf("/", StringComparison.Ordinal) + 1);
				
					string stayTimeMinutes = stayString.Substring(0,2);
					string stayTimeSeconds = stayString.Substring(2);
					tmp += (Convert.ToInt32(stayTimeMinutes) * 60) + Convert.ToInt32(stayTimeSeconds);
				}
			}
			catch (Exception e)
			{
				// Any exception is logged, and the total gathered so far is still returned.
				ASLogManager.Instance.GetLogger(GetType()).CriticalError("Error occurred while getting total stay time from ATC route", e);
			}
			
			return GetFlightTime(tmp);
		}

		/// <summary>
		/// Builds the speed and level prefix and replaces FlightRoute with it, so any earlier route
		/// on the specification is lost. Flightlevel must be set before the call.
		/// </summary>
		public void SetSpeedFlightlevel(EDTOFlightSpecification flightSpecification, int cruiseSpeed, IEFlightRules flightRules)
		{
			// Left-pads the speed to four digits by keeping the last four characters: 450 gives
			// "0450" and 85 gives "0085". A speed over 9999 keeps only its last four digits, so
			// 12345 gives "2345".
			string buildSpeedFlightlevel = "0000" + cruiseSpeed;
			buildSpeedFlightlevel = buildSpeedFlightlevel.Substring(buildSpeedFlightlevel.Length - 4, 4);
			buildSpeedFlightlevel = "N" + buildSpeedFlightlevel;

			// For "V" and "Z", the text VFR takes the place of a level.
			if (flightRules.ShortName == "V" || flightRules.ShortName == "Z")
			{
				// VFR Flight.
				buildSpeedFlightlevel += "VFR";
			}
			else
			{
				// IFR Flight.
				if (flightSpecification.Flightlevel < 100)
				{
					// Levels below 100 get one leading zero: 50 gives "F050", but 5 gives "F05".
					buildSpeedFlightlevel = buildSpeedFlightlevel + "F0" + flightSpecification.Flightlevel;
				}
				else if (flightSpecification.Flightlevel >= 1000)
				{
					// Any level of 1000 or more is capped at "F999".
					buildSpeedFlightlevel += "F999";
				}
				else
				{
					buildSpeedFlightlevel = buildSpeedFlightlevel + "F" + flightSpecification.Flightlevel;
				}
			}

			flightSpecification.FlightRoute = new EDTORoute {ATCRoute = buildSpeedFlightlevel};
		}

		/// <summary>
		/// Only "V", "Z" and "Y" are mapped explicitly; any other short name, including null, falls
		/// through to IFR.
		/// </summary>
		private EDTOATCFlightRules GetEDTOFlightRules(IEFlightRules flightRules)
		{
			switch (flightRules.ShortName)
			{
				case "V":
					return EDTOATCFlightRules.VFR;

				case "Z":
					return EDTOATCFlightRules.VFR_THEN_IFR;

				case "Y":
					return EDTOATCFlightRules.IFR_THEN_VFR;

				default:
					return EDTOATCFlightRules.IFR;
			}
		}

		/// <summary>
		/// Joins each OtherInfo entry's text with single spaces, splits the result into fields and
		/// reorders them only when CheckItem18FieldOrder rejects the order. Ordered input therefore
		/// keeps Text without its key, while reordered output carries "KEY/" in front of each Text.
		/// </summary>
		private EDTOATCOtherItemFieldList GetEDTOAircraftOtherInfo(IEAircraft Aircraft)
		{
			EDTOATCOtherItemFieldList edtoFieldList = new EDTOATCOtherItemFieldList();
			StringBuilder otherInfo = new StringBuilder();
			List<EDTOATCOtherItemField> fieldList = new List<EDTOATCOtherItemField>();

			foreach (IEATCOtherInfo info in Aircraft.ATCInfo.OtherInfo)
			{
				if (otherInfo.Length == 0)
				{
					otherInfo.Append(info.Information);
				}
				else
				{
					otherInfo.AppendFormat(" {0}", info.Information);
				}
			}

			fieldList = GetATCOtherInfoFieldList(otherInfo.ToString());
			edtoFieldList.ATCOtherItemFields = fieldList.ToArray();

			if (!CheckItem18FieldOrder(edtoFieldList))
			{
				edtoFieldList = ReorderItem18Fields(edtoFieldList);
			}

			return edtoFieldList;
		}

		/// <summary>
		/// Any value not listed maps to General.
		/// </summary>
		private EDTOATCFlightType GetEDTOTypeOfFlight(IEATCTypeOfFlight typeOfFlight)
		{
			switch (typeOfFlight.Type)
			{
				case IEATCTypeOfFlightEnum.Military:
					return EDTOATCFlightType.Military;

				case IEATCTypeOfFlightEnum.NonScheduled:
					return EDTOATCFlightType.NonScheduled;

				case IEATCTypeOfFlightEnum.Scheduled:
					return EDTOATCFlightType.Scheduled;

				case IEATCTypeOfFlightEnum.Other:
					return EDTOATCFlightType.Other;

				default:
					return EDTOATCFlightType.General;
			}
		}

		/// <summary>
		/// GetATCOtherInfoFieldList
		/// split ATC Other Info string into List of EDTOATCOtherItemField
		/// </summary>
		private List<EDTOATCOtherItemField> GetATCOtherInfoFieldList(string ATCOtherInfo)
		{
			// Each key is three or four word characters followed by a slash, either at the very
			// start or after whitespace, and a field's text runs up to the next key. "PBN/A1B2
			// NAV/GBAS RMK/HELLO WORLD" yields PBN "A1B2", NAV "GBAS" and RMK "HELLO WORLD". Text
			// before the first key is dropped, and a string with no key yields an empty list.
			List<EDTOATCOtherItemField> fieldList = new List<EDTOATCOtherItemField>();
			MatchCollection matchCollection = Regex.Matches(ATCOtherInfo, @"(^\w{3,4}\/|\s\w{3,4}\/)", RegexOptions.IgnoreCase);
			string mValue;
			int sLength;
			string sFieldValue;
			EDTOATCOtherItemField atcOtherField;

			if (matchCollection.Count > 0)
			{
				for (int i = 0; i <= matchCollection.Count - 1; i++)
				{
					// A match can include its leading whitespace, so the slash is removed and the
					// rest trimmed to get the bare key.
					mValue = matchCollection[i].Value.Replace("/", "").Trim();

					// The last field runs to the end of the string. Earlier fields stop where the
					// next match starts, and that match's leading whitespace is trimmed off.
					if (i == matchCollection.Count - 1)
					{
						sFieldValue = ATCOtherInfo.Substring(matchCollection[i].Index).Trim();
					}
					else
					{
						sLength = matchCollection[(i + 1)].Index - matchCollection[i].Index;
						sFieldValue = ATCOtherInfo.Substring(matchCollection[i].Index, sLength).Trim();
					}

					// Removes every occurrence of "KEY/" from the field text, not only the leading
					// one.
					sFieldValue = sFieldValue.Replace(mValue + "/", "").Trim();
					atcOtherField = new EDTOATCOtherItemField {Key = mValue, Text = sFieldValue};
					fieldList.Add(atcOtherField);
				}
			}

			return fieldList;
		}

		/// <summary>
		/// Returns null for a null aircraft; otherwise aircraft.Type must be set.
		/// </summary>
		private EDTOAircraftTypeSpecification GetAircraftTOA(IEAircraft Aircraft)
		{
			EDTOAircraftTypeSpecification edtoTypeOfAircraft = null;

			if (Aircraft != null)
			{
				edtoTypeOfAircraft = new EDTOAircraftTypeSpecification
					{AircraftType = new EDTOAircraftType {AircraftICAOId = Aircraft.Type.ICAOId, AircraftTypeName = Aircraft.Type.Model, WakeTurbulenceCategory = GetAircraftWTC(Aircraft)}};
			}

			return edtoTypeOfAircraft;
		}

		private EDTOAircraftATCInfo GetAircraftATCInfo(IEAircraft aircraft)
		{
			EDTOAircraftATCInfo edtoATCInfo = new EDTOAircraftATCInfo
				{AircraftColorAndMarkings = aircraft.ATCInfo.ColorAndMarkings};

			// Dinghy capacity and count become 0 when the text isn't a whole number, since
			// TryParse leaves 0 on failure.
			int iDinghiesCapacity;
			int.TryParse(aircraft.ATCInfo.Capacity, out iDinghiesCapacity);
			edtoATCInfo.DinghiesCapacity = iDinghiesCapacity;

			edtoATCInfo.DinghiesColor = aircraft.ATCInfo.DinghyColor;
			// Only an exact "Y" marks the dinghies as covered.
			edtoATCInfo.DinghiesCovered = aircraft.ATCInfo.Cover == "Y";

			int inumDinghies;
			int.TryParse(aircraft.ATCInfo.NumberOfDinggues, out inumDinghies);

			edtoATCInfo.NumberOfDinghies = inumDinghies;
			// The surveillance and PBN assignments below write into the object this call returns,
			// so this call must come first.
			edtoATCInfo.AircraftEquipment = GetAircraftEquipment(aircraft);            
			edtoATCInfo.AircraftLifeJacketEquipment = GetJackets(aircraft);
			edtoATCInfo.AircraftFrequencyAvailability = GetFrequency(aircraft);
			edtoATCInfo.AircraftEquipment.SurveillanceEquipment = GetSurveillanceEquipment(aircraft);
			edtoATCInfo.AircraftSurvivalEquipment = GetSurvivalEquipment(aircraft);
			edtoATCInfo.AircraftEquipment.PerformanceBasedNavigation = GetPBNLevels(aircraft);

			return edtoATCInfo;
		}

		/// <summary>
		/// Wraps a number of minutes without rounding.
		/// </summary>
		private EDTOTime GetFlightTime(double TimeInMinutes)
		{
			return new EDTOTime {Value = TimeInMinutes, Unit = TimeUnit.Minutes};
		}

		/// <summary>
		/// Returns a new EDTOTime with nothing set when either airport or its position is missing.
		/// Otherwise it estimates from the rounded distance between the airports.
		/// </summary>
		private EDTOTime GetEET(IAirport DepartureAirport, IAirport DestinationAirport, int Speed)
		{
			EDTOTime EET = new EDTOTime();

			if ((DepartureAirport == null) || (DepartureAirport.Position == null) || (DestinationAirport == null) || (DestinationAirport.Position == null))
			{
				return EET;
			}

			int Distance = GetDistanceInNM(DepartureAirport, DestinationAirport);

			return GetEET(Distance, Speed);
		}

		// ReSharper disable once InconsistentNaming
		public EDTOTime GetEET(int DistanceInNM, int Speed)
		{
			// Minutes are distance divided by speed, times 60, rounded to a whole minute (ties to
			// even), plus 5. For example, 300 NM at 450 knots gives 40 + 5 = 45. A Speed of 0
			// makes the quotient infinite or NaN, and Convert.ToInt32 then throws
			// OverflowException.
			EDTOTime EET = new EDTOTime();
			
			int iTimeInMinutes = Convert.ToInt32(Math.Round((DistanceInNM/(double) Speed*60)));  
			
			// add 5 mins to EET as tower and approach might reqire extra time.
			iTimeInMinutes += 5;
			return GetFlightTime(iTimeInMinutes);
		}

		/// <summary>
		/// Medium is used for a null aircraft and for any code other than "L", "H" or "S",
		/// including "M" and null.
		/// </summary>
		private EDTOAircraftWakeTurbulenceCategory GetAircraftWTC(IEAircraft Aircraft)
		{
			EDTOAircraftWakeTurbulenceCategory WTCategory = EDTOAircraftWakeTurbulenceCategory.Medium;

			if (Aircraft != null)
			{
				switch (Aircraft.ATCInfo.WakeTurbulenceCategory)
				{
					case "L":
						WTCategory = EDTOAircraftWakeTurbulenceCategory.Light;
						break;
					case "H":
						WTCategory = EDTOAircraftWakeTurbulenceCategory.Heavy;
						break;
					case "S":
						WTCategory = EDTOAircraftWakeTurbulenceCategory.Super;
						break;
				}
			}

			return WTCategory;
		}


		/// <summary>
		/// Falls back to "SDGHIRWY" only for a null aircraft; a non-null aircraft with null
		/// Equipment passes null through. An exception here yields null rather than an empty
		/// object.
		/// </summary>
		private EDTOAircraftEquipment GetAircraftEquipment(IEAircraft aircraft)
		{
			string s = "SDGHIRWY";
			try
			{
				if (aircraft != null)
				{
					s = aircraft.ATCInfo.Equipment;
				}
				return GetAircraftEquipment(s);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Each single letter sets one radio or navigation flag, while two-character codes such as
		/// "E1", "J1" and "M1" are found anywhere in the string. Null or empty input returns an
		/// object with RadioAndNavEquipment unset. The ACARS, CPDLC and RTF sub-objects exist
		/// whenever the string is non-empty, and an exception returns whatever was set so far.
		/// </summary>
		internal EDTOAircraftEquipment GetAircraftEquipment(string equipmentString)
		{
			EDTOAircraftEquipment edtoAircraftEquipment = new EDTOAircraftEquipment();

			try
			{
				if (string.IsNullOrEmpty(equipmentString) == false)
				{
					edtoAircraftEquipment.RadioAndNavEquipment = new EDTORadioAndNavigationEquipment();

					foreach (char c in equipmentString.ToCharArray())
					{
						if (c.ToString() == "S")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.StandardEquipment = true;
						}
						if (c.ToString() == "A")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.GBASLandingSystem = true;
						}
						if (c.ToString() == "B")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.LPV = true;
						}
						if (c.ToString() == "C")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.LORAN = true;
						}
						if (c.ToString() == "D")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.DME = true;
						}
						if (c.ToString() == "F")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.ADF = true;
						}
						if (c.ToString() == "G")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.GNSS = true;
						}
						if (c.ToString() == "H")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.HFRTF = true;
						}
						if (c.ToString() == "I")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.INS = true;
						}
						if (c.ToString() == "K")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.MLS = true;
						}
						if (c.ToString() == "L")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.ILS = true;
						}
						if (c.ToString() == "O")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.VOR = true;
						}
						if (c.ToString() == "R")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.PBN = true;
						}
						if (c.ToString() == "T")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.TACAN = true;
						}
						if (c.ToString() == "U")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.UHF = true;
						}
						// "S" sets VHF as well as StandardEquipment, so "S" on its own gives both
						// flags.
						if (c.ToString() == "V" | c.ToString() == "S")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.VHF = true;
						}
						if (c.ToString() == "W")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.RVSM = true;
						}
						if (c.ToString() == "X")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.MNPS = true;
						}
						if (c.ToString() == "Y")
						{
							edtoAircraftEquipment.RadioAndNavEquipment.VHF833Spacing = true;
						}
					}
					edtoAircraftEquipment.RadioAndNavEquipment.ACARSEquipment = new EDTOACARSEquipment();
					if (equipmentString.IndexOf("E1") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.ACARSEquipment.FMCWPRACARS = true;
					}
					if (equipmentString.IndexOf("E2") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.ACARSEquipment.DFIS = true;
					}
					if (equipmentString.IndexOf("E3") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.ACARSEquipment.PDC = true;
					}
					edtoAircraftEquipment.RadioAndNavEquipment.CPDLCEquipment = new EDTOCPDLCEquipment();
					if (equipmentString.IndexOf("J1") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.ATNVDLMode2 = true;
					}
					if (equipmentString.IndexOf("J2") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1AHFDL = true;
					}
					if (equipmentString.IndexOf("J3") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1AVDLModeA = true;
					}
					if (equipmentString.IndexOf("J4") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1AVDLMode2 = true;
					}
					if (equipmentString.IndexOf("J5") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1ASATCOMINMARSAT = true;
					}
					if (equipmentString.IndexOf("J6") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1ASATCOMMTSAT = true;
					}
					if (equipmentString.IndexOf("J7") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1ASATCOMIRDIUM = true;
					}
					edtoAircraftEquipment.RadioAndNavEquipment.RTFEquipment = new EDTORTFEquipment();
					if (equipmentString.IndexOf("M1") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.RTFEquipment.RTFSATCOMINMARSAT = true;
					}
					if (equipmentString.IndexOf("M2") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.RTFEquipment.RTFSATCOMMTSAT = true;
					}
					if (equipmentString.IndexOf("M3") >= 0)
					{
						edtoAircraftEquipment.RadioAndNavEquipment.RTFEquipment.RTFSATCOMIRDIUM = true;
					}
				}
			}
			catch
			{
			}

			return edtoAircraftEquipment;
		}

		/// <summary>
		/// Each of the letters F, L, U and V found anywhere in the Jackets text sets its flag.
		/// Other letters are ignored, and Jackets must not be null.
		/// </summary>
		private EDTOAircraftLifeJacketEquipment GetJackets(IEAircraft aircraft)
		{
			EDTOAircraftLifeJacketEquipment LifeJackets = new EDTOAircraftLifeJacketEquipment();
			if (aircraft.ATCInfo.Jackets.IndexOf("F") >= 0)
			{
				LifeJackets.Fluorescent = true;
			}
			if (aircraft.ATCInfo.Jackets.IndexOf("L") >= 0)
			{
				LifeJackets.Lights = true;
			}
			if (aircraft.ATCInfo.Jackets.IndexOf("U") >= 0)
			{
				LifeJackets.UHF = true;
			}
			if (aircraft.ATCInfo.Jackets.IndexOf("V") >= 0)
			{
				LifeJackets.VHF = true;
			}
			return LifeJackets;
		}
		
		/// <summary>
		/// The letters E, U and V found anywhere in EmergencyRadio set ELT, UHF and VHF.
		/// </summary>
		private EDTOAircraftFrequencyAvaliability GetFrequency(IEAircraft aircraft)
		{
			EDTOAircraftFrequencyAvaliability FrequencyAvalibility = new EDTOAircraftFrequencyAvaliability();
			if (aircraft.ATCInfo.EmergencyRadio.IndexOf("E") >= 0)
			{
				FrequencyAvalibility.ELT = true;
			}
			if (aircraft.ATCInfo.EmergencyRadio.IndexOf("U") >= 0)
			{
				FrequencyAvalibility.UHF = true;
			}
			if (aircraft.ATCInfo.EmergencyRadio.IndexOf("V") >= 0)
			{
				FrequencyAvalibility.VHF = true;
			}
			return FrequencyAvalibility;
		}

		/// <summary>
		/// Falls back to "S" only for a null aircraft. An exception leaves a new, empty
		/// EDTOSSREquipment with no Mode S or ADS data.
		/// </summary>
		private EDTOSSREquipment GetSurveillanceEquipment(IEAircraft aircraft)
		{
			string s = "S";
			EDTOSSREquipment SSREquipment = new EDTOSSREquipment();
			try
			{
				if (aircraft != null)
				{
					s = aircraft.ATCInfo.SSR;
				}
				SSREquipment = GetSurveillanceEquipment(s);
			}
			catch
			{
			}
			return SSREquipment;
		}

		internal EDTOSSREquipment GetSurveillanceEquipment(string ssrString)
		{
			EDTOSSREquipment SSREquipment = new EDTOSSREquipment();

			// Empty or null input is treated as Mode S capable and nothing else.
			if (string.IsNullOrEmpty(ssrString))
			{
				SSREquipment.ModeS = new EDTOModeSCapabilities();
				SSREquipment.ModeS.ModeSCapable = true;
				return SSREquipment;
			}

			if (ssrString.IndexOf("A") >= 0)
			{
				SSREquipment.ModeA = true;
			}
			if (ssrString.IndexOf("C") >= 0)
			{
				SSREquipment.ModeAC = true;
			}
			// Each Mode S letter below builds a fresh ModeS object, so the last letter present in
			// the check order E, H, I, L, P, S, X decides the flags, not the order in the string.
			// For "LS" the S block runs last and leaves ModeSCapable, AircraftIdentification and
			// PressureAltitude, dropping the ADS-B and enhanced flags that L set.
			if (ssrString.IndexOf("E") >= 0)
			{
				SSREquipment.ModeS = new EDTOModeSCapabilities();
				SSREquipment.ModeS.ModeSCapable = true;
				SSREquipment.ModeS.AircraftIdentification = true;
				SSREquipment.ModeS.PressureAltitude = true;
				SSREquipment.ModeS.ExtendedSquitterADSB = true;
			}
			if (ssrString.IndexOf("H") >= 0)
			{
				SSREquipment.ModeS = new EDTOModeSCapabilities();
				SSREquipment.ModeS.ModeSCapable = true;
				SSREquipment.ModeS.AircraftIdentification = true;
				SSREquipment.ModeS.PressureAltitude = true;
				SSREquipment.ModeS.EnhancedSurveillance = true;
			}
			if (ssrString.IndexOf("I") >= 0)
			{
				SSREquipment.ModeS = new EDTOModeSCapabilities();
				SSREquipment.ModeS.ModeSCapable = true;
				SSREquipment.ModeS.AircraftIdentification = true;
				SSREquipment.ModeS.PressureAltitude = false;
				SSREquipment.ModeS.ExtendedSquitterADSB = false;
				SSREquipment.ModeS.EnhancedSurveillance = false;
			}
			if (ssrString.IndexOf("L") >= 0)
			{
				SSREquipment.ModeS = new EDTOModeSCapabilities();
				SSREquipment.ModeS.ModeSCapable = true;
				SSREquipment.ModeS.AircraftIdentification = true;
				SSREquipment.ModeS.PressureAltitude = true;
				SSREquipment.ModeS.ExtendedSquitterADSB = true;
				SSREquipment.ModeS.EnhancedSurveillance = true;
			}
			if (ssrString.IndexOf("P") >= 0)
			{
				SSREquipment.ModeS = new EDTOModeSCapabilities();
				SSREquipment.ModeS.ModeSCapable = true;
				SSREquipment.ModeS.AircraftIdentification = true;
				SSREquipment.ModeS.PressureAltitude = true;
			}
			if (ssrString.IndexOf("S") >= 0)
			{
				SSREquipment.ModeS = new EDTOModeSCapabilities();
				SSREquipment.ModeS.ModeSCapable = true;
				SSREquipment.ModeS.AircraftIdentification = true;
				SSREquipment.ModeS.PressureAltitude = true;
			}
			if (ssrString.IndexOf("X") >= 0)
			{
				SSREquipment.ModeS = new EDTOModeSCapabilities();
				SSREquipment.ModeS.ModeSCapable = true;
			}
			// ADS capabilities always exist for a non-empty string. The two-character codes are
			// matched as substrings anywhere, and none of their letters is among the single-letter
			// checks above, so they never trip those.
			SSREquipment.ADSCapabilities = new EDTOADSCapabilities();
			if (ssrString.IndexOf("B1") >= 0)
			{
				SSREquipment.ADSCapabilities.ADSB1090Out = true;
			}
			if (ssrString.IndexOf("B2") >= 0)
			{
				SSREquipment.ADSCapabilities.ADSB1090InOut = true;
			}
			if (ssrString.IndexOf("U1") >= 0)
			{
				SSREquipment.ADSCapabilities.ADSBUATOut = true;
			}
			if (ssrString.IndexOf("U2") >= 0)
			{
				SSREquipment.ADSCapabilities.ADSBUATInOut = true;
			}
			if (ssrString.IndexOf("V1") >= 0)
			{
				SSREquipment.ADSCapabilities.ADSVDLMode4Out = true;
			}
			if (ssrString.IndexOf("V2") >= 0)
			{
				SSREquipment.ADSCapabilities.ADSVDLMode4OutIn = true;
			}
			if (ssrString.IndexOf("D1") >= 0)
			{
				SSREquipment.ADSCapabilities.ADSCFANS1A = true;
			}
			if (ssrString.IndexOf("G1") >= 0)
			{
				SSREquipment.ADSCapabilities.ADSCATN = true;
			}
			return SSREquipment;
		}

		/// <summary>
		/// The letters D, M, P and O found anywhere in Survival set Desert, Maritime, Polar and
		/// Other.
		/// </summary>
		private EDTOAircraftSurvivalEquipment GetSurvivalEquipment(IEAircraft Aircraft)
		{
			EDTOAircraftSurvivalEquipment SurvivalEquipment = new EDTOAircraftSurvivalEquipment();
			if (Aircraft.ATCInfo.Survival.IndexOf("D") >= 0)
			{
				SurvivalEquipment.Desert = true;
			}
			if (Aircraft.ATCInfo.Survival.IndexOf("M") >= 0)
			{
				SurvivalEquipment.Maritime = true;
			}
			if (Aircraft.ATCInfo.Survival.IndexOf("P") >= 0)
			{
				SurvivalEquipment.Polar = true;
			}

			if (Aircraft.ATCInfo.Survival.IndexOf("O") >= 0)
			{
				SurvivalEquipment.Other = true;
			}
			return SurvivalEquipment;
		}

		/// <summary>
		/// Reads only the first "PBN/" entry of the joined other info, up to its first space, and
		/// decodes it two characters at a time. "PBN/A1B2C1 NAV/GBAS" gives "A1B2C1" and sets
		/// RNAV10, RNAV5All and RNAV2All. Unknown pairs are skipped and a trailing odd character is
		/// ignored.
		/// </summary>
		private EDTOPerformanceBasedNavigationCapabilities GetPBNLevels(IEAircraft Aircraft)
		{
			EDTOPerformanceBasedNavigationCapabilities PBNCapabilities = new EDTOPerformanceBasedNavigationCapabilities();
		    if (Aircraft.ATCInfo.OtherInfo == null)
		    {
		        return PBNCapabilities;
		    }
			StringBuilder otherInfoString = new StringBuilder();

			foreach (IEATCOtherInfo info in Aircraft.ATCInfo.OtherInfo)
			{
				if (otherInfoString.Length == 0)
				{
					otherInfoString.Append(info.Information);
				}
				else
				{
					otherInfoString.AppendFormat(" {0}", info.Information);
				}   
			}

			string atcPBNInfo = otherInfoString.ToString();

			if (string.IsNullOrEmpty(atcPBNInfo))
			{
				return PBNCapabilities;
			}

			if (atcPBNInfo.IndexOf("PBN/") < 0)
			{
				return PBNCapabilities;
			}

			string PbnElement = atcPBNInfo.Substring(atcPBNInfo.IndexOf("PBN/"));

			// The element starts with "PBN/", so a space is never at index 0 and any space found
			// cuts the element there.
			if (PbnElement.IndexOf(" ") > 0)
			{
				PbnElement = PbnElement.Substring(0, PbnElement.IndexOf(" "));
			}
			// Drops the four characters of "PBN/".
			PbnElement = PbnElement.Trim().Substring(4);

			while (PbnElement.Length >= 2)
			{
				switch (PbnElement.Substring(0, 2))
				{
					case "A1":
						PBNCapabilities.RNAV10 = true;
						break;
					case "B1":
						PBNCapabilities.RNAV5All = true;
						break;
					case "B2":
						PBNCapabilities.RNAV5GNSS = true;
						break;
					case "B3":
						PBNCapabilities.RNAV5DME = true;
						break;
					case "B4":
						PBNCapabilities.RNAV5VORDME = true;
						break;
					case "B5":
						PBNCapabilities.RNAV5INSOrIRS = true;
						break;
					case "B6":
						PBNCapabilities.RNAV5LoranC = true;
						break;
					case "C1":
						PBNCapabilities.RNAV2All = true;
						break;
					case "C2":
						PBNCapabilities.RNAV2GNSS = true;
						break;
					case "C3":
						PBNCapabilities.RNAV2DMEDME = true;
						break;
					case "C4":
						PBNCapabilities.RNAV2DMEDMEIRU = true;
						break;
					case "D1":
						PBNCapabilities.RNAV1All = true;
						break;
					case "D2":
						PBNCapabilities.RNAV1GNSS = true;
						break;
					case "D3":
						PBNCapabilities.RNAV1DMEDME = true;
						break;
					case "D4":
						PBNCapabilities.RNAV1DMEDMEIRU = true;
						break;
					case "L1":
						PBNCapabilities.RNP4 = true;
						break;
					case "O1":
						PBNCapabilities.RNP1All = true;
						break;
					case "O2":
						PBNCapabilities.RNP1GNSS = true;
						break;
					case "O3":
						PBNCapabilities.RNP1DME = true;
						break;
					case "O4":
						PBNCapabilities.RNP1DMEIRU = true;
						break;
					case "S1":
						PBNCapabilities.RNPApproach = true;
						break;
					case "S2":
						PBNCapabilities.RNPApproachBAROVNAV = true;
						break;
					case "T1":
						PBNCapabilities.RNPARApproachWithRF = true;
						break;
					case "T2":
						PBNCapabilities.RNPARApproachWithoutRF = true;
						break;
				}
				// Advances by two characters on each pass, so codes must be packed without
				// separators; a stray character shifts every later pair.
				PbnElement = PbnElement.Substring(2);
			}

			return PBNCapabilities;
		}


		/// <summary>
		/// Returns 0 when either airport or its position is missing. Otherwise it returns
		/// CalcDistanceTo's result, called with false, rounded to a whole number with ties to even.
		/// </summary>
		public int GetDistanceInNM(IAirport departureAirport, IAirport destinationAirport)
		{
			int distance = 0;

			if ((departureAirport == null) || (departureAirport.Position == null) || (destinationAirport == null) || (destinationAirport.Position == null))
			{
				return distance;
			}

			return Convert.ToInt32(Math.Round(((ICoordinate)departureAirport.Position).CalcDistanceTo((ICoordinate)destinationAirport.Position, false), 0));
		}

		/// <summary>
		/// Accepts the fields when their Item18FieldNames indices never decrease; equal indices are
		/// allowed and an empty array passes. Unknown keys get -1, so one that follows any known
		/// key counts as out of order, while unknown keys at the start do not.
		/// </summary>
		public bool CheckItem18FieldOrder(EDTOATCOtherItemFieldList fieldList)
		{
			bool correctOrder = true;
			int iLastIndex = -1;

			for (int i = 0; i <= fieldList.ATCOtherItemFields.Length - 1; i++)
			{
				string sKey = fieldList.ATCOtherItemFields[i].Key.Replace("/", "").Trim();
				int newIndex = GetItem18FieldIndex(sKey);

				if (newIndex >= iLastIndex)
				{
					iLastIndex = newIndex;
				}
				else
				{
					correctOrder = false;
					break;
				}
			}

			return correctOrder;
		}

		/// <summary>
		/// Matches case-insensitively against the names Enum.GetNames returns, which are sorted by
		/// the enum's underlying values. Returns that position, or -1 when no name matches.
		/// </summary>
		private int GetItem18FieldIndex(string fieldName)
		{
			int iFieldIndex = -1;

            string[] sFieldNames = Enum.GetNames(typeof(Item18FieldNames));

			for (int i = 0; i <= sFieldNames.Length - 1; i++)
			{
				if (sFieldNames[i].ToUpperInvariant() == fieldName.ToUpperInvariant())
				{
					iFieldIndex = i;
					break;
				}
			}

			return iFieldIndex;
		}

		/// <summary>
		/// Insertion-sorts the fields by GetItem18FieldIndex and gathers the remarks into one RMK
		/// field placed last. Each output Text carries its key, as in "NAV/GBAS". An empty input
		/// returns a list whose ATCOtherItemFields is left unset.
		/// </summary>
		public EDTOATCOtherItemFieldList ReorderItem18Fields(EDTOATCOtherItemFieldList fieldList)
		{
			EDTOATCOtherItemFieldList newFieldList = new EDTOATCOtherItemFieldList();
			List<EDTOATCOtherItemField> tmpFieldList = new List<EDTOATCOtherItemField>();
			string sRMK = "";

			if (fieldList.ATCOtherItemFields.Length == 0)
			{
				return newFieldList;
			}

			for (int i = 0; i <= fieldList.ATCOtherItemFields.Length - 1; i++)
			{
				string sKey = fieldList.ATCOtherItemFields[i].Key.Replace("/", "").Trim();
				string sText = sKey + "/" + fieldList.ATCOtherItemFields[i].Text;

				if (tmpFieldList.Count == 0)
				{
					// The first field is placed directly, even when it is a remark, so the RMK
					// merging below applies only from the second field on.
					tmpFieldList.Add(new EDTOATCOtherItemField {Key = sKey, Text = sText});
				}
				else
				{
					int j;

					// j stops at the first entry whose index is greater than or equal to the new
					// key's, so a new field goes before equal ones. Indices arriving as 5, 2, 5
					// end up as 2, then the second 5, then the first 5. Unknown keys (-1) go to
					// the front.
					for (j = 0; j <= tmpFieldList.Count - 1; j++)
					{
						EDTOATCOtherItemField item18Field = tmpFieldList[j];

						if (GetItem18FieldIndex(sKey) <= GetItem18FieldIndex(item18Field.Key))
						{
							break;
						}
					}

                    // A remark is recognised by its first three characters, which hold the key,
                    // compared in upper case.
                    if (sText.Substring(0, 3).ToUpperInvariant() == nameof(Item18FieldNames.RMK))
					{
						if (string.IsNullOrEmpty(sRMK))
						{
							sRMK = sText;
						}
						else
						{
							// Later remarks lose their "RMK/" prefix and are appended after a
							// space; a remark whose text is only "RMK/" adds nothing.
							if (sText.Length > 4)
							{
								sRMK += string.Format(" {0}", sText.Substring(4).Trim());
							}
						}
					}
					else
					{
						// j equals Count when no entry ranks at or above the new key, so the field
						// goes at the end.
						if (j <= tmpFieldList.Count - 1)
						{
							tmpFieldList.Insert(j, new EDTOATCOtherItemField {Key = sKey, Text = sText});
						}
						else
						{
							tmpFieldList.Add(new EDTOATCOtherItemField {Key = sKey, Text = sText});
						}
					}
				}
			}

			if (string.IsNullOrEmpty(sRMK) == false)
			{
                // The merged remark always goes last, whatever the RMK name's position in the
                // enum.
                tmpFieldList.Add(new EDTOATCOtherItemField { Key = nameof(Item18FieldNames.RMK), Text = sRMK });
			}

			newFieldList = new EDTOATCOtherItemFieldList { ATCOtherItemFields = tmpFieldList.ToArray() };

			return newFieldList;

		}
	}

}
