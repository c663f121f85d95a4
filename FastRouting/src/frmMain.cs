using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Map;
using PPSData;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using FastroutingData = PPSData.FastroutingData;

namespace FastRouting
{
    /// <summary>
    /// The FastRouting map window: Map's clsMap drawing in a PictureBox, the start data's route drawn
    /// on it, menus opening the dialogs. Closing it ends the program.
    /// </summary>
    public class frmMain : Form
    {
        public delegate void MapActionEventHandler(string Action);
        public event MapActionEventHandler MapAction;

        public clsMap Map { get; private set; }
        /// <summary>The start data of the last automatic route search.</summary>
        public static AutorouteClasses.clsAutorouteStartData AutoRouteStartData;
        /// <summary>The points the automatic routes must go via, and must not.</summary>
        public static List<clsMapItem> AutorouteViaList = new List<clsMapItem>();
        public static List<clsMapItem> AutorouteNotViaList = new List<clsMapItem>();
        /// <summary>The length (NM) of the last automatic route drawn.</summary>
        public double AutorouteDistance;
        /// <summary>The routes the automatic route searches found, as the routes list shows them.</summary>
        public List<AutorouteClasses.clsRoute> AutorouteRoutes { get; } = new List<AutorouteClasses.clsRoute>();
        /// <summary>The actions of this session, as the action log dialog shows them.</summary>
        public List<string> Actions { get; } = new List<string>();

        private readonly MenuStrip mnuMain = new MenuStrip();
        private readonly StatusStrip stsMain = new StatusStrip();
        private readonly ToolStripStatusLabel lblStatus = new ToolStripStatusLabel();
        private readonly ToolStripMenuItem mnuUndo = new ToolStripMenuItem("&Undo") { Enabled = false, ShortcutKeys = Keys.Control | Keys.Z };
        private readonly Stack<clsUndoAction> m_UndoActions = new Stack<clsUndoAction>();
        private Rectangle m_Bounds = Rectangle.Empty;
        private bool m_Maximized;

        public frmMain()
        {
            Icon = My.Resources.Resources.FastRouting;
            Size = new Size(1000, 700);
            stsMain.Items.Add(lblStatus);
            ToolStripMenuItem mnuFile = new ToolStripMenuItem("&File");
            mnuFile.DropDownItems.Add("&Accept route", null, (s, e) => AcceptRoute());
            mnuFile.DropDownItems.Add("E&xit", null, (s, e) => Close());
            ToolStripMenuItem mnuEdit = new ToolStripMenuItem("&Edit");
            mnuEdit.DropDownItems.Add(mnuUndo);
            mnuUndo.Click += (s, e) => Undo();
            ToolStripMenuItem mnuView = new ToolStripMenuItem("&View");
            mnuView.DropDownItems.Add("&Actions...", null, (s, e) => ShowActions());
            mnuView.DropDownItems.Add("&Items...", null, (s, e) => ShowLayers(new frmShowItems()));
            mnuView.DropDownItems.Add("&Restricted area types...", null, (s, e) => ShowLayers(new frmShowRestrAreaTypes()));
            ToolStripMenuItem mnuNav = new ToolStripMenuItem("&Navigation");
            mnuNav.DropDownItems.Add("&Airway info...", null, (s, e) => new frmAirwayInfo().Show(this));
            mnuNav.DropDownItems.Add("&Find NAV...", null, (s, e) => FindNAV());
            mnuNav.DropDownItems.Add("&Common airway...", null, (s, e) => ShowDialogOf(new frmCommonAwy()));
            mnuNav.DropDownItems.Add("&User defined waypoint...", null, (s, e) => CreateUserDefinedWaypoint());
            mnuNav.DropDownItems.Add("User defined waypoint at &radial/distance...", null, (s, e) => DrawUsrDefinedWaypoint());
            mnuNav.DropDownItems.Add("ADEP &WX/NOTAMs...", null, (s, e) => ShowAPTWXNotam(FastroutingData.StartData.StrAdep));
            mnuNav.DropDownItems.Add("DEST W&X/NOTAMs...", null, (s, e) => ShowAPTWXNotam(FastroutingData.StartData.StrDest));
            ToolStripMenuItem mnuRoute = new ToolStripMenuItem("&Route");
            mnuRoute.DropDownItems.Add("&Flight level...", null, (s, e) => SelectFlightLevel());
            mnuRoute.DropDownItems.Add("Route &items...", null, (s, e) => SelectRouteItems());
            mnuRoute.DropDownItems.Add("&Autoroute...", null, (s, e) => StartAutoRoute());
            mnuRoute.DropDownItems.Add("Auto&routes found...", null, (s, e) => ShowDialogOf(new frmRoutes { Routes = AutorouteRoutes }));
            mnuRoute.DropDownItems.Add("&Via/not via...", null, (s, e) => AddAutorouteViaNotVia());
            mnuRoute.DropDownItems.Add("&Standard via/not via...", null, (s, e) => AddCSVViaNotVia());
            mnuMain.Items.AddRange(new ToolStripItem[] { mnuFile, mnuEdit, mnuView, mnuNav, mnuRoute });
            Controls.Add(stsMain);
            Controls.Add(mnuMain);
            MainMenuStrip = mnuMain;
            FormClosing += (s, e) => SaveSizeAndLocation();
            // Main runs the message loop without a main form: closing this window ends it.
            FormClosed += (s, e) => Application.Exit();
        }

