/*
 * Keeps the flight map on a PictureBox and translates its mouse input into map positions. It
 * exposes that box's layout properties as its own. The PictureBox setter moves the mouse and
 * resize handlers. Initialize sizes the main image and the transparent airway label, connecting
 * airway label and wind layers to the box, and creates the Graphics used to draw on them.
 * Initialize must therefore run before any drawing. All geographic-to-pixel conversion goes
 * through FastroutingData.MapData, whose scale the overloads with positions set first. Mouse down,
 * move and up share CurrentPos, ClickPos, the drag box and two flags to choose between a click
 * event and a drag-drop event.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Domain.ASRoute;
using NavigationDatabase.Route;
using SelnoTix.NavigationDataManager;
using PPSData;

using FastroutingData = PPSData.FastroutingData;

namespace Map
{

	/// <summary>
	/// The map is drawing the earth and airways
	/// </summary>
	public partial class clsMap : IDisposable
	{
		#region Fields

		private bool? pShouldAirwaySegmentsBeAddedToCruiseTables;
		/// <summary>
		/// Backing field only; assign through pPBox or PBox so that the four handlers follow the
		/// box.
		/// </summary>
		private PictureBox _pPBox;
		private clsMapPoint CurrentPos;
		private clsMapPoint ClickPos;
		/// <summary>
		/// g draws on Image, ag on the airway label layer, wg on the wind layer and ConnAg on the
		/// connecting airway label layer; all four stay null until Initialize and
		/// InitConnAirwayLabels have run.
		/// </summary>
		private Graphics g;
		private Graphics ag;
		private Graphics wg;
		private Graphics ConnAg;
		private Bitmap _bit;
		private Bitmap _airwayLabelsBmp;
		private Bitmap _ConnAirwayLabelsBmp;
		private Bitmap _WindBmp;
		private Bitmap _RubberbandBit;
		/// <summary>
		/// Rectangle of the system drag size centred on the left mouse-down point; Rectangle.Empty
		/// means no press is pending.
		/// </summary>
		private Rectangle dragBoxFromMouseDown;
		private Rectangle moveBoxFromMouseMove;
		private DateTime _LabelTime;
		/// <summary>
		/// Set by any mouse-down and cleared either when a drag starts or on mouse-up, so mouse-up
		/// can tell a click from a drop.
		/// </summary>
		private bool Map_Mouse_Clicked;
		private IUser m_CurrentUser;
		private static bool m_NoSIDSTARAvlbDataFound;
		private NavigationRepository pNavRepo;
		private List<clsEropsData> m_EropsList;
		private NAVDataHelper m_NavDataHelperInstance;
		private NavigationDataHelper m_NavigationDataHelperInstance;

		public bool GreenSRS;
		public int LabelDelay;
		public bool LoadAllAirWays;
		public bool LoadAllApts;
		public bool LoadErops;
		public bool StartDragDrop;
		public bool OverrideShowAirwayLabels;
		public bool OverrideShowWaypointLabels;
		public bool MarkPointsOnAirway;
		public string PreferredAwy;
		public bool ForceDCTSegment;

		/// <summary>
		/// Its font family is also reused for the 15 point grid MORA labels.
		/// </summary>
		private Font LabelFont = new Font(FontFamily.GenericSansSerif, 7f);
		private List<clsPosition> ShortestTimeTrack = new List<clsPosition>();
		private Hashtable _SameAwyBuffer = new Hashtable();
		private Hashtable _SameSRSBuffer = new Hashtable();
		private int CircleWidth = 1;
		private Dictionary<int, string> DrawnAwySegments = new Dictionary<int, string>();
		private Dictionary<int, string> ValidAwySegments = new Dictionary<int, string>();
		private Dictionary<int, int> AwySegmentsCDRStatus = new Dictionary<int, int>();
		private int srsLineThickness = 3;
		private int srsOrgTrackLineThickness = 4;
		public int ShowAirwayLabels = -1;
		public int ShowWaypointLabels = -1;
		public List<clsPosition> WindPositions = new List<clsPosition>();
		public List<clsAirWay> ConnectingAwyList = new List<clsAirWay>();
		public int RouteLineSize = 3;
		private List<clsPosition> GCTrack = new List<clsPosition>();
		private Dictionary<string, clsLabel> SRSLabelPoints = new Dictionary<string, clsLabel>();

		#endregion

		#region Properties

		/// <summary>
		/// The setter detaches the handlers from the old box before attaching them to the new one,
		/// so assigning the same box twice still leaves a single subscription per event.
		/// </summary>
		private PictureBox pPBox
		{
			get
			{
				return _pPBox;
			}
			set
			{
				if (_pPBox != null)
				{
					_pPBox.MouseMove -= clsMap_MouseMove;
					_pPBox.MouseDown -= clsMap_MouseDown;
					_pPBox.MouseUp -= clsMap_MouseUp;
					_pPBox.Resize -= pPBox_Resize;
				}
				_pPBox = value;
				if (_pPBox != null)
				{
					_pPBox.MouseMove += clsMap_MouseMove;
					_pPBox.MouseDown += clsMap_MouseDown;
					_pPBox.MouseUp += clsMap_MouseUp;
					_pPBox.Resize += pPBox_Resize;
				}
			}
		}

		/// <summary>
		/// Created on first access from the NAV data set of the start data and then cached, so
		/// later changes to the start data do not reach this instance.
		/// </summary>
		public NAVDataHelper NAVDataHelperInstance
		{
			get
			{
				if (m_NavDataHelperInstance == null)
				{
					m_NavDataHelperInstance = NAVDataHelper.Instance(FastroutingData.StartData.NAVDataSet);
				}
				return m_NavDataHelperInstance;
			}
		}

		/// <summary>
		/// The connection string is looked up for the NAV data set's ValidFrom date plus one day;
		/// the resulting helper is cached after the first access.
		/// </summary>
		public NavigationDataHelper NavigationDataHelperInstance
		{
			get
			{
				if (m_NavigationDataHelperInstance == null)
				{
					string connectionString = NAVDataHelper.GetLatestValidNAV2ConnectionString(FastroutingData.StartData.NAVDataSet.ValidFrom.AddDays(1d), false);
					m_NavigationDataHelperInstance = NavigationDataHelper.Instance(connectionString);
				}
				return m_NavigationDataHelperInstance;
			}
		}

		public double RouteDistance { get; set; }

		public PictureBox PBox
		{
			get
			{
				return pPBox;
			}
			set
			{
				pPBox = value;
			}
		}

		/// <summary>
		/// Lazily taken from the navigation data manager for the start data's STD date and cached.
		/// </summary>
		private NavigationRepository NavRepo
		{
			get
			{
				if (pNavRepo == null)
				{
					pNavRepo = NavigationDataManagerAccessor.Instance(FastroutingData.StartData.STDDate, false).Repository;
				}
				return pNavRepo;
			}
		}

		/// <summary>
		/// Never returns null: assigning null makes the next read create a new empty list.
		/// </summary>
		public List<clsEropsData> EropsList
		{
			get
			{
				if (m_EropsList == null)
				{
					m_EropsList = new List<clsEropsData>();
				}
				return m_EropsList;
			}
			set
			{
				m_EropsList = value;
			}
		}

		public int LabelSize { get; private set; } = 7;

		public bool Loading { get; set; } = true;

		public int Border { get; set; } = 5;

		public int FindPointOffset { get; set; } = 50;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="clsMap"/> class.
		/// </summary>
		/// <param name="User">The current user.</param>
		public clsMap(IUser User)
		{
			// Assigning through the setter hooks the mouse and resize handlers on the new box.
			pPBox = new PictureBox();
			AirwayLines = new ConcurrentStack<AirwayLine>();
			m_CurrentUser = User;

			// Subscribes to the border and pax info loader instances, so every map that is
			// constructed adds its own handlers to them.
			InitHandlers();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="clsMap"/> class.
		/// </summary>
		/// <param name="User">The current user.</param>
		/// <param name="Frm">The FRM.</param>
		public clsMap(IUser User, Form Frm) : this(User)
		{
			// Places the box on the given form and enables it as a drop target.
			PBox.Parent = Frm;
			AllowDrop = true;
		}

		#endregion

		#region Events

		/// <summary>
		/// Map clicked event
		/// </summary>
		/// <param name="Position">The position.</param>
		/// <param name="e">Contains the event data.</param>
		public event Map_ClickedEventHandler Map_Clicked;

		/// <summary>
		/// map drag drop
		/// </summary>
		/// <param name="position">The position.</param>
		public event Map_DragDropEventHandler Map_DragDrop;

		/// <summary>
		/// map mouse move
		/// </summary>
		/// <param name="MapPos">The map position.</param>
		public event Map_MouseMoveEventHandler Map_MouseMove;

		/// <summary>
		/// map position move
		/// </summary>
		/// <param name="MapPos">The map position.</param>
		public event Map_PositionMoveEventHandler Map_PositionMove;

		/// <summary>
		/// Map mouse zoom start
		/// </summary>
		/// <param name="Position">The position on the map.</param>
		/// <param name="e">The e.</param>
		public event Map_MouseZoomStartEventHandler Map_MouseZoomStart;

		/// <summary>
		/// map mouse zoom end
		/// </summary>
		/// <param name="e">The e.</param>
		public event Map_MouseZoomEndEventHandler Map_MouseZoomEnd;

		/// <summary>
		/// Map route object added
		/// </summary>
		public event Map_RouteObjectAddedEventHandler Map_RouteObjectAdded;

		/// <summary>
		/// Map action
		/// </summary>
		/// <param name="Text">The text.</param>
		public event Map_ActionEventHandler Map_Action;

		/// <summary>
		/// map updating
		/// </summary>
		public event Map_UpdatingEventHandler Map_Updating;

		/// <summary>
		/// map refreshed
		/// </summary>
		public event Map_RefreshedEventHandler Map_Refreshed;

		/// <summary>
		/// Map change fl
		/// </summary>
		public event Map_ChangeFLEventHandler Map_ChangeFL;

		#endregion

		#region Simple Boolean Functions
		
		private bool _OtherLevels;
		/// <summary>
		/// Used by Cosinus to convert degrees to radians.
		/// </summary>
		public const double PI = 3.141592653589793;
		
		#endregion

		#region Creates and UpdateOption

		/// <summary>
		/// Hooks the border and pax info loaders up to the map.
		/// </summary>
		public void InitHandlers()
		{
			// Each call adds new subscriptions, so calling InitHandlers twice on one map makes
			// each loader event reach it twice.
			BorderDataLoader.Instance(FastroutingData.StartData.BorderDataSet).DrawBorderShape_Event += x => DrawBorderShape(x);
			BorderDataLoader.Instance(FastroutingData.StartData.BorderDataSet).FastRouting_Action_Event += Fastrouting_Action;
			PaxInfoDataLoader.Instance(FastroutingData.StartData.NAVDataSet).DrawPaxInfo_Event += x => DrawPaxInfo(x);
			PaxInfoDataLoader.Instance(FastroutingData.StartData.NAVDataSet).FastRouting_Action_Event += Fastrouting_Action;
		}

		/// <summary>
		/// Creates the map image and the label and wind layers.
		/// </summary>
		public void Initialize()
		{
			try
			{
				// Lets pending UI messages run, such as a resize, before the bitmaps are sized
				// from the box.
				Application.DoEvents();
				// The base image matches the current box size and is filled with the water colour;
				// later drawing of the map goes onto this image through g.
				Image = new Bitmap(MapWidth, MapHeight);
				g = Graphics.FromImage(Image);
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.FillRectangle(new SolidBrush(Colors.WaterColor), new Rectangle(0, 0, MapWidth, MapHeight));

				// The airway label layer is kept separate from the base image and starts fully
				// transparent.
				_airwayLabelsBmp = new Bitmap(MapWidth, MapHeight);
				ag = Graphics.FromImage(_airwayLabelsBmp);
				ag.SmoothingMode = SmoothingMode.HighQuality;
				ag.FillRectangle(new SolidBrush(Color.Transparent), new Rectangle(0, 0, MapWidth, MapHeight));

				// Also recreates ConnAg, so the connecting airway labels are reset together with
				// the other layers.
				InitConnAirwayLabels();

				_WindBmp = new Bitmap(MapWidth, MapHeight);
				wg = Graphics.FromImage(_WindBmp);
				wg.SmoothingMode = SmoothingMode.HighQuality;
				wg.FillRectangle(new SolidBrush(Color.Transparent), new Rectangle(0, 0, MapWidth, MapHeight));
			}
			catch (Exception ex)
			{
				// Every method here wraps failures this way; the original exception is kept as the
				// inner exception.
				throw new Exception("Map - clsMap", ex);
			}
		}

		/// <summary>
		/// Creates the layer for connecting airway labels.
		/// </summary>
		public void InitConnAirwayLabels()
		{
			try
			{
				_ConnAirwayLabelsBmp = new Bitmap(MapWidth, MapHeight);
				ConnAg = Graphics.FromImage(_ConnAirwayLabelsBmp);
				ConnAg.FillRectangle(new SolidBrush(Color.Transparent), new Rectangle(0, 0, MapWidth, MapHeight));
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		/// <summary>
		/// Same as the three-argument overload with NoBuffer false.
		/// </summary>
		public void Initialize(clsPosition StartPos, clsPosition EndPos)
		{
			try
			{
				Initialize(StartPos, EndPos, false);
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		public void Initialize(clsPosition StartPos, clsPosition EndPos, bool NoBuffer)
		{
			try
			{
				// SetScale runs first so that MapData describes the new extent before the layers
				// are recreated and drawn on.
				FastroutingData.MapData.SetScale(StartPos, EndPos, NoBuffer);
				Initialize();
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		/// <summary>
		/// Draws the latitude and longitude grid and, when enabled, the grid mora values.
		/// </summary>
		private void CreateGrid()
		{
			// Draws latitude lines first, then longitude lines, and records the values of both so
			// that the MORA labels can be placed per cell afterwards.
			clsGridLine gridLine;
			clsMapPoint moraPoint, nextPoint;
			Point labelOffset;
			clsPosition[] linePositions = new clsPosition[2];
			float gridValue;
			int decimals;
			double step = 1d;
			string lineText;
			float topLatitude, bottomLatitude, upperLatitude, leftLongitude, rightLongitude;
			List<float> latitudes = new List<float>();
			List<float> longitudes = new List<float>();
			int latIndex, lonIndex, moraIndex, mora;
			float latitude, longitude;
			int latSpacing = 0;
			int lonSpacing = 0;
			StringFormat stringFormat = new StringFormat();
			try
			{
				// Removes any child controls from the box before redrawing the grid.
				Controls.Clear();
				// The MORA list is loaded once and kept in FastroutingData; GetGridMoraIndex
				// expects one entry per one-degree cell.
				if (FastroutingData.DataLists.GridMoraList.Count == 0)
				{
					LoadGridMoraFromSQL();
				}

				int lastLongitude;
				double latGrader = FastroutingData.MapData.LatGrader;
				// Grid spacing depends on LatGrader: above 13 gives 5 degree lines, above 4 gives
				// 1 degree and otherwise 0.5 degree.
				if (latGrader > 13d)
				{
					step = 5d;
					decimals = 0;
				}
				else if (latGrader > 4d)
				{
					step = 1d;
					decimals = 1;
				}
				else
				{
					step = 0.5;
					decimals = 1;
				}

				// The first line starts one step below the rounded bottom edge; for example,
				// bottom latitude 47.3 with step 5 and 0 decimals gives round(4.73) * 10 - 5 = 45,
				// and with step 1 and 1 decimal gives 47 - 1 = 46.
				gridValue = (float)(Math.Round((double)(FastroutingData.MapData.BottomLeftPosition.Latitude / 10f), decimals) * 10d - step);
				topLatitude = (float)(FastroutingData.MapData.TopRightPosition.Latitude);
				// A top latitude of exactly 0 is treated as the pole, and below 89 one extra
				// degree is added so that the last line lies beyond the edge.
				if (topLatitude == 0f)
				{
					topLatitude = 90f;
				}
				if (topLatitude <= 89f)
				{
					topLatitude++;
				}
				// Latitude lines reach one degree past each side so that they span the whole
				// visible width.
				leftLongitude = (float)(FastroutingData.MapData.BottomLeftPosition.Longitude - 1f);
				rightLongitude = (float)(FastroutingData.MapData.TopRightPosition.Longitude + 1f);

				while (gridValue < topLatitude)
				{
					linePositions[0] = new clsPosition(gridValue, leftLongitude);
					linePositions[1] = new clsPosition(gridValue, rightLongitude);
					lineText = linePositions[0].ToString(clsPosition.PositionFormats.Degrees, clsPosition.PositionParts.Latitude);
					gridLine = new clsGridLine(linePositions, lineText);
					DrawGridLine(gridLine);
					// Lines are drawn even outside plus or minus 90, but only latitudes in that
					// range are kept for the MORA labels.
					if (gridValue >= -90f && gridValue <= 90f)
					{
						latitudes.Add(gridValue);
					}
					// The pixel distance between the first two kept latitudes gives the cell
					// height used to centre the labels.
					if (latitudes.Count == 2)
					{
						clsMapPoint firstPoint = FastroutingData.MapData.NewMapPoint(new clsPosition(latitudes[0], leftLongitude));
						nextPoint = FastroutingData.MapData.NewMapPoint(new clsPosition(latitudes[1], leftLongitude));
						latSpacing = Math.Abs(firstPoint.y - nextPoint.y);
					}
					gridValue += (float)step;
					linePositions = new clsPosition[2];
				}

				gridValue = (float)(Math.Round((double)(FastroutingData.MapData.BottomLeftPosition.Longitude / 10f), decimals) * 10d - step);
				// The margin is the step rounded to an int; Math.Round(0.5) is 0 because it rounds
				// half to even, so the 0.5 degree grid gets no margin here.
				if (FastroutingData.MapData.BottomLeftPosition.Latitude - (int)Math.Round(step) > 90f)
				{
					bottomLatitude = 90f;
				}
				else if (FastroutingData.MapData.BottomLeftPosition.Latitude - (int)Math.Round(step) < -90f)
				{
					bottomLatitude = -90f;
				}
				else
				{
					bottomLatitude = (float)(FastroutingData.MapData.BottomLeftPosition.Latitude - (int)Math.Round(step));
				}
				if (FastroutingData.MapData.TopRightPosition.Latitude + (int)Math.Round(step) > 90f)
				{
					upperLatitude = 90f;
				}
				else if (FastroutingData.MapData.TopRightPosition.Latitude + (int)Math.Round(step) < -90f)
				{
					upperLatitude = -90f;
				}
				else
				{
					upperLatitude = (float)(FastroutingData.MapData.TopRightPosition.Latitude + (int)Math.Round(step));
				}
				// The bottom end is always lowered by one more degree, while the top end is raised
				// only when it stays at or below 90.
				bottomLatitude--;
				if (upperLatitude <= 89f)
				{
					upperLatitude++;
				}

				// Longitude lines continue one step past the right edge, which is the bottom-left
				// longitude plus LongGrader.
				lastLongitude = (int)Math.Round(FastroutingData.MapData.BottomLeftPosition.Longitude + FastroutingData.MapData.LongGrader + step);
				while (gridValue < lastLongitude)
				{
					linePositions[0] = new clsPosition(bottomLatitude, gridValue);
					linePositions[1] = new clsPosition(upperLatitude, gridValue);
					lineText = linePositions[0].ToString(clsPosition.PositionFormats.Degrees, clsPosition.PositionParts.Longitude);
					gridLine = new clsGridLine(linePositions, lineText);
					DrawGridLine(gridLine);
					longitudes.Add(gridValue);
					if (longitudes.Count == 2)
					{
						clsMapPoint firstPoint = FastroutingData.MapData.NewMapPoint(new clsPosition(bottomLatitude, longitudes[0]));
						nextPoint = FastroutingData.MapData.NewMapPoint(new clsPosition(bottomLatitude, longitudes[1]));
						lonSpacing = Math.Abs(firstPoint.x - nextPoint.x);
					}
					gridValue += (float)step;
					linePositions = new clsPosition[2];
				}

				if (ViewHandler.LoadGRIDMora)
				{
					// For the 1 and 0.5 degree grids there is one label per grid cell, taken from
					// the whole-degree cell the line belongs to.
					if (step == 0.5 || step == 1d)
					{
						int moraLatitude = 0;
						int moraLongitude = 0;
						for (latIndex = 0; latIndex <= latitudes.Count - 1; latIndex++)
						{
							latitude = latitudes[latIndex];
							// Only whole-degree values update the MORA row and column, so a
							// half-degree line reuses the last whole degree; both start at 0.
							if (latitude - (int)Math.Round((double)latitude) == 0f)
							{
								moraLatitude = (int)Math.Round((double)latitude);
							}
							for (lonIndex = 0; lonIndex <= longitudes.Count - 1; lonIndex++)
							{
								longitude = longitudes[lonIndex];
								if (longitude - (int)Math.Round((double)longitude) == 0f)
								{
									moraLongitude = (int)Math.Round((double)longitude);
								}
								moraIndex = GetGridMoraIndex(moraLatitude, moraLongitude);
								mora = FastroutingData.DataLists.GridMoraList[moraIndex];
								// Longitudes above 180 are wrapped only for placing the label,
								// after the MORA index has been taken.
								if (longitude > 180f)
								{
									longitude -= 360f;
								}
								moraPoint = FastroutingData.MapData.NewMapPoint(new clsPosition(latitude, longitude));
								SizeF textSize = g.MeasureString(mora.ToString(), new Font(LabelFont.FontFamily, 15f), Size, stringFormat);
								// Centres the text in the cell: half the cell width to the right
								// and half the cell height upwards, since y grows downward on
								// screen.
								labelOffset = new Point((int)Math.Round(lonSpacing / 2d - textSize.Width / 2f), (int)Math.Round(-latSpacing / 2d - textSize.Height / 2f));
								DrawLabel(new Point(moraPoint.x, moraPoint.y), mora.ToString(), 15, labelOffset, Colors.GridMoraColor);
							}
						}
					}
					else if (step == 5d)
					{
						// On the 5 degree grid each label shows the highest MORA of the 5 by 5
						// one-degree cells starting at the line crossing.
						int cellLatitude, cellLongitude, maxMora, latOffset, lonOffset;
						for (latIndex = 0; latIndex <= latitudes.Count - 1; latIndex++)
						{
							latitude = latitudes[latIndex];
							for (lonIndex = 0; lonIndex <= longitudes.Count - 1; lonIndex++)
							{
								longitude = longitudes[lonIndex];
								maxMora = -1;
								for (latOffset = 0; latOffset <= 4; latOffset++)
								{
									cellLatitude = (int)Math.Round((double)(latitude + latOffset));
									// Cells at latitude 89 or above are skipped; if every row is
									// skipped, maxMora stays -1 and -1 is drawn.
									if (cellLatitude < 89)
									{
										for (lonOffset = 0; lonOffset <= 4; lonOffset++)
										{
											cellLongitude = (int)Math.Round((double)(longitude + lonOffset));
											// Wraps to the western hemisphere: 181 becomes -(180 -
											// 0) = -180 and 185 becomes -176.
											if (cellLongitude > 180)
											{
												cellLongitude = -(180 - (cellLongitude - 181));
											}
											moraIndex = GetGridMoraIndex(cellLatitude, cellLongitude);
											mora = FastroutingData.DataLists.GridMoraList[moraIndex];
											if (mora > maxMora)
											{
												maxMora = mora;
											}
										}
									}
								}
								if (longitude > 180f)
								{
									longitude -= 360f;
								}
								moraPoint = FastroutingData.MapData.NewMapPoint(new clsPosition(latitude, longitude));
								SizeF textSize = g.MeasureString(maxMora.ToString(), new Font(LabelFont.FontFamily, 15f), Size, stringFormat);
								labelOffset = new Point((int)Math.Round(lonSpacing / 2d - textSize.Width / 2f), (int)Math.Round(-latSpacing / 2d - textSize.Height / 2f));
								DrawLabel(new Point(moraPoint.x, moraPoint.y), maxMora.ToString(), 15, labelOffset, Colors.GridMoraColor);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		/// <summary>
		/// Fills the list of positions where the wind is shown.
		/// </summary>
		private void CreateWindPositions()
		{
			// Builds a one-degree grid of wind positions over the visible area, or a two-degree
			// grid along each row when LongGrader exceeds 50.
			float latitude, longitude, topLatitude;
			float step = 1f;
			try
			{
				WindPositions.Clear();
				// The start latitude is computed while step is still 1, so for example a bottom
				// edge of 47.3 starts the rows at 46 whichever step follows.
				latitude = (float)(Math.Round((double)(FastroutingData.MapData.BottomLeftPosition.Latitude / 10f), 1) * 10d - step);
				topLatitude = (float)(FastroutingData.MapData.TopRightPosition.Latitude);
				if (topLatitude == 0f)
				{
					topLatitude = 90f;
				}
				if (FastroutingData.MapData.LongGrader > 50d)
				{
					step = 2f;
				}
				while (latitude < topLatitude)
				{
					// Each row runs from one step left of the rounded left edge to one step past
					// the right edge.
					for (longitude = (float)(Math.Round((double)(FastroutingData.MapData.BottomLeftPosition.Longitude / 10f), 1) * 10d - step); longitude < FastroutingData.MapData.BottomLeftPosition.Longitude + FastroutingData.MapData.LongGrader + step; longitude += step)
					{
						clsPosition position = new clsPosition(latitude, longitude);
						WindPositions.Add(position);
					}
					latitude += step;
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		/// <summary>
		/// Converts a whole-degree cell to a row-major index with 360 columns per degree of
		/// latitude: latitude -90 is row 0 and longitude -180 is column 0, so latitude 10 and
		/// longitude 20 give 180 + 20 + 100 * 360 = 36200.
		/// </summary>
		private int GetGridMoraIndex(int Lat, int Lon)
		{
			int latitudeRow;
			int columns = 360;
			try
			{
				latitudeRow = 90 + Lat;
				return 180 + Lon + latitudeRow * columns;
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		private void CreateGreatCircle(clsPosition StartPosition, clsPosition EndPosition)
		{
			try
			{
				// Tracks shorter than 1 in GCDistanceTo units are not drawn.
				if (StartPosition.GCDistanceTo(EndPosition) >= 1d)
				{
					CreateGreatCircle(StartPosition, EndPosition, Colors.GreatCircleColor);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		private void CreateGreatCircle(clsPosition StartPosition, clsPosition EndPosition, Color Color)
		{
			int index;
			clsPosition currentPosition, previousPosition;
			int segments = 100;
			try
			{
				// The route course is set only while it is still 0, so the first great circle
				// drawn (ADEP to DEST in the parameterless overload) keeps it.
				if (FastroutingData.MapData.GCRouteCourse == 0d)
				{
					FastroutingData.MapData.GCRouteCourse = StartPosition.CourseTo(EndPosition);
				}
				previousPosition = StartPosition;
				GCTrack.Add(previousPosition);
				// Draws 100 segments through 99 intermediate points; GCTrack gains 101 positions
				// per call and is not cleared here, so repeated calls add to it.
				for (index = 1; index <= segments - 1; index++)
				{
					currentPosition = StartPosition.FindIntermediateGCPosition(EndPosition, index, segments);
					GCTrack.Add(currentPosition);
					NewGreatCircleLine(previousPosition, currentPosition, "GC" + index.ToString(), Color);
					previousPosition = currentPosition;
				}
				currentPosition = EndPosition;
				GCTrack.Add(currentPosition);
				// After the loop index is 100, so the final segment is named GC101 and no segment
				// is named GC100.
				NewGreatCircleLine(previousPosition, currentPosition, "GC" + (index + 1).ToString(), Color);
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		private void CreateGreatCircle()
		{
			try
			{
				if (FastroutingData.StartData.ADEP != null && FastroutingData.StartData.DEST != null)
				{
					// The departure to destination track uses the default colour and the minimum
					// distance check.
					CreateGreatCircle(FastroutingData.StartData.ADEP.Position, FastroutingData.StartData.DEST.Position);
				}
				if (FastroutingData.StartData.DEST != null && FastroutingData.StartData.ALT1 != null)
				{
					// Alternate tracks are drawn in green directly, without the minimum distance
					// check.
					CreateGreatCircle(FastroutingData.StartData.DEST.Position, FastroutingData.StartData.ALT1.Position, Color.Green);
				}
				if (FastroutingData.StartData.DEST != null && FastroutingData.StartData.ALT2 != null)
				{
					CreateGreatCircle(FastroutingData.StartData.DEST.Position, FastroutingData.StartData.ALT2.Position, Color.Green);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		private double Cosinus(double Angle)
		{
			try
			{
				// Takes degrees, for example 60 gives cos(PI / 3) = 0.5.
				return Math.Cos(Angle * PI / 180d);
			}
			catch (Exception ex)
			{
				throw new Exception("Error in clsPosition.Cosinus", ex);
			}
		}

		#endregion

		#region Mouse Handling

		private void clsMap_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				// Mouse movement is ignored while Loading is set.
				if (!Loading)
				{
					// The y value is flipped because map coordinates grow upwards from the bottom
					// of the box.
					CurrentPos = FastroutingData.MapData.NewMapPoint(new clsPoint(e.X, MapHeight - e.Y));
					Map_PositionMove?.Invoke(CurrentPos);
					Map_MouseMove?.Invoke(CurrentPos);
					// A drag starts only when the pointer leaves the drag box with the left button
					// held and a press still pending; clearing Map_Mouse_Clicked makes mouse-up
					// raise a drop instead of a click.
					if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
					{
						if (e.Button == MouseButtons.Left && Map_Mouse_Clicked)
						{
							Map_Mouse_Clicked = false;
							StartDragDrop = true;
						}
					}
					else if (StartDragDrop)
					{
						StartDragDrop = false;
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		private void clsMap_DragDrop()
		{
			try
			{
				StartDragDrop = false;
				// ClickPos has been set to the release point by clsMap_MouseUp just before this
				// call.
				Map_DragDrop?.Invoke(ClickPos.Position);
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		private void clsMap_MouseDown(object sender, MouseEventArgs e)
		{
			Size dragSize = SystemInformation.DragSize;
			try
			{
				// Set for every button, but the click position and the drag box are recorded only
				// for the left button.
				Map_Mouse_Clicked = true;
				if (e.Button == MouseButtons.Left)
				{
					ClickPos = FastroutingData.MapData.NewMapPoint(new clsPoint(e.X, MapHeight - e.Y));
					Map_MouseZoomStart?.Invoke(ClickPos.Position, e);
					// For example, with a 4 by 4 drag size and a press at (100, 50) the box is
					// (98, 48, 4, 4).
					dragBoxFromMouseDown = new Rectangle(new Point((int)Math.Round(e.X - dragSize.Width / 2d), (int)Math.Round(e.Y - dragSize.Height / 2d)), dragSize);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		private void clsMap_MouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				if (Map_Mouse_Clicked)
				{
					if (CurrentPos != null)
					{
						// The click reports the last mouse-move position, not the release point,
						// and no click is raised while no move has been seen.
						Map_Clicked?.Invoke(CurrentPos.Position, e);
					}
					dragBoxFromMouseDown = Rectangle.Empty;
					Map_Mouse_Clicked = false;
				}
				else if (StartDragDrop)
				{
					StartDragDrop = false;
					ClickPos = FastroutingData.MapData.NewMapPoint(new clsPoint(e.X, MapHeight - e.Y));
					clsMap_DragDrop();
					Map_Mouse_Clicked = false;
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Map - clsMap", ex);
			}
		}

		#endregion

		#region Fastrouting Handling


		/// <summary>
		/// Fastrouting actions
		/// </summary>
		/// <param name="ActionText">The action text.</param>
		public void Fastrouting_Action(string ActionText)
		{
			try
			{
				Map_Action?.Invoke(ActionText);
			}
			catch (Exception e)
			{
				// Only the text of the failure is kept, without the original as inner exception.
				throw new Exception(e.ToString());
			}
		}

		#endregion

		#region PictureBox Wrapping

		public bool AllowDrop
		{
			get
			{
				return PBox.AllowDrop;
			}
			set
			{
				PBox.AllowDrop = value;
			}
		}

		/// <summary>
		/// Width and height are read live from the box, while the layers keep the size they had at
		/// Initialize until it runs again.
		/// </summary>
		private int MapWidth
		{
			get
			{
				return PBox.Width;
			}
		}

		public int MapHeight
		{
			get
			{
				return PBox.Height;
			}
		}

		public Size Size
		{
			get
			{
				return PBox.Size;
			}
			set
			{
				PBox.Size = value;
			}
		}

		public Point Location
		{
			get
			{
				return PBox.Location;
			}
			set
			{
				PBox.Location = value;
			}
		}

		public bool TabStop
		{
			get
			{
				return PBox.TabStop;
			}
			set
			{
				PBox.TabStop = value;
			}
		}

		public DockStyle Dock
		{
			get
			{
				return PBox.Dock;
			}
			set
			{
				PBox.Dock = value;
			}
		}

		public int TabIndex
		{
			get
			{
				return PBox.TabIndex;
			}
			set
			{
				PBox.TabIndex = value;
			}
		}

		public Bitmap Image
		{
			get
			{
				return (Bitmap)PBox.Image;
			}
			set
			{
				PBox.Image = value;
			}
		}

		public string Name
		{
			get
			{
				return PBox.Name;
			}
			set
			{
				PBox.Name = value;
			}
		}

		public Control.ControlCollection Controls
		{
			get
			{
				return PBox.Controls;
			}
		}

		public void Refresh()
		{
			PBox.Refresh();
		}

		#endregion

		#region Finding

		/// <summary>
		/// Finds the airports in the given id list as map items.
		/// </summary>
		/// <param name="IdList">The id list.</param>
		public List<clsMapItem> FindAPTs(string IdList)
		{
			List<clsMapItem> List = new List<clsMapItem>();
			try
			{
				// A null or empty list returns an empty result without loading anything; otherwise
				// each loaded airport is wrapped in its own map item.
				if (!string.IsNullOrEmpty(IdList))
				{
					LoadAPTFromSQL(IdList).ForEach(apt => List.Add(new clsMapItem(apt)));
				}
				return List;
			}
			catch (Exception e)
			{
				throw new Exception("Map - clsMap", e);
			}
		}

		#endregion
	}
}
