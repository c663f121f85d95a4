/*
 * Exposes fast-routing options, plus one flight-plan test URL, as static string properties, each
 * backed by one named key in SelnoTixSettings. Every get reads the store and every set writes it
 * at once, with no caching, so a value changed elsewhere shows up on the next read. Values are
 * kept as raw strings, and callers parse them into flags or numbers. Two properties supply a
 * default when the stored value is empty, and two helper methods read and write a setting under a
 * key the caller names.
 */
using Microsoft.VisualBasic;
using System;

namespace SelnoTix.Legacy
{
	public class FastRoutingSettings
	{
		/// <summary>
		/// Each accessor pairs the property with a fixed key string. Changing that string makes the
		/// property read and write a different entry, and values saved under the old key are no
		/// longer reached.
		/// </summary>
		public static string CreateInitDep
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_CREATEINITDEP");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_CREATEINITDEP", value);
			}
		}

		public static string LoadTACANRoutes
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_LOADTACANROUTES");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_LOADTACANROUTES", value);
			}
		}

		public static string DrawFIR
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_DRAWFIR");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_DRAWFIR", value);
			}
		}

		public static string DrawGridMora
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_DRAWGRIDMORA");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_DRAWGRIDMORA", value);
			}
		}

		public static string DrawAWYLabels
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_DRAWAWYLABELS");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_DRAWAWYLABELS", value);
			}
		}

		public static string ShowWaypointInfo
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_SHOWWAYPINFO");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_SHOWWAYPINFO", value);
			}
		}

		/// <summary>
		/// These two properties use a mixed-case key spelling, unlike the upper-case keys around
		/// them, and the string is passed to SelnoTixSettings exactly as written.
		/// </summary>
		public static string WindowPosition
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FastRouting_WindowPos");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FastRouting_WindowPos", value);
			}
		}

		public static string WindowState
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FastRouting_WindowState");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FastRouting_WindowState", value);
			}
		}

		public static string ColorScheme
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_COLORSCHEME");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_COLORSCHEME", value);
			}
		}

		public static string DBSetting
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_DBSETTING");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_DBSETTING", value);
			}
		}

		/// <summary>
		/// The ARR and STAR ARR stop distances are separate keys and are read and written
		/// independently of each other.
		/// </summary>
		public static string ARRStopDistance
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_ARRSTOPDIST");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_ARRSTOPDIST", value);
			}
		}

		public static string STARARRStopDistance
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_STARARRSTOPDIST");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_STARARRSTOPDIST", value);
			}
		}

		public static string DrawEROPS60Min
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_EROPS60MIN");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_EROPS60MIN", value);
			}
		}

		public static string DrawEROPS120Min
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_EROPS120MIN");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_EROPS120MIN", value);
			}
		}

		/// <summary>
		/// Stored under an EUROCONTROL_ key rather than the FASTROUTING_ prefix that most
		/// properties here share.
		/// </summary>
		public static string EUROCONTROLTestFPLURL
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("EUROCONTROL_TestFPLUrl");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("EUROCONTROL_TestFPLUrl", value);
			}
		}

		public static string UseNATTracks
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_USENATTRACKS");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_USENATTRACKS", value);
			}
		}

		public static string DistCalcMethod
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_DISTCALCMETHOD");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_DISTCALCMETHOD", value);
			}
		}

		public static string MapAreaBuffer
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_MAPAREABUFFER");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_MAPAREABUFFER", value);
			}
		}

		public static string MaxDepDestAwyDist
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_MAXDEPDESTAWYDIST");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_MAXDEPDESTAWYDIST", value);
			}
		}

		public static string CDR2Closed
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_CDR2CLOSED");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_CDR2CLOSED", value);
			}
		}

		public static string UseLowerAwyNearDest
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_USELOWERAWYNEARDEST");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_USELOWERAWYNEARDEST", value);
			}
		}

		/// <summary>
		/// Numeric-sounding settings such as this factor are still handed back as text, and callers
		/// convert them.
		/// </summary>
		public static string MaxRouteDistFactor
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_MAXROUTEDISTFACTOR");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_MAXROUTEDISTFACTOR", value);
			}
		}

		public static string MaxCourseDiff
		{
			get
			{
				return SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_MAXCOURSEDIFF");
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_MAXCOURSEDIFF", value);
			}
		}

		/// <summary>
		/// An empty or missing stored value reads as TRUE. That default is only returned, never
		/// saved, so the store stays empty until something is set.
		/// </summary>
		public static string UseWebAutoroute
		{
			get
			{
				string sValue = "";
				sValue = SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_USEWEBAUTOROUTE");
				if (string.IsNullOrEmpty(sValue) == true)
				{
					sValue = "TRUE";
				}

				return sValue;
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_USEWEBAUTOROUTE", value);
			}
		}

		/// <summary>
		/// An empty or missing stored value reads as FALSE. Unlike UseWebAutoroute, this default is
		/// written back, so reading this property can change the store the first time.
		/// </summary>
		public static string UseSIDSTARInATCRoute
		{
			get
			{
				string sValue = "";
				sValue = SelnoTixSettings.GetSelnoTixSetting("FASTROUTING_USESIDSTARINATC");
				if (string.IsNullOrEmpty(sValue) == true)
				{
					sValue = "FALSE";
					SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_USESIDSTARINATC", sValue);
				}

				return sValue;
			}
			set
			{
				SelnoTixSettings.SaveSelnoTixSetting("FASTROUTING_USESIDSTARINATC", value);
			}
		}

		/// <summary>
		/// Returns the value of the named setting, or an empty string without any lookup when the
		/// name is null or empty. Any failure from the store is rethrown as a new Exception with a
		/// fixed message and the original as InnerException.
		/// </summary>
		public static string GetDBConnectInfo(string Setting)
		{
			string strConnectInfo = "";
			try
			{
				if (Strings.Len(Setting) > 0)
					strConnectInfo = SelnoTixSettings.GetSelnoTixSetting(Setting);
				return strConnectInfo;
			}
			catch (Exception ex)
			{
				throw (new Exception("SELNOTIX - FastRoutingSettings", ex));
			}
		}

		/// <summary>
		/// Saves only when the connection string is non-empty, so passing null or empty leaves any
		/// stored value in place and cannot clear it. Store failures are wrapped the same way as in
		/// GetDBConnectInfo.
		/// </summary>
		public static void SetDBConnectInfo(string Setting, string ConnectString)
		{
			try
			{
				if (Strings.Len(ConnectString) > 0)
					SelnoTixSettings.SaveSelnoTixSetting(Setting, ConnectString);
			}
			catch (Exception ex)
			{
				throw (new Exception("SELNOTIX - FastRoutingSettings", ex));
			}
		}
	}
}