        /// <summary>
        /// Hands the route to the program that started FastRouting: SelnoTix.Legacy's result file in the output
        /// folder, in the start INI's lines; the ATC route is the first point after ADEP, then each
        /// airway and point up to the last before DEST.
        /// </summary>
        public void AcceptRoute()
        {
            clsRouteObjects Route = FastroutingData.StartData.RouteObjects;
            int First = Route.Count() > 0 && Route.Items[0].Type == MapItemType.APT ? 1 : 0;
            IEnumerable<System.Data.DataRow> Rows = FastroutingData.StartData.RouteDataSet.Tables[0].Rows.Cast<System.Data.DataRow>().Skip(First).Take(RouteEnd(Route) - First);
            string ATCRoute = string.Join(" ", Rows.Select((r, i) => i == 0 ? r[1].ToString() : r[0] + " " + r[1]));
            System.IO.File.WriteAllLines(System.IO.Path.Combine(FastroutingData.StartData.OutputDir, SelnoTix.Legacy.MFileLocationsManager.Instance().FastroutingResultFileName()), new[] {
                "ADEP;" + FastroutingData.StartData.StrAdep, "DEST;" + FastroutingData.StartData.StrDest, "FLIGHTLEVEL;" + FastroutingData.StartData.FlightLevel, "ATCROUTE;" + ATCRoute });
            Fastrouting_Action("Route accepted: " + ATCRoute);
        }

        /// <summary>Shows the session's action log, which the dialog prints, copies or clears.</summary>
        private void ShowActions()
        {
            frmShowActions Frm = new frmShowActions();
            Frm.lstActions.DataSource = new List<string>(Actions);
            ShowDialogOf(Frm);
        }

        /// <summary>The map layers a view dialog toggles: the map drawn again when it closes with OK.</summary>
        public void ShowLayers(Form Frm)
        {
            ShowDialogOf(Frm);
            if (Frm.DialogResult != DialogResult.OK) return;
            Map.Initialize();
            Map.UpdateMap(FastroutingData.StartData.RouteObjects);
            Map.DrawRouteItems(FastroutingData.StartData.RouteObjects);
            Map.Refresh();
        }

        /// <summary>A user-defined waypoint at a radial and distance from the current item (else the route's first).</summary>
        public void DrawUsrDefinedWaypoint()
        {
            clsMapItem RefItem = PPSData.FastroutingData.Common.CurrentItem ?? FastroutingData.StartData.RouteObjects?.Items?.FirstOrDefault();
            if (RefItem == null) return;
            ShowDialogOf(new frmDrawUsrDefinedWaypoint { RefItem = RefItem, ItemId = RefItem.Id });
        }

