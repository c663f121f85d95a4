/*
 * Builds ATC flight-plan messages and passes them to a route-test dialog. One RouteTester is kept
 * per nav data set in a static dictionary. The public TestRoute resolves the aircraft, flight
 * level and speed, then calls GetATCFPL to assemble a "(FPL-...)" message line by line and hands
 * it to a WebTestRoute form, reusing one that is already open. A second GetATCFPL overload builds
 * the same kind of message from an EDTOFlightLog, taking equipment, surveillance, wake, route and
 * time fields from the log's objects. Both overloads first reload the departure and destination
 * airports into shared fields and read the public ZZZZ flags, which replace an airport designator
 * with ZZZZ plus a DEP/ or DEST/ remark.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SelnoTix.Business.Logic.Aviation.Route;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.Foundation.BeldeZa.Helpers;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using ErrorHandler;
using Janus.Windows.GridEX;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PPSData;
using FastroutingData = PPSData.FastroutingData;

namespace RouteTester
{

/// <summary>
/// One instance serves every caller of a nav data set. Each call overwrites the airport and level
/// fields, and later steps read them back, so calls on one instance that interleave would see each
/// other's airports.
/// </summary>
public class RouteTester
    {

        #region Declarations

        /// <summary>
        /// Key under which this instance is stored. It is also passed to the nav data helper, the
        /// test dialog and the route validator.
        /// </summary>
        private SelnoTix.Domain.ASInterfaces.EntityInterfaces.INAVDataSet NavDataSet;

        /// <summary>
        /// Cache of the user's own airports. It is filled on the first lookup, and if that load
        /// finds nothing it stays empty, so the file is read again on the next lookup.
        /// </summary>
        private List<clsMapItem> UserAptList { get; set; } = new List<clsMapItem>();

        /// <summary>
        /// Written by the public TestRoute and then replaced by LoadAPTs in GetATCFPL. It is null
        /// when the code is found in neither the user file nor the nav data, and GetATCFPL then
        /// fails when it reads .Id and returns null.
        /// </summary>
        private SelnoTix.Legacy.NavItems.clsAPT DepartureAirport { get; set; }

        private SelnoTix.Legacy.NavItems.clsAPT DestinationAirport { get; set; }

        private SelnoTix.Legacy.NavItems.clsAPT Alternate1Airport { get; set; }

        private SelnoTix.Legacy.NavItems.clsAPT Alternate2Airport { get; set; }

        /// <summary>
        /// Copies of the codes last given to GetATCFPL. The flight-log overload reads its own
        /// copies back to call LoadAPTs.
        /// </summary>
        private string DepartureAirportIcaoCode { get; set; }

        private string DestinationAirportIcaoCode { get; set; }
        /// <summary>
        /// Level chosen by TestRoute's fallback chain. It is reset on every call to the private
        /// TestRoute.
        /// </summary>
        private int OrigFlightLevel { get; set; }

        /// <summary>
        /// Public switches that the caller sets before building a plan. When one is true, that
        /// airport is written as "ZZZZ" and its upper-cased name is added to the remarks as
        /// DEP/name or DEST/name.
        /// </summary>
        public bool ShouldZZZZBeUsedAsDepartureAirportDesignator;
        public bool ShouldZZZZBeUsedAsDestinationAirportDesignator;

        /// <summary>
        /// Set by TestRoute, either to the default or to the aircraft's cruise speed at
        /// OrigFlightLevel. GetATCFPL works out its own local speed from the level it is given.
        /// </summary>
        private int Speed { get; set; }

        /// <summary>
        /// Used only when TestRoute has no aircraft: FL 300 and 400 knots.
        /// </summary>
        private const int DefaultFlightlevel = 300;

        private const int DefaultSpeed = 400;

        public NAVDataHelper NavDataHelperInstance { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Protected so that callers go through Instance, which keeps one object per data set. The
        /// helper is fetched with the same data set.
        /// </summary>
        protected RouteTester(SelnoTix.Domain.ASInterfaces.EntityInterfaces.INAVDataSet navDataSet)
        {
            this.NavDataSet = navDataSet;
            NavDataHelperInstance = NAVDataHelper.Instance(NavDataSet);
        }

        /// <summary>
        /// Keyed by INAVDataSet through its equality. Entries are never removed, and access is not
        /// locked.
        /// </summary>
        private static Dictionary<INAVDataSet, RouteTester> m_Instances = new Dictionary<INAVDataSet, RouteTester>();

        /// <summary>
        /// Creates the instance on first request for a data set and returns the same object on
        /// every later request.
        /// </summary>
        public static RouteTester Instance(INAVDataSet navDataSet)
        {
            if (!m_Instances.ContainsKey(navDataSet))
            {
                m_Instances.Add(navDataSet, new RouteTester(navDataSet));
            }

            return m_Instances[navDataSet];
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised only by DoShowViaNotViaForm, which forwards the dialog's static event of the same
        /// name to this instance's subscribers.
        /// </summary>
        public event ShowViaNotViaFormEventHandler ShowViaNotViaForm;

        public delegate void ShowViaNotViaFormEventHandler(string Type, List<string> Points);

        #endregion

        /// <summary>
        /// Returns "" when no aircraft id is given and null when an exception is caught. Otherwise
        /// it loads the aircraft data for the user and stores both airports in the fields, then
        /// returns the private overload's result.
        /// </summary>
        public string TestRoute(IUser User, string aircraftId, int FL, clsAPT Adep, clsAPT Dest, string Route, DateTime STD, TimeSpan EET, EDTOATCFlightRules FlightRules)
        {
            try
            {
                PPSData.clsAcftData Acft = null;
                if (string.IsNullOrEmpty(aircraftId))
                {
                    return "";
                }

                Acft = new clsAcftData();
                Acft.Load(User, aircraftId);

                DepartureAirport = Adep;
                DestinationAirport = Dest;

                if (Acft != null)
                {
                    return TestRoute(User, Acft, FL, DepartureAirport, DestinationAirport, Route, STD, EET, FlightRules);
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex.ToString());
            }

            return null;
        }

        /// <summary>
        /// Chooses level and speed, expands user waypoints, builds the plan with GetATCFPL and
        /// sends it to the dialog. Exceptions are logged and the result stays "".
        /// </summary>
        private string TestRoute(IUser User, clsAcftData airCraft, int FL, clsAPT Adep, clsAPT Dest, string Route, DateTime STD, TimeSpan EET, EDTOATCFlightRules FlightRules)
        {
            var Result = "";
            try
            {
                // Ensure Flightlevel Was Passed
                OrigFlightLevel = FL;
                // Level fallback order: first the passed FL, then the level parsed from the route,
                // then the default of 300 when there is no aircraft, otherwise the aircraft's
                // level list. The speed and the plan below are built with this OrigFlightLevel.
                if (OrigFlightLevel == 0)
                {
                    // Takes the level from the first "/N", "/M" or "/K" speed group in the route.
                    // It returns 0 when there is no group or the parse fails.
                    OrigFlightLevel = GetFLFromRoute(Route);
                    if (OrigFlightLevel == 0)
                    {
                        if (airCraft == null)
                        {
                            OrigFlightLevel = DefaultFlightlevel;
                        }
                        else
                        {
                            OrigFlightLevel = GetFLFromAircraft(airCraft);
                        }
                    }
                }

                // Ensure Speed Was Passed
                if (airCraft == null)
                {
                    this.Speed = DefaultSpeed;
                }
                else
                {
                    // The speed comes from the aircraft's table at the chosen level. A zero speed
                    // throws, the catch below logs it, and the method returns "".
                    this.Speed = airCraft.GetCruiseSpeed(OrigFlightLevel);
                    if (this.Speed == 0)
                    {
                        throw new Exception("Speed = 0, Aircraft Is Not Nothing, Setting Speed = Acft.GetCruiseSpeed(" + OrigFlightLevel + ") resulted in Zero Speed");
                    }
                }

                // User waypoints are written with a leading '*', so substitution runs only when
                // the route contains one.
                if (Route.Contains("*"))
                {
                    Route = ReplaceUserWaypoints(Route);
                }

                // The airport Ids are passed as the codes that GetATCFPL reloads. The empty ATCId
                // makes the aircraft type the callsign. A null plan, returned on failure, is still
                // handed to the dialog.
                var FPL = GetATCFPL(User, airCraft, Adep.Id, Dest.Id, OrigFlightLevel, Route, STD, EET, "", FlightRules);

                // WaitForResult is false, so the dialog opens modeless and this call returns ""
                // whether it creates a dialog or reuses one.
                Result = TestRoute(User, FPL, false, false);



            }
            catch (System.Threading.ThreadAbortException)
            {
                return Result;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex.ToString());
            }
            return Result;
        }

        /// <summary>
        /// Each user waypoint with a position has its id, prefixed with '*' if needed, replaced by
        /// its lat/lon text wherever it appears. This is a plain substring replace, so when one id
        /// is the start of another the list order decides which one is substituted.
        /// </summary>
        private string ReplaceUserWaypoints(string route)
        {
            string Return = route;
            foreach (var UDWP in FastroutingData.DataLists.UDWPList)
            {
                if (UDWP != null && UDWP.Position != null)
                {
                    var Id = UDWP.Id;
                    if (!Id.StartsWith("*"))
                    {
                        Id = "*" + Id;
                    }

                    if (Return.Contains(Id))
                    {
                        Return = Return.Replace(Id, GetLatLonNotation(UDWP.Position));
                    }
                }
            }

            return Return;
        }

        /// <summary>
        /// Formats the position as lat/lon decimal minutes and removes the spaces. When the result
        /// is 11 characters and both halves carry "00" before the hemisphere letter, each "00" is
        /// dropped; with one occurrence of each, the text shortens to 7 characters.
        /// </summary>
        private string GetLatLonNotation(clsPosition position)
        {
            if (position == null)
                return string.Empty;

            var lat = position.ToString(clsPosition.PositionFormats.SelnoTixLatLonDecimalMinutes);
            lat = lat.Replace(" ", "");
            if (lat.Length == 11)
            {
                if ((lat.IndexOf("00N") >= 0 || lat.IndexOf("00S") >= 0) & (lat.IndexOf("00E") >= 0 || lat.IndexOf("00W") >= 0))
                {
                    lat = lat.Replace("00N", "N");
                    lat = lat.Replace("00S", "S");
                    lat = lat.Replace("00E", "E");
                    lat = lat.Replace("00W", "W");
                }
            }

            return lat;
        }

        /// <summary>
        /// Opens the test dialog modally with the given plan and the validation errors already
        /// returned. When auto-testing, the plan text box is disabled so the plan under test cannot
        /// be edited.
        /// </summary>
        public void ShowValidationWindow(IUser User, string ATCFPL, string NMValidationResult, List<IFPSError> NMValidationErrors, List<InputValidationError> NMInputErrors, bool ShouldAutoTest)
        {
            try
            {
                var TestDlg = new WebTestRoute();
                TestDlg.SetNAVCycle(NavDataSet);
                TestDlg.CurrentUser = User;

                // The handler goes on a static event, so it is removed again once the dialog has
                // closed.
                WebTestRoute.ShowViaNotViaForm += new WebTestRoute.ShowViaNotViaFormEventHandler(DoShowViaNotViaForm);
                WebTestRoute.TestFPL = ATCFPL;

                TestDlg.txtFPLText.Text = ATCFPL;
                TestDlg.txtFPLText.Enabled = !ShouldAutoTest;

                TestDlg.AutoTest = ShouldAutoTest;
                TestDlg.KeepOpenIfValidationFails = true;
                // The given errors are passed to the dialog and completion is signalled before
                // ShowDialog blocks, so the dialog opens already showing a finished test.
                TestDlg.HandleNMFailedResponse(NMValidationErrors, NMInputErrors);
                TestDlg.AfterTestCompleted();


                TestDlg.ShowDialog();
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex.ToString());
            }
            finally
            {
                // Runs even after an exception, so the static event never keeps a handler for a
                // dialog that has gone.
                WebTestRoute.ShowViaNotViaForm -= DoShowViaNotViaForm;
            }
        }

        /// <summary>
        /// Builds the plan as "\r\n"-separated lines: "(FPL-id-rules type",
        /// "-type/wake-equipment/SSR", "-departure HHmm", "-speed/level route", "-destination EET",
        /// then "-remarks DOF/yyMMdd" and ")". It returns null on any exception, such as an airport
        /// that was not found.
        /// </summary>
        public string GetATCFPL(IUser User, clsAcftData Aircraft, string DepartureAirportIcaoCode, string DestinationAirportIcaoCode, int Flightlevel, string ATCRoute, DateTime STD, TimeSpan EET, string ATCId, EDTOATCFlightRules FlightRules)
        {
            try
            {
                this.DepartureAirportIcaoCode = DepartureAirportIcaoCode;
                this.DestinationAirportIcaoCode = DestinationAirportIcaoCode;
                // Overwrites DepartureAirport and DestinationAirport, including the ones the
                // public TestRoute stored. The lines below read only these reloaded objects.
                LoadAPTs(User, DepartureAirportIcaoCode, DestinationAirportIcaoCode, "", "");

                // Speed is computed from the Flightlevel argument, the level that TestRoute also
                // sets the Speed field from.
                int Speed = Aircraft.GetCruiseSpeed(Flightlevel);
                // The custom TimeSpan format "hhmm" gives the hours component (0–23) and minutes,
                // so whole days are dropped. For example, 2:35 gives "0235" and 25:10 gives
                // "0110".
                string EETStr = EET.ToString("hhmm");

                string ActType;
                string Remarks = "";

                System.Text.StringBuilder ATCFPL = new System.Text.StringBuilder();
                try
                {


                    // If any aircraft getter throws, the catch appends the two fixed fallback
                    // lines instead. The remarks then stay empty.
                    ActType = Aircraft.GetACType();
                    // With no callsign given, the aircraft type is used as the aircraft id in the
                    // first line.
                    if (string.IsNullOrEmpty(ATCId) & string.IsNullOrEmpty(ATCId))
                    {
                        ATCId = ActType;
                    }

                    var FlightRulesStr = GetFlightRulesAsString(FlightRules);

                    // For example, id "B738", rules "I" and a type of flight "S" give
                    // "(FPL-B738-IS".
                    ATCFPL.AppendFormat("(FPL-{0}-{1}{2}{3}", ATCId, FlightRulesStr, Aircraft.GetTOF(), "\r\n");
                    // The format indexes are out of order on purpose, so the line reads
                    // type/wake-equipment/SSR: {3} is the equipment and {2} the SSR code.
                    ATCFPL.AppendFormat("-{0}/{1}-{3}/{2}{4}", ActType, Aircraft.GetWTC(), Aircraft.GetSSR(), Aircraft.GetEquip(), "\r\n");
                    Remarks = Aircraft.GetOtherInfo();

                }
                catch
                {
                    ATCFPL.AppendFormat("(FPL-{0}-{1}{2}{3}", "TST001", "I", "G", "\r\n");
                    ATCFPL.AppendFormat("-{0}/{1}-{3}/{2}{4}", "B735", "M", "S", "SHRYWDIG", "\r\n");
                }

                // An unset departure time becomes one hour from now in UTC. The same value feeds
                // the HHmm group and DOF.
                if (STD == DateTime.MinValue)
                {
                    STD = DateTime.UtcNow.AddHours(1);
                }

                var aptDepartureId = DepartureAirport.Id;
                var remarksDepartureZZZZ = "";
                // The remark is built here but added later, after any remarks taken from the
                // aircraft.
                if (ShouldZZZZBeUsedAsDepartureAirportDesignator)
                {
                    aptDepartureId = "ZZZZ";
                    remarksDepartureZZZZ = string.Format("{0}/{1}", "DEP",  DepartureAirport.Name.ToUpperInvariant());
                }

                // For example, airport "ABCD" and a 14:30 departure give "-ABCD1430".
                ATCFPL.AppendFormat("-{0}{1}{2}", aptDepartureId, STD.ToString("HHmm"), "\r\n");

                // The cruise-table lookup uses the route as given. The GA suffix and the
                // pseudo-waypoint replacement below are applied only afterwards.
                var CruiseTable = GetInitialCruiseTable(User, DepartureAirport, DestinationAirport, ATCRoute, Flightlevel);
                if (FlightRules == EDTOATCFlightRules.GeneralAviation) 
                {
                    ATCRoute = ATCRoute + "/N0180 VFR";
                }

                if (CruiseTable == null)
                {
                    CruiseTable = "";
                }

                string SpeedStrKmt;
                string SpeedStr;
                string AltStr;
                string SpeedLevelInitialCruiseTableFormat;
                string SpeedLevelCruiseFormat;
                // Table "Z" switches to metric groups. The knots are converted to km/h and the
                // level to metres, and each is zero-padded to its last four digits. For example,
                // 450 kt gives 1.852 × 450 = 833.4, rounded to 833, which is written "K0833S"
                // followed by the metres.
                if (CruiseTable == "Z")
                {
                    string space = "0000";
                    int val = GetSpeedKmt(Speed);
                    SpeedStrKmt = space + val;
                    SpeedStrKmt = SpeedStrKmt.Substring(SpeedStrKmt.Length - 4, 4);

                    string space2 = "0000";
                    int val2 = Parsing.GetAltitudeMeters(Flightlevel);
                    AltStr = space2 + val2;
                    AltStr = AltStr.Substring(AltStr.Length - 4, 4);
                    SpeedLevelInitialCruiseTableFormat = "K{0}S{1}";
                    SpeedLevelCruiseFormat = "K{0}{1}";
                }
                else
                {
                    // Knots take four digits and the flight level three. For example, speed 450
                    // and FL 350 give "N0450F350"; only the last digits are kept if a value is
                    // longer.
                    SpeedStrKmt = "0000" + Speed;
                    SpeedStrKmt = SpeedStrKmt.Substring(SpeedStrKmt.Length - 4, 4);
                    AltStr = "000" + Flightlevel;
                    AltStr = AltStr.Substring(AltStr.Length - 3, 3);
                    SpeedLevelInitialCruiseTableFormat = "N{0}F{1}";
                    SpeedLevelCruiseFormat = "N{0}{1}";
                }

                // The helper rewrites pseudo waypoints in the route just before the route is
                // written.
                ATCRoute = ReplacePseudoWaypoints(ATCRoute);

                var speedLevelInitialCruiseTable = string.Format(SpeedLevelInitialCruiseTableFormat, SpeedStrKmt, AltStr);
                // IFR and GA routes start with the speed/level group. VFR and the mixed "Z" rules
                // start with speed plus "VFR", and for "Z" the instrument group is moved onto a
                // point inside the route.
                if (FlightRules == EDTOATCFlightRules.InstrumentFlightRules || FlightRules == EDTOATCFlightRules.GeneralAviation ) 
                    {
                    ATCFPL.AppendFormat("-{0} {1}{2}", speedLevelInitialCruiseTable, ATCRoute, "\r\n");
                    } else {
                    if (FlightRules == EDTOATCFlightRules.ModifiedInstrumentFlightRules)
                    {
                        ATCRoute = InsertIFRChangeInATCRoute(speedLevelInitialCruiseTable, ATCRoute);
                    }

                    // For example, 450 kt gives "N0450VFR".
                    var speedLevelCruise = string.Format(SpeedLevelCruiseFormat, SpeedStrKmt, "VFR");
                    ATCFPL.AppendFormat("-{0} {1}{2}", speedLevelCruise, ATCRoute, "\r\n");
                }


                var aptDestinationId = DestinationAirport.Id;
                var remarksDestinationZZZZ = "";
                if (ShouldZZZZBeUsedAsDestinationAirportDesignator)
                {
                    aptDestinationId = "ZZZZ";
                    remarksDestinationZZZZ = string.Format("{0}/{1}", "DEST", DestinationAirport.Name.ToUpperInvariant());
                }

                // For example, "-WXYZ0235" for a 2 h 35 min EET.
                ATCFPL.AppendFormat("-{0}{1}{2}", aptDestinationId, EETStr, "\r\n");

                // The departure remark is added before the destination remark. Each is skipped if
                // the upper-cased remarks already contain it, so repeated aircraft remarks are not
                // doubled.
                if (ShouldZZZZBeUsedAsDepartureAirportDesignator)
                {
                    if (string.IsNullOrEmpty(Remarks))
                        Remarks = remarksDepartureZZZZ;
                    else
                    {
                        if (Remarks.ToUpperInvariant().IndexOf(remarksDepartureZZZZ) < 0)
                            Remarks = Remarks.Trim() + " " + remarksDepartureZZZZ;

                    }

                }

                if (ShouldZZZZBeUsedAsDestinationAirportDesignator)
                {
                    if (string.IsNullOrEmpty(Remarks))
                        Remarks = remarksDestinationZZZZ;
                    else
                    {
                        if (Remarks.ToUpperInvariant().IndexOf(remarksDestinationZZZZ) < 0)
                            Remarks = Remarks.Trim() + " " + remarksDestinationZZZZ;
                    }
                }

                // With no remarks the field is only "-", so the line reads "-DOF/" followed by the
                // date, for example "-DOF/240315".
                if (string.IsNullOrEmpty(Remarks))
                {
                    ATCFPL.Append("-");
                }
                else
                {
                    ATCFPL.AppendFormat("-{0} ", Remarks);
                }

                ATCFPL.AppendFormat("DOF/{0}{1}", STD.ToString("yyMMdd"), "\r\n");

                ATCFPL.Append(")");

                // Null characters that may come from the aircraft data strings are removed from
                // the finished message.
                return ATCFPL.ToString().Replace("\0", "");

            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return null;
        }

        /// <summary>
        /// Delegates to the nav data helper bound to this instance's data set.
        /// </summary>
        private string ReplacePseudoWaypoints(string atcRoute)
        {
            return NavDataHelperInstance.ReplacePseudoWaypoints(atcRoute);
        }

        /// <summary>
        /// Returns the route unchanged when it is empty, already contains " IFR ", or has a single
        /// token. Otherwise it takes the first token that is not DCT and is known to the nav data,
        /// and appends the speed/level group and " IFR" to it. For example, "DCT AAA DCT BBB" with
        /// AAA a navaid and group "N0450F350" becomes "DCT AAA/N0450F350 IFR DCT BBB".
        /// </summary>
        private string InsertIFRChangeInATCRoute(string speedFlightlevel, string atcRoute)
        {
            var Return = atcRoute;
            if (string.IsNullOrEmpty(Return))
            {
                return Return;
            }

            Return = Return.Trim();
            if (Return.IndexOf(" IFR ", StringComparison.Ordinal) >= 0)
            {
                return Return;
            }

            var pos = Return.IndexOf(" ", StringComparison.Ordinal);
            if (pos < 0)
            {
                return Return;
            }

            var LastNavPointFound = false;
            var pos2 = 0;
            var LastNavPoint = string.Empty;
            // Walks the tokens one space at a time, the last token (with no space after it)
            // included. When no token is a navaid the route is left unchanged.
            while (!LastNavPointFound && pos2 >= 0)
            {
                LastNavPoint = Return.Substring(pos2, (pos < 0 ? Return.Length : pos) - pos2).Trim();
                if (LastNavPoint != "DCT" && NAVDataHelper.Instance(NavDataSet).IsNAV(LastNavPoint))
                {
                    LastNavPointFound = true;
                }

                // After the last token, pos is -1, so pos2 becomes -1 and the loop ends.
                pos2 = pos < 0 ? -1 : pos + 1;
                pos = pos < 0 ? -1 : Return.IndexOf(" ", pos2, StringComparison.Ordinal);
            }

            if (LastNavPointFound)
            {
                var AirportNavPoint = string.Format("{0}/{1} IFR", LastNavPoint, speedFlightlevel);
                // Replace acts on every occurrence of the token's text, including where it appears
                // inside a longer token.
                Return = Return.Replace(LastNavPoint, AirportNavPoint);
            }

            return Return;
        }

        /// <summary>
        /// Maps the rules enum to its one-letter code. Any value not listed, IFR included, gives
        /// "I".
        /// </summary>
        private static string GetFlightRulesAsString(EDTOATCFlightRules flightRules)
        {
            switch (flightRules)
            {
                case EDTOATCFlightRules.GeneralAviation:
                    return "Y";

                case EDTOATCFlightRules.ModifiedInstrumentFlightRules:
                    return "Z";

                case EDTOATCFlightRules.VFRFlight:
                    return "V";

                default:
                    return "I";
            }
        }

        /// <summary>
        /// Builds the same layout as the other overload from a flight log. The route line, with its
        /// speed/level prefix, comes from GetATCRoute, and the EET from the log's actual time. It
        /// returns null on any exception.
        /// </summary>
        public string GetATCFPL(IUser User, EDTOFlightLog flightLog)
        {
            var ATCFPL = new StringBuilder();
            try
            {
                DepartureAirportIcaoCode = flightLog.FlightSpecification.DepartureAirport.ICAOCode;
                DestinationAirportIcaoCode = flightLog.FlightSpecification.DestinationAirport.ICAOCode;
                LoadAPTs(User, DepartureAirportIcaoCode, DestinationAirportIcaoCode, "", "");

                var actType = flightLog.FlightSpecification.Aircraft.AircraftTypeSpecification.AircraftType.AircraftICAOId;

                // The first line is the callsign, then the rule letter (default "I") and the
                // flight-type letter (default "G").
                ATCFPL.AppendFormat("(FPL-{0}-{1}{2}{3}", flightLog.FlightSpecification.ATCCallsign, GetFlightRules(flightLog), GetTypeOfFlight(flightLog), "\r\n");
                var aircraft = flightLog.FlightSpecification.Aircraft;
                ATCFPL.AppendFormat("-{0}/{1}-{3}/{2}{4}", actType, GetWTC(aircraft), GetSSR(aircraft), GetEquipment(aircraft), "\r\n");

                var departureTime = flightLog.FlightSpecification.DepartureTime;
                var aptDepartureId = DepartureAirport.Id;
                var remarksDepartureZZZZ = "";
                if (ShouldZZZZBeUsedAsDepartureAirportDesignator)
                {
                    aptDepartureId = "ZZZZ";
                    remarksDepartureZZZZ = string.Format("{0}/{1}", "DEP", DepartureAirport.Name.ToUpperInvariant());
                }

                ATCFPL.AppendFormat("-{0}{1}{2}", aptDepartureId, departureTime.ToString("HHmm"), "\r\n");

                // GetATCRoute already prefixes the speed and level group, so it is written as it
                // is.
                var atcRoute = GetATCRoute(User, flightLog);
                ATCFPL.AppendFormat("-{0}{1}", atcRoute, "\r\n");

                var aptDestinationId = DestinationAirport.Id;
                var remarksDestinationZZZZ = "";
                if (ShouldZZZZBeUsedAsDestinationAirportDesignator)
                {
                    aptDestinationId = "ZZZZ";
                    remarksDestinationZZZZ = string.Format("{0}/{1}", "DEST", DestinationAirport.Name.ToUpperInvariant());
                }

                // The actual time in the log is formatted as hhmm by the static GetEET.
                var eet = GetEET(flightLog.FlightTimes.ActualTime);
                ATCFPL.AppendFormat("-{0}{1}{2}", aptDestinationId, eet, "\r\n");

                // Holds the item-18 text taken from the log, not only the EOBT. The ZZZZ remarks
                // are merged into it as in the other overload.
                var eobt = GetOtherInfo(flightLog);
                if (ShouldZZZZBeUsedAsDepartureAirportDesignator)
                {
                    if (string.IsNullOrEmpty(eobt))
                        eobt = remarksDepartureZZZZ;
                    else
                    {
                        if (eobt.ToUpperInvariant().IndexOf(remarksDepartureZZZZ) < 0)
                            eobt = eobt.Trim() + " " + remarksDepartureZZZZ;
                    }
                }

                if (ShouldZZZZBeUsedAsDestinationAirportDesignator)
                {
                    if (string.IsNullOrEmpty(eobt))
                        eobt = remarksDestinationZZZZ;
                    else
                    {
                        if (eobt.ToUpperInvariant().IndexOf(remarksDestinationZZZZ) < 0)
                            eobt = eobt.Trim() + " " + remarksDestinationZZZZ;
                    }
                }

                if (string.IsNullOrEmpty(eobt))
                {
                    ATCFPL.AppendFormat("-");
                }
                else
                {
                    ATCFPL.AppendFormat("-{0} ", eobt);
                }

                ATCFPL.AppendFormat("DOF/{0}{1}", departureTime.ToString("yyMMdd"), "\r\n");

                ATCFPL.Append(")");
                return ATCFPL.ToString().Replace("\0", "");
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return null;
        }

        /// <summary>
        /// Removes any speed/level prefix from the stored route and writes a fresh one from the
        /// aircraft's true airspeed and the plan's flight level. For example, 450 knots at FL 350
        /// gives "N0450F350 ROUTE". With no airspeed the speed part is empty.
        /// </summary>
        private string GetATCRoute(IUser user, EDTOFlightLog flightLog)
        {
            if (flightLog == null)
                return string.Empty;

            var Return = string.Empty;
            var ATCRoute = flightLog.FlightSpecification.FlightRoute.ATCRoute;
            ATCRoute = Parsing.RemoveSpeedFlightlevelFromStartOfAtcString(ATCRoute);
            var flightLevel = flightLog.FlightSpecification.Flightlevel;

            var CruiseTable = GetInitialCruiseTable(user, DepartureAirport, DestinationAirport, ATCRoute, flightLevel);
            // Under table "Z" the level is written in metres with an "S" prefix. The speed keeps
            // the unit recorded for the aircraft and is not converted.
            if ((CruiseTable ?? "") == "Z")
            {
                var Speed = GetSpeed(flightLog.FlightSpecification.Aircraft);
                string AltStr;
                // VFR flights write "VFR" instead of a level in both branches.
                if (flightLog.FlightSpecification.IsVFRFlight)
                {
                    AltStr = "VFR";
                }
                else
                {
                    AltStr = "0000" + Parsing.GetAltitudeMeters(flightLevel);
                    AltStr = "S" + AltStr.Substring(AltStr.Length - 4, 4);
                }

                Return = string.Format("{0}{1} {2}", Speed, AltStr, ATCRoute);
            }
            else
            {
                var Speed = GetSpeed(flightLog.FlightSpecification.Aircraft);
                string AltStr;
                if (flightLog.FlightSpecification.IsVFRFlight)
                {
                    AltStr = "VFR";
                }
                else
                {
                    AltStr = "000" + flightLevel;
                    AltStr = "F" + AltStr.Substring(AltStr.Length - 3, 3);
                }

                Return = string.Format("{0}{1} {2}", Speed, AltStr, ATCRoute);
            }

            return Return;

        }

        /// <summary>
        /// Rounds the airspeed to a whole number and prefixes it by unit: 78 in Mach gives "M078",
        /// 830 km/h gives "K0830", and any other unit, 450 for example, gives "N0450". It returns
        /// "" when there is no aircraft or no airspeed.
        /// </summary>
        private string GetSpeed(EDTOAircraft aircraft)
        {
            if (aircraft == null || aircraft.TrueAirSpeed == null)
            {
                return string.Empty;
            }

            var iSpeed = (int) Math.Round(Math.Round(aircraft.TrueAirSpeed.Value, 0));
            if (aircraft.TrueAirSpeed.Unit == SpeedUnit.Mach)
            {
                return "M" + iSpeed.ToString("D3");
            }

            if (aircraft.TrueAirSpeed.Unit == SpeedUnit.KM_H)
            {
                return "K" + iSpeed.ToString("D4");
            }

            return "N" + iSpeed.ToString("D4");
        }

        /// <summary>
        /// Appends one code per set flag in a fixed order. Only the aircraft, ATC info and
        /// equipment objects are null-checked, so a null SurveillanceEquipment or ADSCapabilities
        /// throws, and the calling overload's catch turns that into a null plan.
        /// </summary>
        private string GetSSR(EDTOAircraft aircraft)
        {
            if (aircraft == null || aircraft.AircraftATCInfo == null || aircraft.AircraftATCInfo.AircraftEquipment == null)
            {
                return string.Empty;
            }

            var SSR = new StringBuilder();
            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeA)
            {
                SSR.Append("A");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ADSCapabilities.ADSB1090Out)
            {
                SSR.Append("B1");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ADSCapabilities.ADSB1090InOut)
            {
                SSR.Append("B2");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeAC)
            {
                SSR.Append("C");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ADSCapabilities.ADSCFANS1A)
            {
                SSR.Append("D1");
            }

            // The Mode S letters E, H, I, L, P, S and X each need their own mix of identification,
            // pressure altitude, extended squitter and enhanced surveillance, so at most one of
            // them is appended. For example, capable with identification and pressure altitude
            // only gives "S", and capable with none of the four gives "X".
            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS != null && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.AircraftIdentification && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.PressureAltitude && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ExtendedSquitterADSB && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.EnhancedSurveillance)
            {
                SSR.Append("E");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ADSCapabilities.ADSCATN)
            {
                SSR.Append("G1");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS != null && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ModeSCapable && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.AircraftIdentification && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.PressureAltitude && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.EnhancedSurveillance && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ExtendedSquitterADSB)
            {
                SSR.Append("H");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS != null && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ModeSCapable && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.AircraftIdentification && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.PressureAltitude && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ExtendedSquitterADSB && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.EnhancedSurveillance)
            {
                SSR.Append("I");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS != null && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ModeSCapable && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.AircraftIdentification && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.PressureAltitude && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ExtendedSquitterADSB && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.EnhancedSurveillance)
            {
                SSR.Append("L");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.NoEquipment)
            {
                SSR.Append("N");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS != null && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ModeSCapable && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.PressureAltitude && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.AircraftIdentification && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ExtendedSquitterADSB && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.EnhancedSurveillance)
            {
                SSR.Append("P");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS != null && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ModeSCapable && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.AircraftIdentification && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.PressureAltitude && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ExtendedSquitterADSB && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.EnhancedSurveillance)
            {
                SSR.Append("S");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ADSCapabilities.ADSBUATOut)
            {
                SSR.Append("U1");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ADSCapabilities.ADSBUATInOut)
            {
                SSR.Append("U2");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ADSCapabilities.ADSVDLMode4Out)
            {
                SSR.Append("V1");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ADSCapabilities.ADSVDLMode4OutIn)
            {
                SSR.Append("V2");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS != null && aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ModeSCapable && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.AircraftIdentification && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.PressureAltitude && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.ExtendedSquitterADSB && !aircraft.AircraftATCInfo.AircraftEquipment.SurveillanceEquipment.ModeS.EnhancedSurveillance)
            {
                SSR.Append("X");
            }

            return SSR.ToString();

        }

        /// <summary>
        /// Appends the radio/nav codes in a fixed order, giving "" when the equipment objects are
        /// missing. Nested objects such as ACARSEquipment or CPDLCEquipment are not null-checked.
        /// </summary>
        private string GetEquipment(EDTOAircraft aircraft)
        {
            if (aircraft == null || aircraft.AircraftATCInfo == null || aircraft.AircraftATCInfo.AircraftEquipment == null)
            {
                return string.Empty;
            }

            var EQUIP = new StringBuilder();
            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.StandardEquipment)
            {
                EQUIP.Append("S");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.GBASLandingSystem)
            {
                EQUIP.Append("A");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.LPV)
            {
                EQUIP.Append("B");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.LORAN)
            {
                EQUIP.Append("C");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.DME)
            {
                EQUIP.Append("D");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.ACARSEquipment.FMCWPRACARS)
            {
                EQUIP.Append("E1");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.ACARSEquipment.DFIS)
            {
                EQUIP.Append("E2");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.ACARSEquipment.PDC)
            {
                EQUIP.Append("E3");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.ADF)
            {
                EQUIP.Append("F");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.GNSS)
            {
                EQUIP.Append("G");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.HFRTF)
            {
                EQUIP.Append("H");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.INS)
            {
                EQUIP.Append("I");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.ATNVDLMode2)
            {
                EQUIP.Append("J1");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1AHFDL)
            {
                EQUIP.Append("J2");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1AVDLModeA)
            {
                EQUIP.Append("J3");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1AVDLMode2)
            {
                EQUIP.Append("J4");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1ASATCOMINMARSAT)
            {
                EQUIP.Append("J5");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1ASATCOMMTSAT)
            {
                EQUIP.Append("J6");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.CPDLCEquipment.FANS1ASATCOMIRDIUM)
            {
                EQUIP.Append("J7");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.MLS)
            {
                EQUIP.Append("K");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.RTFEquipment.RTFSATCOMINMARSAT)
            {
                EQUIP.Append("M1");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.RTFEquipment.RTFSATCOMMTSAT)
            {
                EQUIP.Append("M2");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.RTFEquipment.RTFSATCOMIRDIUM)
            {
                EQUIP.Append("M3");
            }

            // ILS, VOR and VHF together are written as one "S" in place of "LOV". This check is
            // separate from the StandardEquipment flag tested first.
            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.ILS && aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.VOR && aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.VHF)
            {
                EQUIP.Append("S");
            }
            else
            {
                if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.ILS)
                {
                    EQUIP.Append("L");
                }

                if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.VOR)
                {
                    EQUIP.Append("O");
                }

                if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.VHF)
                {
                    EQUIP.Append("V");
                }
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.PBN)
            {
                EQUIP.Append("R");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.TACAN)
            {
                EQUIP.Append("T");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.UHF)
            {
                EQUIP.Append("U");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.RVSM)
            {
                EQUIP.Append("W");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.MNPS)
            {
                EQUIP.Append("X");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.VHF833Spacing)
            {
                EQUIP.Append("Y");
            }

            if (aircraft.AircraftATCInfo.AircraftEquipment.RadioAndNavEquipment.Other)
            {
                EQUIP.Append("Z");
            }

            return EQUIP.ToString();
        }

        /// <summary>
        /// Light gives "L", Heavy "H" and SuperHeavy "J"; every other category gives "M". Only a
        /// null aircraft returns "".
        /// </summary>
        private string GetWTC(EDTOAircraft aircraft)
        {
            if (aircraft == null)
            {
                return string.Empty;
            }

            switch (aircraft.AircraftTypeSpecification.AircraftType.WakeTurbulenceCategory)
            {
                case EDTOAircraftWakeTurbulenceCategory.Light:
                    return "L";

                case EDTOAircraftWakeTurbulenceCategory.Heavy:
                    return "H";

                case EDTOAircraftWakeTurbulenceCategory.SuperHeavy:
                    return "J";

                default:
                    return "M";
            }
        }

        /// <summary>
        /// Has the service helper check the order of the item-18 fields and reorder them if needed,
        /// then joins their texts with single spaces.
        /// </summary>
        private string GetOtherInfo(EDTOFlightLog flightLog)
        {
            if (flightLog == null)
                return string.Empty;

            var AtcOtherInfoList = flightLog.FlightSpecification.ATCData.ATCOtherItemFieldList;
            var helper = new FlightPlanValidationAndRouteAssistanceServiceReferenceHelper();
            if (!helper.CheckItem18FieldOrder(AtcOtherInfoList))
            {
                AtcOtherInfoList = helper.ReorderItem18Fields(AtcOtherInfoList);
            }

            var ATCOtherItemField = new StringBuilder();
            foreach (EDTOATCOtherItemField fld in AtcOtherInfoList.ATCOtherItemFields)
            {
                ATCOtherItemField.AppendFormat("{0} ", fld.Text);
            }

            return ATCOtherItemField.ToString().Trim();
        }

        /// <summary>
        /// A missing log, specification or ATC data gives "I", as does any rule that is not listed.
        /// </summary>
        private string GetFlightRules(EDTOFlightLog flightLog)
        {
            var Return = "I";
            if (flightLog == null || flightLog.FlightSpecification == null ||
                flightLog.FlightSpecification.ATCData == null) return Return;
            switch (flightLog.FlightSpecification.ATCData.FlightRules)
            {
                case EDTOATCFlightRules.VFRFlight:
                    Return = "V";
                    break;
                case EDTOATCFlightRules.GeneralAviation:
                    Return = "Y";
                    break;
                case EDTOATCFlightRules.ModifiedInstrumentFlightRules:
                    Return = "Z";
                    break;
                default:
                    Return = "I";
                    break;
            }

            return Return;
        }

        /// <summary>
        /// Military gives "M", scheduled "S", non-scheduled "N" and Other "X"; missing data or any
        /// other type gives "G".
        /// </summary>
        private string GetTypeOfFlight(EDTOFlightLog flightLog)
        {
            var Return = "G";
            if (flightLog == null || flightLog.FlightSpecification == null ||
                flightLog.FlightSpecification.ATCData == null) return Return;
            switch (flightLog.FlightSpecification.ATCData.ATCFlightType)
            {
                case EDTOATCFlightType.Military:
                    Return = "M";
                    break;
                case EDTOATCFlightType.ScheduledAirTransport:
                    Return = "S";
                    break;
                case EDTOATCFlightType.NonScheduledAirTransport:
                    Return = "N";
                    break;
                case EDTOATCFlightType.Other:
                    Return = "X";
                    break;
                default:
                    Return = "G";
                    break;
            }

            return Return;
        }

        /// <summary>
        /// Converts minutes, hours or seconds to whole minutes; any other unit leaves 0, which
        /// gives "0000". Under an hour, the minutes are written as four digits: 45 gives "0045".
        /// Otherwise hours and minutes are written as two digits each: 135 gives "0215", and 100
        /// hours or more gives more than four characters.
        /// </summary>
        public static string GetEET(EDTOTime actualTime)
        {
            int hours;
            var EET = 0;
            if (actualTime.Unit == TimeUnit.Minute)
            {
                EET = (int) Math.Round(Math.Round(actualTime.Value, 0));
            }

            if (actualTime.Unit == TimeUnit.Hour)
            {
                EET = (int) Math.Round(Math.Round(actualTime.Value*60d, 0));
            }

            if (actualTime.Unit == TimeUnit.Second)
            {
                EET = (int) Math.Round(Math.Round(actualTime.Value/60d, 0));
            }

            if (EET < 60)
            {
                return EET.ToString("D4");
            }

            hours = (int) Math.Round(Math.Floor(EET/60d));
            EET = EET - hours*60;
            return hours.ToString("D2") + EET.ToString("D2");
        }

        /// <summary>
        /// Hours are the truncated quotient, and minutes come from rounding the remainder. For
        /// example, 500 at 400 gives 1.25 h, which is 1:15. 799 at 400 gives 1.9975 h, whose
        /// remainder rounds to 60 minutes and carries to 2:00. Any exception returns a zero
        /// TimeSpan.
        /// </summary>
        public TimeSpan GetEET(double Distance, int Speed)
        {
            var ret = new TimeSpan();
            try
            {
                var Hours = (int)Math.Round(Microsoft.VisualBasic.Conversion.Fix(Distance / Speed));
                var Minutes = (int) Math.Round((Distance/Speed - Hours)*60d);
                if (Minutes >= 60)
                {
                    Minutes = Minutes - 60;
                    Hours++;
                }

                ret = new TimeSpan(Hours, Minutes, 0);
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// Reuses the first open WebTestRoute. If that one is busy the user is told to wait;
        /// otherwise it gets the new plan, is reinitialised and is focused. A new dialog is modal
        /// when WaitForResult is set, returning its response text; otherwise it opens modeless and
        /// "" is returned.
        /// </summary>
        private string TestRoute(IUser User, string ATCFPL, bool WaitForResult, bool KeepOpenIfValidationFails)
        {
            WebTestRoute TestDlg = null;
            var ret = "";
            try
            {
                foreach (var frm in Application.OpenForms)
                {
                    if (frm is WebTestRoute)
                    {
                        TestDlg = (WebTestRoute) frm;
                        break;
                    }
                }

                if (TestDlg == null)
                {
                    TestDlg = new WebTestRoute();
                    TestDlg.SetNAVCycle(NavDataSet);
                    TestDlg.CurrentUser = User;

                    // A handler is added to the static event for each dialog created and removed
                    // again when that dialog closes.
                    WebTestRoute.ShowViaNotViaForm += DoShowViaNotViaForm;
                    // The handler is removed when this dialog closes, so a modeless dialog does
                    // not leave its handler on the static event.
                    TestDlg.FormClosed += (sender, e) => WebTestRoute.ShowViaNotViaForm -= DoShowViaNotViaForm;
                    // TestFPL is static and is set before the dialog is shown.
                    WebTestRoute.TestFPL = ATCFPL;

                    if (WaitForResult)
                    {
                        TestDlg.AutoTest = true;
                        TestDlg.KeepOpenIfValidationFails = KeepOpenIfValidationFails;
                        TestDlg.ShowDialog();
                        ret = TestDlg.txtResponse.Text;
                    }
                    else
                    {
                        TestDlg.Show();
                    }
                }
                else
                {
                    if (TestDlg.TestInprogress)
                    {
                        Interaction.MsgBox("Test already in progress. You must wait until the test has completed until you start the next test");
                    }
                    else
                    {
                        WebTestRoute.TestFPL = ATCFPL;
                        TestDlg.Initialize();
                        TestDlg.Focus();
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex.ToString());
            }

            return ret;
        }

        /// <summary>
        /// Converts knots to km/h, rounded; for example, 400 gives 740.8, which rounds to 741. It
        /// returns 0 only if the calculation throws.
        /// </summary>
        private int GetSpeedKmt(int Speed)
        {
            try
            {
                return (int) Math.Round(Math.Round(1.852*Speed, 0));
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return 0;
        }

        /// <summary>
        /// Parses the route into a data set with the legacy validator, then walks the rows in
        /// order. Each node name in column 1 that does not start with STAY is searched for as
        /// "/name/" in each cruise-table value, and the key of the first match is returned. It
        /// returns "" when nothing matches. Building the route item and the validator happens
        /// before the try, so an exception there, such as from a null airport, reaches the caller.
        /// </summary>
        private string GetInitialCruiseTable(IUser user, clsAPT departureAirport, clsAPT destinationAirport, string atcRoute, int flightLevel)
        {
            var Route = new ClsRouteListItem("", 0, departureAirport.Id, destinationAirport.Id, atcRoute, user.CurrentAccount.Name, flightLevel.ToString(), "", "", "");
            var Validator = new LegacyRouteValidator(user, Route, NavDataSet);
            var RouteDataSet = Validator.GetRouteFromATCRoute(departureAirport, destinationAirport, atcRoute, flightLevel, flightLevel);
            var CruiseTableValue = "";
            try
            {
                if (RouteDataSet != null)
                {
                    var NodeName = "";
                    for (var i = 0; i <= RouteDataSet.Tables[0].Rows.Count - 1; i++)
                    {
                        NodeName = Conversions.ToString(RouteDataSet.Tables[0].Rows[i][1]);
                        if (!NodeName.ToUpper().StartsWith("STAY"))
                        {
                            foreach (var key in FastroutingData.RouteData.CruiseTableList.Keys)
                            {
                                if (FastroutingData.RouteData.CruiseTableList[key].IndexOf("/" + NodeName + "/") >= 0)
                                {
                                    CruiseTableValue = key;
                                    break;
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(CruiseTableValue))
                        {
                            break;
                        }
                    }
                }

                return CruiseTableValue;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Only the first "/N" group is read, and otherwise the first "/M" and then "/K". For
        /// example, "/N0450F350" takes "F350" six characters on and gives 350, and "/K0830S1100"
        /// takes "S1100" and converts 1100 metres to a level. Text too short to read is logged and
        /// gives 0.
        /// </summary>
        private int GetFLFromRoute(string ATCRoute)
        {
            var iRet = 0;
            try
            {
                if (ATCRoute.IndexOf("/N") >= 0)
                {
                    var FLStr = ATCRoute.Substring(ATCRoute.IndexOf("/N") + 6, 4);
                    if (FLStr.StartsWith("F"))
                    {
                        iRet = Conversions.ToInteger(FLStr.Substring(1));
                    }
                }
                else
                {
                    if (ATCRoute.IndexOf("/M") >= 0)
                    {
                        // A Mach group such as "/M078F350" has only three speed digits, so the
                        // level starts 5 characters after "/M".
                        var FLStr = ATCRoute.Substring(ATCRoute.IndexOf("/M") + 5, 4);
                        if (FLStr.StartsWith("F"))
                        {
                            iRet = Conversions.ToInteger(FLStr.Substring(1));
                        }
                    }
                    else
                    {
                        if (ATCRoute.IndexOf("/K") >= 0)
                        {
                            var FLStr = ATCRoute.Substring(ATCRoute.IndexOf("/K") + 6, 5);
                            if (FLStr.StartsWith("S"))
                            {
                                iRet = SelnoTix.Business.Logic.Aviation.Route.Parsing.GetFlightlevelFromAltitudeMeter(
                                    Conversions.ToInteger(FLStr.Substring(1)));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return iRet;
        }

        /// <summary>
        /// Reads entries 1 to 10 of the aircraft's level list, stopping at the first zero after
        /// entry 1, and returns the last entry read. For example, 310, 330, 350, 0 gives 350. If
        /// the list ends sooner, the index error is logged and the last value read is kept.
        /// </summary>
        private int GetFLFromAircraft(clsAcftData Aircraft)
        {
            var iRet = 0;
            try
            {
                if (Aircraft.GetFlList().Count > 0)
                {
                    int Fl;
                    for (var i = 1; i <= 10; i++)
                    {
                        Fl = Aircraft.GetFlList()[i];
                        if (i > 1 && Aircraft.GetFlList()[i] == 0)
                        {
                            break;
                        }

                        iRet = Fl;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return iRet;
        }

        /// <summary>
        /// Subscriber exceptions are logged here so they do not reach the dialog that raised the
        /// event.
        /// </summary>
        private void DoShowViaNotViaForm(string Type, List<string> Points)
        {
            try
            {
                ShowViaNotViaForm?.Invoke(Type, Points);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Departure and destination are always replaced, with null if not found. Alternates are
        /// loaded only when a code is given and otherwise keep their earlier value.
        /// </summary>
        private void LoadAPTs(IUser user, string strAdep, string strDest, string strAlt1, string strAlt2)
        {
            DepartureAirport = LoadSingleAPT(user, strAdep);
            DestinationAirport = LoadSingleAPT(user, strDest);
            if (!string.IsNullOrEmpty(strAlt1))
            {
                Alternate1Airport = LoadSingleAPT(user, strAlt1);
            }

            if (!string.IsNullOrEmpty(strAlt2))
            {
                Alternate2Airport = LoadSingleAPT(user, strAlt2);
            }
        }

        /// <summary>
        /// The user's airport file is checked first. Only when it has no matching id are the nav
        /// data searched, with the id wrapped in slashes, and the first result is taken. A matching
        /// user entry that is not a clsAPT gives null without searching the nav data.
        /// </summary>
        private clsAPT LoadSingleAPT(IUser User, string Icao)
        {
            try
            {
                var UserMapItem = GetUserApt(User, Icao);
                if (UserMapItem == null)
                {
                    var strId = "/" + Icao + "/";
                    var Apts = LoadAPTFromSQL(strId);
                    if (Apts.Count > 0)
                    {
                        return Apts[0];
                    }
                }

                if (UserMapItem != null && UserMapItem.Item != null && UserMapItem.Item is clsAPT)
                {
                    return (clsAPT) UserMapItem.Item;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }

            return null;
        }

        /// <summary>
        /// Ids are compared upper-cased, and the first match in the cached list is returned.
        /// </summary>
        private clsMapItem GetUserApt(IUser User, string Icao)
        {
            try
            {
                if (UserAptList.Count == 0)
                {
                    UserAptList = LoadUserApts(User);
                }

                foreach (var item in UserAptList)
                {
                    if ((item.Id.ToUpper() ?? "") == (Icao.ToUpper() ?? ""))
                        return item;
                }
            }

            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }

            return null;
        }

        /// <summary>
        /// Reads the user's airport file only while the cache is empty. A null or empty result
        /// leaves the existing empty list in place.
        /// </summary>
        private List<clsMapItem> LoadUserApts(IUser User)
        {
            try
            {
                var objMap = new clsUserAptFile(User);
                if (UserAptList.Count == 0)
                {
                    var Apts = objMap.Load();
                    if (Apts != null && Apts.Count > 0)
                    {
                        UserAptList = Apts;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLData", ex);
            }

            return UserAptList;
        }

        /// <summary>
        /// The id list is passed as a slash-delimited string, for example "/ABCD/". Failures are
        /// rethrown wrapped in a new exception.
        /// </summary>
        private List<clsAPT> LoadAPTFromSQL(string IdList)
        {
            try
            {
                return NAVDataHelper.Instance(NavDataSet).LoadAPTFromNAV2(IdList);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMAP", ex);
            }
        }
    }

}
