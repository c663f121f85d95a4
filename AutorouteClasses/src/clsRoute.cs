/*
 * Holds a route as two ordered segment lists, RouteStart followed by RouteSegments, with a
 * departure and a destination airport and a running RouteDistance total. The add and remove
 * methods adjust that total one segment at a time, while CalculateDistance rebuilds it from both
 * lists' Dist values. Lookups compare segments by Id. ToString and ToDataSet walk RouteStart and
 * then RouteSegments, producing either a comma list of end points or a table of airway, point and
 * level rows in which consecutive segments on one airway are merged. CheckCruiseTables fills each
 * segment's cruise tables and carries flight levels forward. Most methods pass a caught exception
 * to CatchError and return a default value.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SelnoTix;
using SelnoTix.Legacy;

using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.Navigation;

using PPSData;
using FastroutingData = PPSData.FastroutingData;

using static AircraftFoundation.Errorhandler;

namespace AutorouteClasses
{
	public class clsRoute : IDisposable
	{
		/// <summary>
		/// Dispose sets both lists to null; after that, methods that touch them end up in
		/// CatchError.
		/// </summary>
		private List<clsAutoRouteSegment> pRouteSegments = new List<clsAutoRouteSegment>();
		/// <summary>
		/// Segments that come before RouteSegments. They are included by CalculateDistance,
		/// ToString and ToDataSet, but AddSegment, the Remove methods, IndexOf and Contains look
		/// only at RouteSegments.
		/// </summary>
		private List<clsAutoRouteSegment> pRouteStart = new List<clsAutoRouteSegment>();

		public List<clsAutoRouteSegment> RouteSegments
		{
			get
			{
				return pRouteSegments;
			}
		}

		public List<clsAutoRouteSegment> RouteStart
		{
			get
			{
				return pRouteStart;
			}
		}

		public clsAPT Adep { get; private set; }
		public clsAPT Dest { get; private set; }

		public clsPosition EndPosition { get; private set; }
		private string pEndPointId;
		public string Deppoint { get; private set; }

		public double RouteDistance { get; set; }
		public bool Complete { get; set; }
		public bool IsArrivalRoute { get; set; }

		public string Id { get; set; }
		public string Via { get; set; }

		public int Flightlevel { get; set; }
		public int ATCFlightlevel { get; set; }

		public string ATCRoute { get; set; }
		public string ErrorString { get; set; }

		public clsRoute()
		{
		}

		/// <summary>
		/// EndPosition comes from Dest and stays null without one; DistanceToDest needs it.
		/// </summary>
		public clsRoute(clsAPT Adep, List<clsAutoRouteSegment> RouteStart, clsAPT Dest)
		{
			this.Adep = Adep;
			// The list passed in is stored, not copied, so the caller and this route share it.
			this.pRouteStart = RouteStart;
			this.Dest = Dest;

			if (!(Dest is null))
			{
				EndPosition = Dest.Position;
			}
		}

		/// <summary>
		/// Only RouteSegments is set, and RouteStart stays the empty initializer list, so the total
		/// is the sum of these segments alone.
		/// </summary>
		public clsRoute(List<clsAutoRouteSegment> RouteSegments)
		{
			this.pRouteSegments = RouteSegments;

			CalculateDistance();
		}

		/// <summary>
		/// RouteDistance is taken as given, not recomputed, so the caller must pass a value that
		/// matches the lists.
		/// </summary>
		public clsRoute(clsAPT Adep, string Deppoint, List<clsAutoRouteSegment> RouteSegments, clsAPT Dest,
						double RouteDistance, List<clsAutoRouteSegment> RouteStart, bool IsArrivalRoute,
						string Via)
			: this(Adep, RouteStart, Dest)
		{
			this.pRouteSegments = RouteSegments;
			this.RouteDistance = RouteDistance;
			this.Deppoint = Deppoint;

			this.IsArrivalRoute = IsArrivalRoute;
			this.Via = Via;
		}

		/// <summary>
		/// Rebuilds the total from scratch. Call it after editing the lists directly, since the Add
		/// and Remove methods only adjust it step by step.
		/// </summary>
		public void CalculateDistance()
		{
			try
			{
				RouteDistance = 0;

				int i;
				clsAutoRouteSegment Segment;

				for (i = 0; i <= RouteStart.Count - 1; i++)
				{
					Segment = RouteStart[i];
					RouteDistance += Segment.Dist;
				}

				for (i = 0; i <= RouteSegments.Count - 1; i++)
				{
					Segment = RouteSegments[i];
					RouteDistance += Segment.Dist;
				}
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}

		public double DistanceToDest()
		{
			try
			{
				clsAutoRouteSegment Segment = GetLastSegment();

				if (Segment != null)
				{
					// The great-circle distance from the last segment's end to EndPosition is
					// cached on that segment; a real distance of 0 is recomputed on each call.
					// Returns 0 when RouteSegments is empty.
					if (Segment.DistanceToDest == 0)
					{
						Segment.DistanceToDest = Segment.SlutPos.GCDistanceTo(this.EndPosition);
					}
					return Segment.DistanceToDest;
				}

				return 0;
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
				return 0;
			}
		}

		public void AddSegment(clsAutoRouteSegment Segment)
		{
			try
			{
				// Skips a segment whose start and end Ids are equal. Null Ids count as empty, so a
				// segment with two null Ids is also skipped.
				if ((Segment.StartId ?? "") != (Segment.SlutId ?? ""))
				{
					this.RouteSegments.Add(Segment);
					this.RouteDistance += Segment.Dist;
				}
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}

		/// <summary>
		/// Unlike AddSegment, this applies no same-Id filter.
		/// </summary>
		public void AddSegments(List<clsAutoRouteSegment> SegmentList)
		{
			try
			{
				foreach (clsAutoRouteSegment Segment in SegmentList)
				{
					this.RouteSegments.Add(Segment);
					this.RouteDistance += Segment.Dist;
				}
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}

		public int Count()
		{
			try
			{
				return this.RouteSegments.Count;
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
				return 0;
			}
		}

		/// <summary>
		/// Only RouteSegments is reversed; RouteStart and RouteDistance stay as they are.
		/// </summary>
		public void Reverse()
		{
			try
			{
				this.RouteSegments.Reverse();
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}

		public int IndexOf(clsAutoRouteSegment ARSegment)
		{
			// Returns -1 when no segment in RouteSegments has the same Id, but 0 when an exception
			// is caught.
			int Index = -1;

			try
			{
				if (this.RouteSegments != null)
				{
					int i;
					for (i = 0; i <= this.RouteSegments.Count - 1; i++)
					{
						if ((this.RouteSegments[i].Id ?? "") == (ARSegment.Id ?? ""))
						{
							Index = i;
							break;
						}
					}
				}

				return Index;
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
				return 0;
			}
		}

		public void RemoveAt(int Index)
		{
			try
			{
				// An out-of-range index is ignored. A removal subtracts the segment's Dist from
				// the total and clears Complete.
				if (this.RouteSegments.Count > Index & Index >= 0)
				{
					this.RouteDistance -= this.RouteSegments[Index].Dist;
					this.RouteSegments.RemoveAt(Index);
					this.Complete = false;
				}
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}

		public void RemoveLast()
		{
			try
			{
				int Index;

				// Unlike RemoveAt, this leaves the total and Complete unchanged. On an empty list,
				// RemoveAt(-1) throws and the exception goes to CatchError.
				Index = this.RouteSegments.Count - 1;

				this.RouteSegments.RemoveAt(Index);
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}

		public void RemoveRange(int Index, int Length)
		{
			try
			{
				int i;

				// Each removal shifts later items down, so removing at the same Index repeatedly
				// takes consecutive segments. Example: Index 2 and Length 3 on six segments remove
				// the original items 2, 3 and 4.
				for (i = 1; i <= Length; i++)
				{
					this.RemoveAt(Index);
				}
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}

		public clsAutoRouteSegment GetSegment(int Index)
		{
			try
			{
				return this.RouteSegments[Index];
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}

			return null;
		}

		public clsAutoRouteSegment GetLastSegment()
		{
			try
			{
				if (this.RouteSegments.Count > 0)
				{
					return this.RouteSegments[this.RouteSegments.Count - 1];
				}
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}

			return null;
		}

		/// <summary>
		/// GetRange gives new lists holding the same segment objects, so list edits on the clone
		/// leave this route alone while segment edits do not. Complete, Id, the levels, ATCRoute
		/// and ErrorString are not carried over.
		/// </summary>
		public clsRoute Clone()
		{
			List<clsAutoRouteSegment> NewRouteSegments = new List<clsAutoRouteSegment>();
			List<clsAutoRouteSegment> NewRouteStart = new List<clsAutoRouteSegment>();

			try
			{
				if (RouteSegments.Count > 0)
				{
					NewRouteSegments = RouteSegments.GetRange(0, RouteSegments.Count);
				}

				if (RouteStart.Count > 0)
				{
					NewRouteStart = RouteStart.GetRange(0, RouteStart.Count);
				}

				clsRoute NewRoute = new clsRoute(Adep, Deppoint, NewRouteSegments, Dest, RouteDistance, NewRouteStart, IsArrivalRoute, Via);

				return NewRoute;
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
				return null;
			}
		}

		public override string ToString()
		{
			// Writes the Adep Id, then each segment's SlutId separated by commas; StartIds are
			// never printed.
			System.Text.StringBuilder RouteString = new System.Text.StringBuilder();

			try
			{
				if (!(this.Adep is null))
				{
					try
					{
						RouteString.AppendFormat("{0}, ", this.Adep.Id);
					}
					catch
					{
					}
				}

				int i;
				clsAutoRouteSegment Segment;
				string IdString;

				for (i = 0; i <= this.RouteStart.Count - 1; i++)
				{
					Segment = this.RouteStart[i];

					if (Segment != null)
					{
						try
						{
							IdString = Segment.SlutId;
							RouteString.AppendFormat("{0}, ", IdString);
						}
						catch
						{
						}
					}
				}

				for (i = 0; i <= RouteSegments.Count - 1; i++)
				{
					Segment = this.RouteSegments[i];

					if (Segment != null)
					{
						IdString = Segment.SlutId;
						RouteString.AppendFormat("{0}, ", IdString);
					}
				}

				// Trims the trailing ", " left by the last item.
				if (RouteString.Length >= 2)
				{
					RouteString.Remove(RouteString.Length - 2, 2);
				}

				return RouteString.ToString();
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}

			return null;
		}

		public bool Contains(clsAutoRouteSegment Segment)
		{
			bool Contained = false;

			try
			{
				if (Segment != null)
				{
					foreach (clsAutoRouteSegment ARSegment in this.RouteSegments)
					{
						if ((ARSegment.Id ?? "") == (Segment.Id ?? ""))
						{
							Contained = true;
							break;
						}
					}
				}

				return Contained;
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
				return false;
			}
		}

		public bool RouteStartContains(clsAutoRouteSegment Segment)
		{
			bool Contained = false;

			try
			{
				if (Segment != null)
				{
					foreach (clsAutoRouteSegment ARSegment in this.RouteStart)
					{
						if ((ARSegment.Id ?? "") == (Segment.Id ?? ""))
						{
							Contained = true;
							break;
						}
					}
				}

				return Contained;
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
				return false;
			}
		}

		/// <summary>
		/// Prepends the other route's RouteSegments, but not its RouteStart, and then recomputes
		/// the total.
		/// </summary>
		public void InsertStartRoute(clsRoute StartRoute)
		{
			try
			{
				this.RouteSegments.InsertRange(0, StartRoute.RouteSegments);
				this.CalculateDistance();
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}

		public void Dispose()
		{
			pRouteSegments = null;
			pRouteStart = null;
		}

		/// <summary>
		/// Segments are read from the Route argument, but the starting levels come from this
		/// instance.
		/// </summary>
		public DataSet ToDataSet(clsRoute Route)
		{
			int i;
			ASType Type;
			string Awy = null;
			int Flightlevel;
			int ATCFlightlevel;

			try
			{
				DataSet DS = InitDSRoute();
				DS.Clear();

				string CurrentAwy;
				string Point;

				Flightlevel = this.Flightlevel;
				ATCFlightlevel = this.ATCFlightlevel;
				CurrentAwy = "";
				clsAutoRouteSegment Segment;
				bool AddPoint;

				for (i = 0; i <= Route.RouteStart.Count - 1; i++)
				{
					Segment = Route.RouteStart[i];

					Point = Segment.SlutId;
					Type = Segment.Type;

					// An Airway segment whose Airway is null keeps the label of the segment before
					// it.
					if (Type == ASType.Airway)
					{
						if (Segment.Airway != null)
						{
							Awy = Segment.Airway;
						}
					}
					else if (Type == ASType.SRS)
					{
						if (Segment.Airway != null)
						{
							if (Segment.Airway == "0")
							{
								Awy = "SRS";
							}
							else if (Segment.Airway.StartsWith("RAD"))
							{
								Awy = Segment.Airway;
							}
							else
							{
								Awy = "SRS-" + Segment.Airway;
							}
						}
						else
						{
							Awy = "SRS";
						}
					}
					else if (Type == ASType.NAT)
					{
						Awy = "NAT-" + Segment.StartId + "-" + Segment.SlutId;
					}
					else
					{
						Awy = "DCT";
					}

					// A row is added for the first segment and whenever the airway label changes,
					// so consecutive segments on one airway merge.
					if (string.IsNullOrEmpty(CurrentAwy))
					{
						AddPoint = true;
					}
					else if ((Awy ?? "") != (CurrentAwy ?? ""))
					{
						AddPoint = true;
					}
					else
					{
						AddPoint = false;
					}

					// Within RouteStart, a repeated airway simply adds no row, and the existing
					// row keeps its earlier point.
					if (AddPoint)
					{
						this.AddToRouteDS(DS, Awy, Point, Flightlevel.ToString(), ATCFlightlevel.ToString());
					}

					CurrentAwy = Awy;

					// Levels are updated only after the row is written, so each row shows the
					// previous segment's levels, and the first row shows this route's own levels.
					Flightlevel = Segment.Flightlevel;
					ATCFlightlevel = Segment.ATCFlightlevel;
				}

				for (i = 0; i <= Route.RouteSegments.Count - 1; i++)
				{
					Segment = Route.RouteSegments[i];

					Point = Segment.SlutId;
					Type = Segment.Type;

					if (Type == ASType.Airway)
					{
						if (Segment.Airway != null)
						{
							Awy = Segment.Airway;
						}
					}
					else if (Type == ASType.SRS)
					{
						if (Segment.Airway != null)
						{
							if (Segment.Airway == "0")
							{
								Awy = "SRS";
							}
							else if (Segment.Airway.StartsWith("RAD"))
							{
								Awy = Segment.Airway;
							}
							else
							{
								Awy = "SRS-" + Segment.Airway;
							}
						}
						else
						{
							Awy = "SRS";
						}
					}
					else if (Type == ASType.NAT)
					{
						Awy = "NAT-" + Segment.StartId + "-" + Segment.SlutId;
					}
					else
					{
						Awy = "DCT";
					}

					if (string.IsNullOrEmpty(CurrentAwy))
					{
						AddPoint = true;
					}
					else if ((Awy ?? "") != (CurrentAwy ?? ""))
					{
						AddPoint = true;
					}
					else
					{
						AddPoint = false;
					}

					if (AddPoint)
					{
						this.AddToRouteDS(DS, Awy, Point, Flightlevel.ToString(), ATCFlightlevel.ToString());
					}
					else
					{
						// When the airway is unchanged, the last row's Point column (index 1)
						// moves to this segment's end instead of a new row being added. Example:
						// A→B and B→C on one airway give a single row ending at C.
						DS.Tables[0].Rows[DS.Tables[0].Rows.Count - 1][1] = Point;
					}

					CurrentAwy = Awy;

					Flightlevel = Segment.Flightlevel;
					ATCFlightlevel = Segment.ATCFlightlevel;
				}

				return DS;
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}

			return null;
		}

		public DataSet InitDSRoute()
		{
			try
			{
				DataTable DTRoute = new DataTable();
				DataSet DSRoute = new DataSet();

				DataColumn ColumnAwy = new DataColumn("Awy", typeof(string));
				DataColumn ColumnPoint = new DataColumn("Point", typeof(string));
				DataColumn ColumnFL = new DataColumn("FL", typeof(string));
				DataColumn ColumnATCFL = new DataColumn("ATCFL", typeof(string));
				// Column order matters, because AddToRouteDS and ToDataSet write by index 0 to 3.
				// Restriction is never filled here, and ATCFL and Restriction are hidden when the
				// DataSet is mapped to XML.
				ColumnATCFL.ColumnMapping = MappingType.Hidden;
				DataColumn ColumnRestr = new DataColumn("Restriction", typeof(int));
				ColumnRestr.ColumnMapping = MappingType.Hidden;

				DTRoute.Columns.Add(ColumnAwy);
				DTRoute.Columns.Add(ColumnPoint);
				DTRoute.Columns.Add(ColumnFL);
				DTRoute.Columns.Add(ColumnATCFL);
				DTRoute.Columns.Add(ColumnRestr);

				DSRoute.Tables.Add(DTRoute);

				return DSRoute;
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}

			return null;
		}

		public void AddToRouteDS(DataSet DS, string Awy, string Point, string Flightlevel, string ATCFL)
		{
			try
			{
				// A row whose Point equals the last row's Point is skipped, so a point never
				// appears twice in a row.
				if (DS.Tables[0].Rows.Count > 0)
				{
					if ((DS.Tables[0].Rows[DS.Tables[0].Rows.Count - 1][1].ToString() ?? "") == (Point ?? ""))
					{
						return;
					}
				}

				DataRow DR = DS.Tables[0].NewRow();
				DR[0] = Awy;
				DR[1] = Point;
				DR[2] = Flightlevel;
				DR[3] = ATCFL;
				DS.Tables[0].Rows.Add(DR);
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}

		public void CheckCruiseTables()
		{
			List<string> CruiseTablesCommon = new List<string>();

			int Flightlevel = 0;
			int ATCFlightlevel = 0;

			try
			{
				foreach (clsAutoRouteSegment Segment in RouteSegments)
				{
					// The running levels start from the first segment that has a nonzero value.
					if (Flightlevel == 0) Flightlevel = Segment.Flightlevel;
					if (ATCFlightlevel == 0) ATCFlightlevel = Segment.ATCFlightlevel;

					// Tables are looked up only when the segment has none cached yet. A table
					// matches when its list string contains "/StartId/".
					if (Segment.CruiseTables == null)
					{
						Segment.CruiseTables = new List<string>();
						foreach (string CruiseTableKey in FastroutingData.RouteData.CruiseTableList.Keys)
						{
							if (FastroutingData.RouteData.CruiseTableList[CruiseTableKey].IndexOf("/" + Segment.StartId + "/") >= 0)
							{
								Segment.CruiseTables.Add(CruiseTableKey);
							}
						}
					}

					if (Segment.CruiseTables.Count == 1)
					{
						if (CruiseTablesCommon.Count == 0)
						{
							CruiseTablesCommon.Add(Segment.CruiseTables[0]);
						}
						else if (!CruiseTablesCommon.Contains(Segment.CruiseTables[0]))
						{
							Flightlevel = FastroutingData.RouteData.GetNearestFlightlevelInCruiseTable(Flightlevel, Segment.CruiseTables[0]);
							ATCFlightlevel = FastroutingData.RouteData.GetNearestFlightlevelInCruiseTable(ATCFlightlevel, Segment.CruiseTables[0]);

							CruiseTablesCommon.Clear();
							CruiseTablesCommon.Add(Segment.CruiseTables[0]);
						}
					}
					else if (Segment.CruiseTables.Count > 1)
					{
						if (CruiseTablesCommon.Count == 0)
						{
							// When the set starts here, only the first of several tables is
							// recorded.
							CruiseTablesCommon.Add(Segment.CruiseTables[0]);
						}
						else
						{
							foreach (string CruiseTable in Segment.CruiseTables)
							{
								// After the first miss, the common set holds all of this segment's
								// tables, so the rest match. The levels therefore snap to the
								// first table that was not previously common.
								if (!CruiseTablesCommon.Contains(CruiseTable))
								{
									Flightlevel = FastroutingData.RouteData.GetNearestFlightlevelInCruiseTable(Flightlevel, CruiseTable);
									ATCFlightlevel = FastroutingData.RouteData.GetNearestFlightlevelInCruiseTable(ATCFlightlevel, CruiseTable);

									CruiseTablesCommon.Clear();
									CruiseTablesCommon.AddRange(Segment.CruiseTables);
								}
							}
						}
					}

					// Every segment is set to the running levels, so a snap carries forward to all
					// later segments.
					if (Segment.Flightlevel != Flightlevel) Segment.Flightlevel = Flightlevel;
					if (Segment.ATCFlightlevel != ATCFlightlevel) Segment.ATCFlightlevel = ATCFlightlevel;
				}
			}
			catch (Exception Ex)
			{
				CatchError(Ex);
			}
		}
	}
}