        /// <summary>The weather and NOTAMs of an airport, from the web services.</summary>
        public void ShowAPTWXNotam(string APTId)
        {
            new frmAPTWXNotam { APTId = APTId, User = FastroutingData.StartData.CurrentUser }.Show(this);
        }

        /// <summary>The flight level of the route, chosen in the list that opens on the current one.</summary>
        public void SelectFlightLevel()
        {
            frmSelectFlightLevel Frm = new frmSelectFlightLevel { CurrentFL = FastroutingData.StartData.FlightLevel };
            ShowDialogOf(Frm);
            if (Frm.DialogResult != DialogResult.OK || Frm.CurrentFL == FastroutingData.StartData.FlightLevel) return;
            FastroutingData.StartData.FlightLevel = Frm.CurrentFL;
            Fastrouting_Action("Flight level FL" + Frm.CurrentFL);
        }

        /// <summary>The items of the route that are chosen (checked in the list of the route's items).</summary>
        public List<string> SelectedRouteItems { get; private set; } = new List<string>();

        public void SelectRouteItems()
        {
            frmSelectRouteItems Frm = new frmSelectRouteItems { RouteObjects = FastroutingData.StartData.RouteObjects?.Items ?? new List<clsMapItem>(), SelectedItems = SelectedRouteItems };
            ShowDialogOf(Frm);
            if (Frm.DialogResult != DialogResult.OK) return;
            SelectedRouteItems = Frm.chkRouteItems.CheckedItems.Cast<string>().ToList();
            Fastrouting_Action("Route items selected: " + string.Join(", ", SelectedRouteItems));
        }

        /// <summary>
        /// Searches automatic routes from ADEP to DEST (the dialog shows the progress), keeps the
        /// shortest for the routes list and draws it.
        /// </summary>
        public void StartAutoRoute()
        {
            frmStartAutoRoute Frm = new frmStartAutoRoute();
            ShowDialogOf(Frm);
            // The dialog shows the map's actions while it is open.
            foreach (MapActionEventHandler Handler in MapAction?.GetInvocationList() ?? new Delegate[0])
                if (Handler.Target == Frm) MapAction -= Handler;
            AutorouteClasses.clsRoute Route = Frm.GetShortestRoute();
            if (Route == null || !Route.Complete)
            {
                Fastrouting_Action("No route found");
                return;
            }
            if (!AutorouteRoutes.Any(r => r.ToString() == Route.ToString())) AutorouteRoutes.Add(Route);
            AutorouteDistance = Route.RouteDistance;
            DrawRoute(Route);
            Fastrouting_Action("Route found: " + Route);
        }

        public void LoadUDWP(ASInterfaces.UserInterfaces.IUser User)
        {
            Map.LoadUDWP(User);
        }

        public void LoadSIDSTARAvlb(clsAPT ADEP, clsAPT DEST)
        {
            Map.LoadSIDSTARAvlb(ADEP, DEST);
        }

