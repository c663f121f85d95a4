/*
 * Fills the Dist of route segments in one of two ways: with the great-circle distance between
 * StartPos and SlutPos, or with a value that a CALVELIAController computes from flight level, a
 * time and speed. Both calculators accept either a single segment or a dictionary of segments. The
 * CALVELIA calculator builds one clsCALVELIA element per positioned segment and hands the whole
 * list to a controller that it creates on first use in a single call. It then copies each result
 * back to the segment at the same index. The interpolation setting is read once at construction
 * and decides whether the raw flight level and a per-segment time are used, or a snapped level and
 * one shared wind time. Every method rewraps a caught exception as a plain Exception whose message
 * is the original's full text.
 */
using System;
using System.Collections.Generic;

using SelnoTix;
using SelnoTix.Legacy;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.Navigation;

using CALVELIA;

namespace AutorouteClasses
{
	/// <summary>
	/// Fills each segment's Dist, either as great-circle distance or as wind-adjusted CALVELIA
	/// distance.
	/// </summary>
	public abstract class DistanceCalculator
	{
		public delegate void DistCalc_ActionEventHandler(string Action);
		public event DistCalc_ActionEventHandler DistCalc_Action;

		public abstract void CalcDist(clsAutoRouteSegment ARSegment);
		public abstract void CalcDist(Dictionary<string, clsAutoRouteSegment> ARSegmentList);
	}

	public class GCDistanceCalculator : DistanceCalculator
	{
		public new delegate void DistCalc_ActionEventHandler(string Action);
		public new event DistCalc_ActionEventHandler DistCalc_Action;

		public GCDistanceCalculator()
		{
		}

		public override void CalcDist(clsAutoRouteSegment ARSegment)
		{
			try
			{
				// A segment with either position missing keeps its current Dist. The
				// non-short-circuit | evaluates both null tests, which does no harm here.
				if (!(ARSegment.StartPos is null | ARSegment.SlutPos is null))
				{
					ARSegment.Dist = ARSegment.StartPos.GCDistanceTo(ARSegment.SlutPos);
				}
			}
			catch (Exception Ex)
			{
				// The original exception type is lost; only its ToString text, stack included,
				// survives in the new message.
				throw new Exception(Ex.ToString());
			}
		}

		public override void CalcDist(Dictionary<string, clsAutoRouteSegment> ARSegmentList)
		{
			try
			{
				clsAutoRouteSegment ARSegment;

				// Writing Dist on a segment object does not modify the dictionary, so assigning it
				// while enumerating Keys is allowed.
				foreach (string ARSegmentKey in ARSegmentList.Keys)
				{
					ARSegment = ARSegmentList[ARSegmentKey];
					if (!(ARSegment.StartPos is null | ARSegment.SlutPos is null))
					{
						ARSegment.Dist = ARSegment.StartPos.GCDistanceTo(ARSegment.SlutPos);
					}
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}
		}
	}

	public class CALVELIADistanceCalculator : DistanceCalculator
	{
		/// <summary>
		/// This event hides the base event of the same name, and GetCALVELIAElements raises this
		/// one. Handlers must therefore be attached through a CALVELIADistanceCalculator reference,
		/// and they fire only when AutorouteShared.RaiseActionEvents is true.
		/// </summary>
		public new delegate void DistCalc_ActionEventHandler(string Action);
		public new event DistCalc_ActionEventHandler DistCalc_Action;

		/// <summary>
		/// Created by GetCALVELIAController on first use and reused for every later call on this
		/// instance.
		/// </summary>
		internal CALVELIAController _CALVELIACtrl;
		/// <summary>
		/// Supplies STD, ADEP, DEST, Speed and Flightlevel. The non-interpolating paths cast it to
		/// clsAutorouteStartData, so when interpolation is off it must be that type.
		/// </summary>
		internal clsAutorouteStartDataBaseClass _AutorouteStartData;

		internal string _DMIDir;
		/// <summary>
		/// Fixed at construction, so later changes to the setting do not affect an existing
		/// instance. It is also passed to the controller's constructor.
		/// </summary>
		internal bool _Interpolate;

