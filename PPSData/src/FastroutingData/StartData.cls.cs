/*
 * Holds the state of a routing session in static members: airports, NAV and border data sets,
 * display flags, flight data and tuning values. Because every member is static, there is one state
 * per process and each write is seen by every later reader. Setting ADEP or DEST recomputes
 * GCRouteDistance once both airports have positions. NAVDataSet and BorderDataSet throw on read
 * until assigned, so a session must set them before other code reads them. SetADEPDESTALTStrings
 * checks that coordinate text parses as numbers in the current culture.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using static SelnoTix.Legacy.clsSQLConnection;

namespace PPSData.FastroutingData
{
    public class StartData
    {

		private static SelnoTix.Legacy.NavItems.clsAPT pADEP;

		private static SelnoTix.Legacy.NavItems.clsAPT pDEST;

		private static SelnoTix.Legacy.NavItems.clsAPT pALT1;

		private static SelnoTix.Legacy.NavItems.clsAPT pALT2;

		private static INAVDataSet pNAVDataSet;

		private static IBorderDataSet pBorderDataSet;

		public static SelnoTix.Legacy.NavItems.clsAPT ADEP
		{
			get
			{
				return pADEP;
			}
			set
			{
				pADEP = value;
				// Recomputes only when both airports and both positions exist; assigning null or a
				// position-less airport leaves the previous distance in place.
				if (pADEP is object && pADEP.Position != null && pDEST is object && pDEST.Position != null)
				{
					GCRouteDistance = pADEP.Position.GCDistanceTo(pDEST.Position);
				}
			}
		}

		/// <summary>
		/// Public setter, so it can also be overwritten directly, and a later ADEP/DEST assignment
		/// replaces that value.
		/// </summary>
		public static double GCRouteDistance { get; set; }

		public static SelnoTix.Legacy.NavItems.clsAPT DEST
		{
			get
			{
				return pDEST;
			}
			set
			{
				pDEST = value;
				// Mirrors the ADEP setter, so the distance is computed no matter which airport is
				// assigned second.
				if (pDEST is object && pDEST.Position != null && pADEP is object && pADEP.Position != null)
				{
					GCRouteDistance = pADEP.Position.GCDistanceTo(pDEST.Position);
				}
			}
		}

		public static SelnoTix.Legacy.NavItems.clsAPT ALT1
		{
			get
			{
				return pALT1;
			}
			set
			{
				pALT1 = value;
				if (pALT1 is object)
				{
					{ var withBlock = pALT1.Position; }
				}
			}
		}

		public static SelnoTix.Legacy.NavItems.clsAPT ALT2
		{
			get
			{
				return pALT2;
			}
			set
			{
				pALT2 = value;
				if (pALT2 is object)
				{
					{ var withBlock1 = pALT2.Position; }
				}
			}
		}

		public static INAVDataSet NAVDataSet
		{
			get
			{
				// Failing loudly here stops later lookups from running against no data set.
				if (pNAVDataSet == null)
				{
					throw new System.Exception("The NAVDataSet property is not set for this FastRouting session - the property is necessary in order to detect the correct NAV database");
				}
				return pNAVDataSet;
			}
			set
			{
				pNAVDataSet = value;
			}

		}

		public static IBorderDataSet BorderDataSet
		{
			get
			{
				if (pBorderDataSet == null)
				{
					// Same rule as NAVDataSet: the border data set must be assigned before first
					// use.
					throw new System.Exception("The BorderCycle property is not set for this FastRouting session - the property is necessary in order to detect the correct Border database");
				}
				return pBorderDataSet;
			}
			set
			{
				pBorderDataSet = value;
			}

		}

		public static bool UseHomepath { get; set; } = false;
		public static string OutputDir { get; set; }

		// Attributes
		public static bool CreateInitDep { get; set; } = true;
		public static bool IsPDPFlight { get; set; }
		public static string PDPPointName { get; set; }
		public static double PDPPointLat { get; set; }
		public static double PDPPointLon { get; set; }
		public static bool LoadTacanRoutes { get; set; } = false;
		public static ASInterfaces.UserInterfaces.IUser CurrentUser { get; set; }
		public static string ATCRoute { get; set; }
		public static bool ShowAirwayLabels { get; set; } = true;
		public static bool ShowWaypointInfo { get; set; } = true;
		public static System.Data.DataSet RouteDataSet { get; set; }


		// Flightdata
		public static string StrAdep { get; set; }
		public static string StrDest { get; set; }
		public static string StrAlt1 { get; set; }
		public static string StrAlt2 { get; set; }
		public static SelnoTix.Legacy.Navigation.clsPosition OrigBLPos { get; set; }
		public static SelnoTix.Legacy.Navigation.clsPosition OrigTRPos { get; set; }
		public static string AvoidFIR { get; set; }
		public static bool LoadFIR { get; set; }
		public static bool DrawFIR { get; set; }
		/// <summary>
		/// With no explicit default this starts at 0, which is not a named CalcMethod member,
		/// because the enum starts at 1.
		/// </summary>
		public static CalcMethod DistCalcMethod { get; set; }
		public static int GCRouteDistanceBuffer { get; set; }
		public static bool CDR2Closed { get; set; }
		public static bool DrawWeekendRoutes { get; set; }
		public static bool AutorouteUseLowerAwysNearDest { get; set; }
		public static bool NewStoredRoutes { get; set; }
		public static int FlightLevel { get; set; }
		public static int ATCFlightLevel { get; set; }
		public static int OrigFlightLevel { get; set; }
		public static string FlightRules { get; set; }
		public static bool PriceCalcMode { get; set; }
		/// <summary>
		/// These defaults apply until a caller overrides them; being static, an override affects
		/// all later routing in the process.
		/// </summary>
		public static int AutorouteMaxRouteDistFactor { get; set; } = 30;
		public static int AutorouteMaxCourseDiff { get; set; } = 70;
		public static int AutorouteStarArrDist { get; set; } = 25;
		public static int AutorouteArrDist { get; set; } = 100;

		public static double DepDestAirwayDist { get; set; }
		public static bool DepDestAirwaySingleCircle { get; set; }
		public static string AirwayId = "";
		public static int AirwayMainId = -1;

		public static SelnoTix.Legacy.Navigation.clsPosition ADEPAirwayRefPosition { get; set; }
		public static SelnoTix.Legacy.Navigation.clsPosition DESTAirwayRefPosition { get; set; }
		public static SelnoTix.Legacy.Navigation.clsPosition DepDestAirwayRefPosition { get; set; }

		/// <summary>
		/// Defaults for the dep/dest airway search; like the others, they are process-wide once
		/// changed.
		/// </summary>
		public static int MinDepDestAirwayDist { get; set; } = 60;
		public static int MaxDepDestAirwayDist { get; set; } = 200;
		public static int DepDestAirwayFactor { get; set; } = 20;

		// Atomcalendar
		public static DateTime STDDate { get; set; }
		public static string STD { get; set; } = "";
		public static int Speed { get; set; }

		// NAT
		public static DateTime NATStartTimeWestBound { get; set; }
		public static DateTime NATEndTimeWestBound { get; set; }
		public static DateTime NATStartTimeEastBound { get; set; }
		public static DateTime NATEndTimeEastBound { get; set; }
		public static bool LoadNAT { get; set; } = false;
		public static bool ShowNATTracks { get; set; } = false;
		public static bool LoadOppositeNAT { get; set; } = false;

		public static bool LoadAUSOTS { get; set; } = true;

		public static bool LoadOppositeAUSOTS { get; set; } = false;

		public static bool LoadPACOTS { get; set; } = true;

		public static bool LoadOppositePACOTS { get; set; } = false;

		// Firefighting
		public static System.Guid UniqueFlightId { get; set; }

		// Acft
		public static string ACFTType { get; set; } = "";
		public static string ACFTId { get; set; } = "";
		public static string ACFT { get; set; }
		public static string ETOPSAirportList { get; set; }
		/// <summary>
		/// UDWPData.GetUDWP treats a waypoint as a match only when its great-circle distance to the
		/// reference is strictly below this value.
		/// </summary>
		public static int FindNavPrecision { get; set; } = 10;
		/// <summary>
		/// Starts as an empty list, so readers can enumerate it without a null check unless someone
		/// assigns null.
		/// </summary>
		public static List<EtopsCertification> EtopsCertifications { get; set; } = new List<EtopsCertification>();
		public static int ShowAllAirportsMinRwyLength { get; set; } = 0;
		public static int ErrorCount { get; set; }

		// Debug
		public static bool Debug { get; set; } = false;

		// Autorouting
		public static clsRouteObjects RouteObjects { get; set; } = new clsRouteObjects();

		public static FastroutingMode StartUpMode { get; set; }


		#region Subroutines

		/// <summary>
		/// The parsed numbers are not stored anywhere; the only effect is that unparseable text
		/// throws, wrapped at the end. Empty or null strings are skipped.
		/// </summary>
		public static void SetADEPDESTALTStrings(INAVDataSet NAVCycle, string ADEPLat, string ADEPLon, string DESTLat, string DESTLon, string ALT1Lat, string ALT1Lon, string ALT2Lat, string ALT2Lon)
        {

			try
			{
				if (!string.IsNullOrEmpty(ADEPLat))
				{
					// Replaces every "." with the current culture's decimal separator before
					// parsing, so "12.5" under a culture that uses "," becomes "12,5" and parses
					// as 12.5.
					Convert.ToDouble(Strings.Replace(ADEPLat, ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
				}
				if (!string.IsNullOrEmpty(ADEPLon))
				{
					Convert.ToDouble(Strings.Replace(ADEPLon, ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
				}
				if (!string.IsNullOrEmpty(DESTLat))
				{
					Convert.ToDouble(Strings.Replace(DESTLat, ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
				}
				if (!string.IsNullOrEmpty(DESTLon))
				{
					Convert.ToDouble(Strings.Replace(DESTLon, ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
				}
				if (!string.IsNullOrEmpty(ALT1Lat))
				{
					Convert.ToDouble(Strings.Replace(ALT1Lat, ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
				}
				if (!string.IsNullOrEmpty(ALT1Lon))
				{
					Convert.ToDouble(Strings.Replace(ALT1Lon, ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
				}
				if (!string.IsNullOrEmpty(ALT2Lat))
				{
					Convert.ToDouble(Strings.Replace(ALT2Lat, ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
				}
				if (!string.IsNullOrEmpty(ALT2Lon))
				{
					Convert.ToDouble(Strings.Replace(ALT2Lon, ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
				}
			}
			catch (Exception ex)
			{
				// The first coordinate that fails to parse aborts the rest, and the error is
				// wrapped with a fixed message.
				throw new Exception("PPSData - clsStartData", ex);
			}

		}
		#endregion
	}
}