        private void ShowDialogOf(Form Frm)
        {
            try
            {
                Frm.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        #region Size and location
        /// <summary>Reads the window's last bounds from the user settings.</summary>
        public void ReadSizeAndLocation()
        {
            m_Bounds = My.MySettingsProperty.Settings.MainBounds;
            m_Maximized = My.MySettingsProperty.Settings.MainMaximized;
        }

        /// <summary>Puts the window where it was, if that is still on a screen.</summary>
        public void SetLocation()
        {
            if (!m_Bounds.IsEmpty && Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(m_Bounds)))
            {
                StartPosition = FormStartPosition.Manual;
                Bounds = m_Bounds;
            }
            if (m_Maximized) WindowState = FormWindowState.Maximized;
        }

        private void SaveSizeAndLocation()
        {
            My.MySettingsProperty.Settings.MainMaximized = WindowState == FormWindowState.Maximized;
            My.MySettingsProperty.Settings.MainBounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
            My.MySettingsProperty.Settings.Save();
        }
        #endregion

        #region Loading
        /// <summary>Creates the map in the window and loads the departure and destination airports.</summary>
        public void LoadForm()
        {
            Map = new clsMap(FastroutingData.StartData.CurrentUser, this);
            Map.Map_Action += Fastrouting_Action;
            Map.Map_Clicked += Map_Clicked;
            Map.PBox.Dock = DockStyle.Fill;
            Map.PBox.BringToFront();
            // The basic data (the account's avoided FIRs, distance method, autoroute settings, views).
            Map.LoadStam();
            PPSData.FastroutingData.RouteData.MakeFLLists();
            if (FastroutingData.StartData.ADEP == null && !string.IsNullOrEmpty(FastroutingData.StartData.StrAdep))
                FastroutingData.StartData.ADEP = Map.FindAPT(FastroutingData.StartData.StrAdep);
            if (FastroutingData.StartData.DEST == null && !string.IsNullOrEmpty(FastroutingData.StartData.StrDest))
                FastroutingData.StartData.DEST = Map.FindAPT(FastroutingData.StartData.StrDest);
            if (FastroutingData.StartData.ADEP != null)
                FastroutingData.StartData.ADEPAirwayRefPosition = FastroutingData.StartData.ADEP.Position;
            if (FastroutingData.StartData.DEST != null)
                FastroutingData.StartData.DESTAirwayRefPosition = FastroutingData.StartData.DEST.Position;
        }

        /// <summary>Shows the window and draws the map's layers and the start data's route on it.</summary>
        public void Start()
        {
            Text = My.MySettingsProperty.Settings.FastroutingApplicationTitle + " " + FastroutingData.StartData.StrAdep + " - " + FastroutingData.StartData.StrDest;
            Visible = true;
            Application.DoEvents();
            List<string> Airways = new List<string>();
            clsRouteObjects Route = StartRoute(Airways);
            List<clsPosition> Positions = (Route.Items ?? new List<clsMapItem>()).Select(i => i.Position).Where(p => p != null).ToList();
            // Showing an airway: the map covers the airway.
            if (FastroutingData.StartData.StartUpMode == FastroutingMode.ShowAirway && FastroutingData.StartData.NAVDataSet != null)
                Positions.AddRange(NAVDataHelper.Instance(FastroutingData.StartData.NAVDataSet).GetAllNAVAirways()
                    .Where(a => FastroutingData.StartData.AirwayMainId > 0 ? a.Id == FastroutingData.StartData.AirwayMainId : a.Identifier == FastroutingData.StartData.AirwayId)
                    .SelectMany(a => a.Segments).SelectMany(g => new[] { g.From, g.To }).Where(p => p?.Position != null)
                    .Select(p => new clsPosition(p.Position.Latitude, p.Position.Longitude)));
            if (Positions.Count == 0) Positions.Add(new clsPosition(50, 10));
            Map.Initialize(new clsPosition(Positions.Min(p => p.Latitude) - 1, Positions.Min(p => p.Longitude) - 1), new clsPosition(Positions.Max(p => p.Latitude) + 1, Positions.Max(p => p.Longitude) + 1));
            SetRoute(Route, Airways);
            // Showing an airway: no ADEP or DEST, so only the airway is drawn.
            if (FastroutingData.StartData.StartUpMode != FastroutingMode.ShowAirway)
                Map.UpdateMap(Route);
            Map.DrawRouteItems(Route);
            if (FastroutingData.StartData.StartUpMode == FastroutingMode.ShowAirway)
            {
                if (FastroutingData.StartData.AirwayMainId > 0)
                    Map.DrawAWYByMainIdFromSQL(FastroutingData.StartData.AirwayMainId);
                else if (!string.IsNullOrEmpty(FastroutingData.StartData.AirwayId))
                    Map.DrawAWYFromSQL(FastroutingData.StartData.AirwayId);
            }
            Map.Refresh();
        }

        /// <summary>Draws one airway (the airway info dialog's choice).</summary>
        public void DrawAirway(clsAirWay Airway)
        {
            if (Airway == null) return;
            Map.DrawAirWay(Airway, null);
            Map.Refresh();
        }

        /// <summary>Shows where a waypoint at Radial/Distance (NM) from RefPos would lie.</summary>
        public void DrawUserDefinedWaypoint(clsPosition RefPos, float Radial, float Distance)
        {
            clsPosition Pos = RefPos.DistanceCourse(Distance, Radial);
            Map.NewRubberbandLine(RefPos, Pos, "UDWP");
            Map.NewZoomCross(Pos, "UDWP");
            Map.Refresh();
        }

        /// <summary>Puts a user-defined waypoint at Radial/Distance (NM) from RefPos into the route before DEST.</summary>
        public void CreateUserDefinedWaypoint(clsPosition RefPos, float Radial, float Distance)
        {
            clsPosition Pos = RefPos.DistanceCourse(Distance, Radial);
            clsMapItem Item = new clsMapItem(new clsUDWP(Pos, string.Format("R{0:000}D{1:000}", Radial, Distance)));
            InsertRouteItem(Item, "DCT", "user defined waypoint");
            Fastrouting_Action("User defined waypoint " + Item.Id + " created");
        }

        /// <summary>A user-defined waypoint with the ident, ICAO area, name and position entered, put into the route before DEST.</summary>
        public void CreateUserDefinedWaypoint()
        {
            frmCreateUserDefinedWaypoint Frm = new frmCreateUserDefinedWaypoint();
            ShowDialogOf(Frm);
            if (Frm.DialogResult != DialogResult.OK || Frm.Pos == null) return;
            clsMapItem Item = Map.NAVDataHelperInstance.CreateUserDefinedWaypoint(Frm.txtIdent.Text.Trim().ToUpperInvariant(), Frm.Pos);
            ((clsNAVItem)Item.Item).Name = Frm.txtName.Text;
            ((clsNAVItem)Item.Item).Icao = Frm.txtIcao.Text.ToUpperInvariant();
            InsertRouteItem(Item, "DCT", "user defined waypoint");
            Fastrouting_Action("User defined waypoint " + Item.Id + " created");
        }

        /// <summary>Where a new item goes into the route: before DEST.</summary>
        private static int RouteEnd(clsRouteObjects Route)
        {
            return Route.Count() > 0 && Route.Items[Route.Count() - 1].Type == MapItemType.APT ? Route.Count() - 1 : Route.Count();
        }

        /// <summary>Puts Item into the route before DEST, reached by Airway (DEST then DCT), and draws the route.</summary>
        private void InsertRouteItem(clsMapItem Item, string Airway, string Text)
        {
            clsRouteObjects Route = FastroutingData.StartData.RouteObjects;
            AddUndoAction(UndoActionType.InsertItem, Text, Route.Clone());
            List<string> Airways = FastroutingData.StartData.RouteDataSet.Tables[0].Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()).ToList();
            int Index = RouteEnd(Route);
            Route.Insert(Index, Item);
            Airways.Insert(Index, Airway);
            if (Index + 1 < Airways.Count) Airways[Index + 1] = "DCT";
            SetRoute(Route, Airways);
            Map.DrawRouteItems(Route);
            Map.Refresh();
        }