		private bool InterpolateCALVELIACalculation
		{
			get
			{
				// Defaults to on: interpolation is off only when the setting reads FALSE in any
				// letter case. A missing setting (empty default) or a failed lookup leaves it on.
				bool SEARCH_INTERP_RESULT = true;
				try
				{
					SEARCH_INTERP_RESULT = SelnoTixSettings.GetCurrentUserAppVarSetting("WEBAUTOROUTE_INTERPOLATE_CALVELIA_CALC", "").ToUpper() != "FALSE";
				}
				catch (Exception)
				{
				}

				return SEARCH_INTERP_RESULT;
			}
		}

		/// <summary>
		/// Uses PPS2CBSettings.MetDir as the data folder.
		/// </summary>
		public CALVELIADistanceCalculator(clsAutorouteStartDataBaseClass AutorouteStartData)
			: this(AutorouteStartData, PPS2CBSettings.MetDir)
		{
		}

		private readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(CALVELIADistanceCalculator));

		public CALVELIADistanceCalculator(clsAutorouteStartDataBaseClass AutorouteStartData, string DMIDir)
		{
			m_Log.DebugFormat("Initializing CALVELIA calculator");

			_AutorouteStartData = AutorouteStartData;

			_DMIDir = DMIDir;
			m_Log.DebugFormat("DMI Dir: " + _DMIDir);
			// Makes sure the directory ends with a backslash, since the CALVELIA controller receives
			// it as a folder path.
			if (!_DMIDir.EndsWith("\\"))
			{
				_DMIDir += "\\";
			}

			_Interpolate = InterpolateCALVELIACalculation;
		}

		public DateTime GetCALVELIAWindTime(clsAutorouteStartData AutorouteStartData)
		{
			try
			{
				// Fallback: if ETO lies more than 60 hours past midnight of the STD date, no slot
				// passes it and STD itself is returned.
				DateTime WindTime = AutorouteStartData.STD;

				// Estimated time at the route's midpoint: STD plus half the ADEP-to-DEST
				// great-circle time at Speed, with the result added as minutes.
				DateTime ETO = AutorouteStartData.STD.AddMinutes(AutorouteStartData.ADEP.Position.GCTimeToPos(AutorouteStartData.DEST.Position, (double)AutorouteStartData.Speed) / 2);

				DateTime WindTime1 = AutorouteStartData.STD.Date;
				DateTime WindTime2;
				// Slots are 6 hours apart, counted from midnight of the STD date rather than from
				// STD itself.
				int WindTimeDiff = 6;

				// Loop through 6 hour intervals from STD to STD + 60 hours
				for (int WindTimeAdd = 0; WindTimeAdd <= 12 * 5; WindTimeAdd += WindTimeDiff)
				{
					WindTime1 = AutorouteStartData.STD.Date;
					WindTime1 = WindTime1.AddHours(WindTimeAdd);

					if (WindTime1 > ETO)
					{
						if (WindTimeAdd == 0)
						{
							WindTime = WindTime1;
							break;
						}
						else
						{
							WindTime2 = AutorouteStartData.STD.Date;
							WindTime2 = WindTime2.AddHours(WindTimeAdd - WindTimeDiff);

							// Chooses the nearer of the slots on either side of ETO; an exact tie
							// goes to the later slot. Example: STD 10:00 with a 480-minute flight
							// gives ETO 14:00. The first slot past it is 18:00, and 14:00−12:00 =
							// 2h is less than 4h, so 12:00 is used.
							if (ETO.Subtract(WindTime2) < WindTime1.Subtract(ETO))
							{
								WindTime = WindTime2;
								break;
							}
							else
							{
								WindTime = WindTime1;
								break;
							}
						}
					}
				}

				return WindTime;
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}
		}

		/// <summary>
		/// Rounds to the nearest CALVELIA level; ties go up. FL 120 gives 140, FL 110 gives 100, and
		/// values are clamped to 50..530.
		/// </summary>
		public int GetESADFL(int FL)
		{
			try
			{
				int ESADFL = 0;

				if (FL <= 50)
				{
					ESADFL = 50;
				}
				else if (FL >= 530)
				{
					ESADFL = 530;
				}
				else
				{
					List<int> ESADFLs = new List<int>(new int[] { 50, 100, 140, 180, 240, 300, 340, 390, 450, 530 });

					for (int i = 0; i <= ESADFLs.Count - 1; i++)
					{
						if (ESADFLs[i] == FL)
						{
							ESADFL = FL;
							break;
						}
						else if (ESADFLs[i] > FL)
						{
							// i is at least 1 here, because FL is above 50 and ESADFLs[0] is 50,
							// so ESADFLs[i - 1] always exists.
							if (FL - ESADFLs[i - 1] < ESADFLs[i] - FL)
							{
								ESADFL = ESADFLs[i - 1];
								break;
							}
							else
							{
								ESADFL = ESADFLs[i];
								break;
							}
						}
					}
				}

				return ESADFL;
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}
		}

		/// <summary>
		/// When interpolating, the time is STD plus the great-circle time from ADEP to this
		/// segment's StartPos. Otherwise it is the one route-wide wind time. Returns
		/// default(DateTime) when either end of the segment is missing.
		/// </summary>
		internal DateTime GetETO(clsAutoRouteSegment ARSegment)
		{
			DateTime ETO = default(DateTime);

			try
			{
				if (!(ARSegment.StartPos is null | ARSegment.SlutPos is null))
				{
					if (_Interpolate)
					{
						ETO = _AutorouteStartData.STD.AddMinutes(_AutorouteStartData.ADEP.Position.GCTimeToPos(ARSegment.StartPos, (double)_AutorouteStartData.Speed));
					}
					else
					{
						ETO = GetCALVELIAWindTime((clsAutorouteStartData)_AutorouteStartData);
					}
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}

			return ETO;
		}

		/// <summary>
		/// Returns the raw flight level when interpolating; otherwise the level is snapped to the
		/// fixed table by GetESADFL.
		/// </summary>
		internal int GetFL()
		{
			try
			{
				if (_Interpolate)
				{
					return _AutorouteStartData.Flightlevel;
				}
				else
				{
					int FL = GetESADFL(_AutorouteStartData.Flightlevel);
					return FL;
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}
		}

		/// <summary>
		/// The folder and the interpolation flag are both fixed by the constructor, so one
		/// controller can serve every call.
		/// </summary>
		internal CALVELIAController GetCALVELIAController()
		{
			if (_CALVELIACtrl is null)
			{
				_CALVELIACtrl = new CALVELIAController(_DMIDir, _Interpolate);
			}

			return _CALVELIACtrl;
		}

		/// <summary>
		/// Unlike the dictionary overload, there is no NAT/SRS exception and no fallback for a zero
		/// result. Both positions must be set, because CalcCALVELIADist reads their coordinates
		/// directly.
		/// </summary>
		public override void CalcDist(clsAutoRouteSegment ARSegment)
		{
			try
			{
				CalcCALVELIADist(ARSegment, GetFL(), GetETO(ARSegment));
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}
		}

		internal void CalcCALVELIADist(clsAutoRouteSegment ARSegment, int FL, DateTime ETO)
		{
			try
			{
				clsCALVELIA CALVELIA = new clsCALVELIA(ARSegment.StartPos.Latitude, ARSegment.SlutPos.Latitude, ARSegment.StartPos.Longitude, ARSegment.SlutPos.Longitude, FL, ETO,
										   _AutorouteStartData.Speed);

				// The controller fills the element's CALVELIA value, and that value becomes Dist
				// unchanged, even when it is 0.
				GetCALVELIAController().CalculateCALVELIA(ref CALVELIA);

				ARSegment.Dist = CALVELIA.CALVELIA;
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}
		}

		public override void CalcDist(Dictionary<string, clsAutoRouteSegment> ARSegmentList)
		{
			List<clsCALVELIA> CALVELIAElementList = new List<clsCALVELIA>();

			try
			{
				// Snapshot of Values in dictionary enumeration order. GetCALVELIAElements walks
				// Values in the same order, so index i pairs each segment with its element.
				List<clsAutoRouteSegment> ARSegmentValues = new List<clsAutoRouteSegment>(ARSegmentList.Values);

				// NAT and SRS segments still get elements here, which keeps the indexes aligned.
				// The ref dictionary is only read.
				CALVELIAElementList = this.GetCALVELIAElements(ref ARSegmentList);

				CalcCALVELIADist(CALVELIAElementList);

				// The counts differ when any segment lacks a position, because GetCALVELIAElements
				// skips such segments. In that case no Dist is written at all.
				if (ARSegmentValues.Count == CALVELIAElementList.Count)
				{
					for (int i = 0; i <= CALVELIAElementList.Count - 1; i++)
					{
						// NAT and SRS segments keep their old Dist; an CALVELIA of 0 falls back to
						// great-circle distance.
						if (!(ARSegmentValues[i].Type == ASType.NAT | ARSegmentValues[i].Type == ASType.SRS))
						{
							ARSegmentValues[i].Dist = CALVELIAElementList[i].CALVELIA;

							if (ARSegmentValues[i].Dist == 0)
							{
								ARSegmentValues[i].Dist = ARSegmentValues[i].StartPos.GCDistanceTo(ARSegmentValues[i].SlutPos);
							}
						}
					}
				}
				else
				{
					throw new Exception("Error calculating CALVELIA distance - Number of elements in the ARSegmentValues list doesn't match the number of elements in the CALVELIAElementList");
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}
		}

		private List<clsCALVELIA> GetCALVELIAElements(ref Dictionary<string, clsAutoRouteSegment> ARSegmentList)
		{
			DateTime ETO;
			ETO = default(DateTime);

			int FL;

			clsCALVELIA CALVELIA = null;

			List<clsCALVELIA> CALVELIAElementList = new List<clsCALVELIA>();

			try
			{
				// An empty dictionary yields an empty list, without computing levels or raising
				// events.
				if (ARSegmentList.Count > 0)
				{
					// When interpolating, FL is the raw level and ETO is recomputed per segment
					// below. Otherwise one snapped FL and one wind time are computed here and
					// shared by every element.
					if (_Interpolate)
					{
						if (AutorouteShared.RaiseActionEvents) DistCalc_Action?.Invoke("Calculating CALVELIA distances");
						FL = _AutorouteStartData.Flightlevel;
					}
					else
					{
						if (AutorouteShared.RaiseActionEvents) DistCalc_Action?.Invoke("Calculating CALVELIA distances");

						if (AutorouteShared.RaiseActionEvents) DistCalc_Action?.Invoke("Finding ESADFL from FlightLevel: " + _AutorouteStartData.Flightlevel.ToString());

						FL = GetESADFL(_AutorouteStartData.Flightlevel);

						if (AutorouteShared.RaiseActionEvents) DistCalc_Action?.Invoke("ESADFL found: " + FL.ToString());

						ETO = GetCALVELIAWindTime((clsAutorouteStartData)_AutorouteStartData);

						if (AutorouteShared.RaiseActionEvents) DistCalc_Action?.Invoke("ETO found: " + ETO.ToShortDateString() + " " + ETO.ToShortTimeString());
					}

					foreach (clsAutoRouteSegment ARSegment in ARSegmentList.Values)
					{
						if (!(ARSegment.StartPos is null | ARSegment.SlutPos is null))
						{
							if (_Interpolate)
							{
								ETO = _AutorouteStartData.STD.AddMinutes(_AutorouteStartData.ADEP.Position.GCTimeToPos(ARSegment.StartPos, (double)_AutorouteStartData.Speed));
							}

							CALVELIA = new clsCALVELIA(ARSegment.StartPos.Latitude,
											   ARSegment.SlutPos.Latitude,
											   ARSegment.StartPos.Longitude,
											   ARSegment.SlutPos.Longitude,
											   FL,
											   ETO,
											   _AutorouteStartData.Speed);

							CALVELIAElementList.Add(CALVELIA);
						}
					}
				}
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}

			return CALVELIAElementList;
		}

		private void CalcCALVELIADist(List<clsCALVELIA> CALVELIAElementList)
		{
			try
			{
				// The whole list goes to the controller in one call, which fills each element's
				// CALVELIA value.
				GetCALVELIAController().CalculateCALVELIA(ref CALVELIAElementList);
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.ToString());
			}
		}
	}
}