        #region Map click
        /// <summary>
        /// A click on the map picks the navaids near it (frmChooseObject chooses among several).
        /// Left button: the navaid joins the route. Right button: frmSelectAirway chooses among the
        /// airways through it; that one is drawn and preferred for the next point.
        /// </summary>
        public void Map_Clicked(clsPosition Pos, MouseEventArgs e)
        {
            try
            {
                frmChooseObject FrmObject = new frmChooseObject { RefPos = Pos };
                FrmObject.Itemlist = Map.NAVDataHelperInstance.LoadNAVMapItemsFromSQL(FastroutingData.MapData.BottomLeftPosition, FastroutingData.MapData.TopRightPosition, Pos, FastroutingData.StartData.FindNavPrecision, FastroutingData.StartData.FlightLevel);
                ShowDialogOf(FrmObject);
                clsMapItem Item = FrmObject.DialogResult == DialogResult.OK ? FrmObject.Result : null;
                if (Item == null) return;
                if (e.Button == MouseButtons.Right)
                    SelectAirway(Item);
                else
                    AddToRoute(Item, Pos);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Item into the route before DEST, on the airway it shares with the item before it (the
        /// airway selected before, else frmChooseConnAwy chooses among several), else DCT.
        /// </summary>
        public void AddToRoute(clsMapItem Item, clsPosition Pos)
        {
            try
            {
                clsRouteObjects Route = FastroutingData.StartData.RouteObjects;
                clsMapItem Prev = RouteEnd(Route) > 0 ? Route.Items[RouteEnd(Route) - 1] : null;
                List<string> PrevAirways = Prev == null ? new List<string>() : Map.NAVDataHelperInstance.GetConnectingAirways(Prev.Id).Select(a => a.Id).ToList();
                List<clsAirWay> Common = Map.NAVDataHelperInstance.GetConnectingAirways(Item.Id).Where(a => PrevAirways.Contains(a.Id)).GroupBy(a => a.Id).Select(g => g.First()).ToList();
                clsAirWay Airway = Common.FirstOrDefault(a => a.Id == Map.PreferredAwy) ?? (Common.Count == 1 ? Common[0] : null);
                if (Airway == null && Common.Count > 1)
                {
                    frmChooseConnAwy FrmAwy = new frmChooseConnAwy { FromItem = Prev, ToItem = Item, RefPos = Pos, Itemlist = Common };
                    ShowDialogOf(FrmAwy);
                    if (FrmAwy.DialogResult != DialogResult.OK) return;
                    Airway = FrmAwy.Result;
                }
                string AirwayId = Airway?.Id ?? "DCT";
                InsertRouteItem(Item, AirwayId, Item.Id);
                Fastrouting_Action(Item.Id + " (" + AirwayId + ") added to the route");
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Finds a navaid by id (frmSelectNav chooses among several with it), else an airport, and
        /// marks it on the map; Find and select also puts it into the route as a click on it does.
        /// </summary>
        public void FindNAV()
        {
            frmFindNAV Frm = new frmFindNAV();
            ShowDialogOf(Frm);
            if (Frm.DialogResult != DialogResult.OK && Frm.DialogResult != DialogResult.Yes) return;
            string Id = Frm.txtNAVId.Text.Trim();
            int Number;
            using (frmCommonAwy FrmAwy = new frmCommonAwy()) Number = FrmAwy.FindWaypointNumber(Id);
            clsMapItem Item = Number > 0 ? Map.NAVDataHelperInstance.LoadNAVMapItemsFromSQL(Number) : Map.NAVDataHelperInstance.FindAptItem(Id);
            if (Item == null)
            {
                Fastrouting_Action(Id + " not found");
                return;
            }
            ShowItemOnMap(Item);
            if (Frm.DialogResult == DialogResult.Yes) AddToRoute(Item, Item.Position);
        }

        /// <summary>The airways through Item; the one chosen is drawn and preferred for the next point.</summary>
        public void SelectAirway(clsMapItem Item)
        {
            frmSelectAirway Frm = new frmSelectAirway();
            Frm.cmbAwyId.Items.AddRange(Map.NAVDataHelperInstance.GetConnectingAirways(Item.Id).ToArray());
            ShowDialogOf(Frm);
            if (Frm.DialogResult != DialogResult.OK || Frm.Result == null) return;
            Map.PreferredAwy = Frm.Result.Id;
            DrawAirway(Frm.Result);
            Fastrouting_Action("Airway " + Frm.Result.Id + " selected");
        }
        #endregion

        #region Via/not via
        /// <summary>A point the automatic routes must go via, or must not.</summary>
        public void AddAutorouteViaNotVia()
        {
            frmAutorouteAddNew Frm = new frmAutorouteAddNew();
            ShowDialogOf(Frm);
            if (Frm.DialogResult == DialogResult.OK) AddViaNotVia(Frm.txtId.Text, Frm.optNotVia.Checked);
        }

        /// <summary>
        /// A standard via/not-via rule saved to the account's CSV file; the rules for this flight's
        /// ADEP and DEST then join the automatic routes' via and not-via points.
        /// </summary>
        public void AddCSVViaNotVia()
        {
            frmCSVViaNotViaAddNew Frm = new frmCSVViaNotViaAddNew();
            Frm.txtFrom.Text = FastroutingData.StartData.StrAdep;
            Frm.txtTo.Text = FastroutingData.StartData.StrDest;
            ShowDialogOf(Frm);
            if (Frm.DialogResult != DialogResult.OK) return;
            try
            {
                clsViaNotViaFile File = new clsViaNotViaFile(FastroutingData.StartData.CurrentUser);
                File.Save(Frm.txtFrom.Text, Frm.txtTo.Text, Frm.txtVia.Text, Frm.txtNotVia.Text);
                foreach (clsViaNotVia Rule in File.Load(FastroutingData.StartData.StrAdep, FastroutingData.StartData.StrDest))
                {
                    Rule.ViaList.ForEach(Id => AddViaNotVia(Id, false));
                    Rule.NotViaList.ForEach(Id => AddViaNotVia(Id, true));
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>The navaid of the id nearest ADEP into the via or the not-via list, once.</summary>
        private void AddViaNotVia(string Id, bool NotVia)
        {
            List<clsMapItem> Items = NotVia ? AutorouteNotViaList : AutorouteViaList;
            clsMapItem Item = Map.NAVDataHelperInstance.FindClosestNavMapItem(Id.Trim().ToUpperInvariant(), FastroutingData.StartData.ADEP?.Position);
            if (Item == null)
            {
                Fastrouting_Action(Id + " not found");
                return;
            }
            if (Items.Any(i => i.Id == Item.Id)) return;
            Items.Add(Item);
            Fastrouting_Action((NotVia ? "Not via " : "Via ") + Item.Id);
        }
        #endregion

        /// <summary>Marks an item on the map with a cross.</summary>
        public void ShowItemOnMap(clsMapItem Item)
        {
            Map.NewZoomCross(Item.Position, Item.Id);
            Map.Refresh();
        }

        /// <summary>
        /// The start route as map items: ADEP, each ATC route word that names a navaid (the one
        /// nearest the point before it; airways and DCT are left out), DEST. Airways gets the airway
        /// (or DCT) leading to each item.
        /// </summary>
        private clsRouteObjects StartRoute(List<string> Airways)
        {
            string Airway = "DCT";
            clsRouteObjects Route = new clsRouteObjects();
            clsPosition Last = FastroutingData.StartData.ADEP?.Position;
            if (FastroutingData.StartData.ADEP != null)
            {
                Route.Add(new clsMapItem(FastroutingData.StartData.ADEP));
                Airways.Add(Airway);
            }
            string ATCRoute = FastroutingData.StartData.ATCRoute ?? "";
            if (FastroutingData.StartData.NAVDataSet != null && Last != null && !ATCRoute.Equals("NEWROUTE", StringComparison.OrdinalIgnoreCase))
            {
                NAVDataHelper Helper = NAVDataHelper.Instance(FastroutingData.StartData.NAVDataSet);
                foreach (string Word in ATCRoute.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    var Point = Helper.LoadAllNavaidsByIdentifier(Word.Trim().ToUpperInvariant())
                        .Select(p => new clsPosition(p.Position.Latitude, p.Position.Longitude))
                        .OrderBy(p => Last.GCDistanceTo(p)).FirstOrDefault();
                    if (Point == null)
                    {
                        Airway = Word.Trim().ToUpperInvariant();
                        continue;
                    }
                    Route.Add(new clsMapItem(new clsRouteLine(Last, Point, Word)));
                    Airways.Add(Airway);
                    Airway = "DCT";
                    Last = Point;
                }
            }
            if (FastroutingData.StartData.DEST != null)
            {
                Route.Add(new clsMapItem(FastroutingData.StartData.DEST));
                Airways.Add(Airway);
            }
            return Route;
        }

        /// <summary>Draws a route the autoroute found: ADEP, the end of each segment, DEST.</summary>
        public void DrawRoute(AutorouteClasses.clsRoute Route)
        {
            clsRouteObjects Objects = new clsRouteObjects();
            List<string> Airways = new List<string>();
            clsPosition Last = Route.Adep?.Position ?? FastroutingData.StartData.ADEP?.Position;
            if (Route.Adep != null)
            {
                Objects.Add(new clsMapItem(Route.Adep));
                Airways.Add("DCT");
            }
            foreach (AutorouteClasses.clsAutoRouteSegment Segment in Route.RouteStart.Concat(Route.RouteSegments))
            {
                Objects.Add(new clsMapItem(new clsRouteLine(Last, Segment.SlutPos, Segment.SlutId)));
                Airways.Add(string.IsNullOrEmpty(Segment.Airway) ? "DCT" : Segment.Airway);
                Last = Segment.SlutPos;
            }
            if (Route.Dest != null)
            {
                Objects.Add(new clsMapItem(Route.Dest));
                Airways.Add("DCT");
            }
            if (FastroutingData.StartData.RouteObjects != null)
                AddUndoAction(UndoActionType.ReplaceRoute, "route " + Route, FastroutingData.StartData.RouteObjects.Clone());
            SetRoute(Objects, Airways);
            Map.DrawRouteItems(Objects);
            Map.Refresh();
        }
        #endregion

        /// <summary>
        /// Makes Route the start data's route, with its route data set (a row per item: the airway
        /// to it, its id and the flight level). Without Airways, an item keeps the airway it had.
        /// </summary>
        private void SetRoute(clsRouteObjects Route, List<string> Airways)
        {
            System.Data.DataSet Before = FastroutingData.StartData.RouteDataSet;
            System.Data.DataSet DS = PPSData.FastroutingData.RouteData.CreateRouteDataSet();
            string FL = FastroutingData.StartData.FlightLevel.ToString();
            for (int i = 0; i < Route.Count(); i++)
            {
                string Id = Route.Items[i].Id;
                string Airway = Airways != null && i < Airways.Count ? Airways[i]
                    : Before?.Tables[0].Rows.Cast<System.Data.DataRow>().Where(r => r[1].ToString() == Id).Select(r => r[0].ToString()).FirstOrDefault() ?? "DCT";
                PPSData.FastroutingData.RouteData.AddToRouteDS(DS, Airway, Id, FL, FL, 0, "");
            }
            FastroutingData.StartData.RouteObjects = Route;
            FastroutingData.StartData.RouteDataSet = DS;
        }

        private void AddUndoAction(UndoActionType Type, string Text, List<clsMapItem> RouteBefore)
        {
            m_UndoActions.Push(new clsUndoAction(Type, "&Undo " + Text, RouteBefore));
            mnuUndo.Text = m_UndoActions.Peek().UndoMenuText;
            mnuUndo.Enabled = true;
        }

        /// <summary>Takes the last step back: the route as it was before it, drawn again.</summary>
        public void Undo()
        {
            if (m_UndoActions.Count == 0) return;
            clsUndoAction Action = m_UndoActions.Pop();
            clsRouteObjects Route = new clsRouteObjects();
            Route.AddRange((List<clsMapItem>)Action.UndoActionObject);
            SetRoute(Route, null);
            Map.DrawRouteItems(Route);
            Map.Refresh();
            Fastrouting_Action(Action.UndoMenuText.Replace("&", "") + " done");
            mnuUndo.Text = m_UndoActions.Count > 0 ? m_UndoActions.Peek().UndoMenuText : "&Undo";
            mnuUndo.Enabled = m_UndoActions.Count > 0;
        }

        /// <summary>Logs a map action, shows it in the status bar and passes it on.</summary>
        public void Fastrouting_Action(string Action)
        {
            Actions.Add(Action);
            lblStatus.Text = Action;
            MapAction?.Invoke(Action);
        }

        public void ClearActions()
        {
            Actions.Clear();
        }
    }
}
