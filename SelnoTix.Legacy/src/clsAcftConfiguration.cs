/*
 * Wraps a fixed 1000-byte configuration record and exposes its fields by decoding fixed offsets on
 * each read: ASCII text with NUL bytes stripped, numeric text parsed with the Visual Basic
 * helpers, and 2- and 4-byte binary numbers through BitConverter. The flight-level and speed
 * tables are filled when a record is loaded, while the fuel, crew, passenger and luggage stations
 * and the arm limits are built the first time they are requested and then kept. Totals flow two
 * ways. Setting TotalFuel, TotalPax or TotalWeight spreads the amount over the matching stations,
 * and a change reported by a station is summed back into the total and re-raised as this class's
 * own event. The total setters only redistribute when the value differs from the current station
 * sum, so that round trip ends without a refill. The station lists must be built through their Get
 * methods before the totals, maxima and fills that read the private lists see any stations.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using AircraftFoundation;

namespace SelnoTix.Legacy
{

    /// <summary>
    /// The catch blocks throughout rethrow a new Exception whose message is the caught exception's
    /// ToString text, so callers cannot catch the original type. Only the three ByteArrayTo helpers
    /// keep the failure as InnerException. Only the priority-based passenger fills, the fuel fill
    /// and the luggage fill rethrow their limit exceptions by type.
    /// </summary>
    public class clsAcftConfiguration
    {
        #region Delegates / Events

        public delegate void FuelChangedEventHandler();
        /// <summary>
        /// Raised from HandleFuelChanged after a fuel station reports a change and TotalFuel has
        /// been resynchronised from the station sum. Handlers run synchronously inside that
        /// method's try block, so any exception a handler throws comes back rewrapped as a plain
        /// Exception.
        /// </summary>
        public event FuelChangedEventHandler FuelChanged;

        public delegate void PaxNbChangedEventHandler();
        /// <summary>
        /// Raised from HandlePaxNbChanged once the cached TotalPax has been recounted from the
        /// passenger stations' PaxList entries. Only stations built by MakePaxStationsList are
        /// wired to it.
        /// </summary>
        public event PaxNbChangedEventHandler PaxNbChanged;

        public delegate void WeightChangedEventHandler();
        /// <summary>
        /// Raised from HandleWeightChanged for luggage stations only, after TotalWeight has been
        /// resynchronised from their sum. Crew and fuel changes never raise it.
        /// </summary>
        public event WeightChangedEventHandler WeightChanged;

        #endregion

        #region Class variables

        private int pId;
        private AcftConfType pType;
        /// <summary>
        /// Fixed 1000-byte backing store for every field reader. Initialize copies the supplied
        /// record into its start, so a shorter record leaves the tail zero and a longer one makes
        /// the copy throw. The Data property hands out this same array.
        /// </summary>
        private byte[] pData = new byte[1000];
        private Dictionary<int, int> pFlList = new Dictionary<int, int>();  // key is FlIndex, value is FL
        private Dictionary<int, int> pSpeedList = new Dictionary<int, int>();  // key is FlIndex, value is Speed
        private List<clsAcftArmLimit> pArmsLimitList = new List<clsAcftArmLimit>();
        private List<clsAcftStation> pFuelStationsList = new List<clsAcftStation>();
        private List<clsAcftStation> pCrewStationsList = new List<clsAcftStation>();
        /// <summary>
        /// Starts true and nothing in this class changes it. MakeCrewStationsList reads it through
        /// the DryMassInclCrew property and passes it along for each crew station.
        /// </summary>
        private bool pDryMassInclCrew = true;
        private List<clsAcftStation> pPaxStationsList = new List<clsAcftStation>();
        private List<clsAcftStation> pLuggageStationsList = new List<clsAcftStation>();
        /// <summary>
        /// Cached totals written by the TotalPax, TotalWeight and TotalFuel setters and by the
        /// three change handlers. The setters store the value before distributing it, so if
        /// distribution throws, the cached total keeps the rejected value while the stations keep
        /// their previous load. pTotalWeight holds the luggage total.
        /// </summary>
        private int pTotalPax ;
        private double pTotalWeight ;
        private double pTotalFuel;
        /// <summary>
        /// Lower bound checked by FillFuelFromTotalFuel. It starts at 0 and only changes through
        /// MinReqFuel, so by default only a negative total is rejected as too low.
        /// </summary>
        private int pMinReqFuel;
        private int pMaxFuel;
        private int pFuelBurnKg;
        private string pGainLossString;

        #endregion

        #region Class properties

        public int Id
        {
            get { return pId; }
            set { pId = value; }
        }

        /// <summary>
        /// This and the other text and number properties down to AcftColour decode the buffer on
        /// every read, with nothing cached, so a change written through Data shows up on the next
        /// read.
        /// </summary>
        public string EngineTypes
        {
            get { return GetEngineTypes(); }
        }

        public string PPSName
        {
            get { return GetPPSName(); }
        }

        public string Name
        {
            get { return GetName(); }
        }

        public string TailNumber
        {
            get { return GetTailnumber(); }
        }

        public int EROPSDistNM
        {
            get { return GetEROPSDistNM(); }
        }

        public int EROPSMins
        {
            get { return GetEROPSMins(); }
        }

        public int MinAltRwyLength
        {
            get { return GetMinAltRwyLength(); }
        }

        public string PhoneNb
        {
            get { return GetPhoneNb(); }
        }

        public string RouteType
        {
            get { return GetRouteType(); }
        }

        public float CostPrHr
        {
            get { return GetCostPrHour(); }
        }

        public string Ident
        {
            get { return GetIdent(); }
        }

        public string TOF
        {
            get { return GetTOF(); }
        }

        public string Rules
        {
            get { return GetRules(); }
        }

        public string OtherInfo
        {
            get { return GetOtherInfo(); }
        }

        public string ACType
        {
            get { return GetACType(); }
        }

        public string Equip
        {
            get { return GetEquip(); }
        }

        public string WTC
        {
            get { return GetWTC(); }
        }

        public string SSR
        {
            get { return GetSSR(); }
        }

        public string Radio
        {
            get { return GetRadio(); }
        }

        public string Surv
        {
            get { return GetSurv(); }
        }

        public string Jacket
        {
            get { return GetJacket(); }
        }

        public string Ding
        {
            get { return GetDing(); }
        }

        public string Cap
        {
            get { return GetCap(); }
        }

        public string Cover
        {
            get { return GetCover(); }
        }

        public string DingColour
        {
            get { return GetDingColour(); }
        }

        public string AcftColour
        {
            get { return GetAcftColour(); }
        }

        /// <summary>
        /// Builds the six arm limits on first read and then wraps the same list each time. The
        /// wrapper is read-only, but the clsAcftArmLimit objects inside are shared with every other
        /// wrapper.
        /// </summary>
        public ReadOnlyCollection<clsAcftArmLimit> ArmsLimitList
        {
            get { return GetArmsLimitList(); }
        }

        /// <summary>
        /// The float from the buffer is rounded to a whole number with banker's rounding before the
        /// cast, so 2500.5 becomes 2500 and 2501.5 becomes 2502. MTOW, MaxRamp, MaxLanding,
        /// MinAltFuel, MaxFuel and DryMass use the same pattern.
        /// </summary>
        public int MaxZFM
        {
            get { return (int)Math.Round(Math.Round(GetZeroFuelMass(), 0)); }
        }

        public int MTOW
        {
            get { return (int)Math.Round(Math.Round(GetMaxTakeoffMass(), 0)); }
        }

        public int MaxRamp
        {
            get { return (int)Math.Round(Math.Round(GetRampMass(), 0)); }
        }

        public int MaxLanding
        {
            get { return (int)Math.Round(Math.Round(GetMaxLandingMass(), 0)); }
        }

        public int MinAltFuel
        {
            get { return (int)Math.Round(Math.Round(GetMinAltFuel(), 0)); }
        }

        public float CompFuel
        {
            get { return GetCompFuel(); }
        }

        public string Pantry
        {
            get { return GetPantry(); }
        }

        public string Ballast
        {
            get { return GetBallast(); }
        }

        /// <summary>
        /// Reading returns the cached total rounded to two decimals, but the unrounded value is
        /// what is stored and later compared. Setting stores the value first and then calls
        /// FillFuelFromTotalFuel, whose two limit exceptions reach the caller with their own types
        /// because this setter does not catch.
        /// </summary>
        public double TotalFuel
        {
            get { return Math.Round(pTotalFuel, 2); }
            set 
            { 
                pTotalFuel = value;
                FillFuelFromTotalFuel(pTotalFuel); 
            }
        }

        public int MinReqFuel
        {
            get { return pMinReqFuel; }
            set { pMinReqFuel = value; }
        }

        /// <summary>
        /// Sum of the fuel stations' limits, rounded. It reads the private list directly, so it is
        /// 0 until GetFuelStations or GetStations with Fuel has built the stations.
        /// </summary>
        public int MaxFuel
        {
            get { return (int)Math.Round(Math.Round(GetMaxFuel(), 0)); }
        }

        public int FuelBurnKg
        {
            get { return pFuelBurnKg; }
            set { pFuelBurnKg = value; }
        }

        public string GainLossString
        {
            get { return pGainLossString; }
            set { pGainLossString = value; }
        }

        /// <summary>
        /// The getter returns the cached field, not a recount of the stations. The setter stores
        /// the value and then calls FillPaxFromTotalPax, which rewraps any failure, a capacity
        /// overflow included, as a plain Exception.
        /// </summary>
        public int TotalPax
        {
            get { return pTotalPax; }
            set
            {
                pTotalPax = value;
                FillPaxFromTotalPax(pTotalPax);
            }
        }

        public double TotalPaxWeight
        {
            get { return GetTotalPaxWeight(); }
        }

        /// <summary>
        /// The five category properties each sum the matching per-station counter over the
        /// passenger stations, building the list on first use. Their setters go through
        /// SetPaxCategory, and the MalePax, FemalePax and ChildrenPax setters first turn every
        /// passenger of that type back into an adult.
        /// </summary>
        public int AdultPax
        {
            get { return GetAdultPax(); }
            set { SetAdultPax(value); }
        }

        public int ChildrenPax
        {
            get { return GetChildrenPax(); }
            set { SetChildrenPax(value); }
        }

        public int MalePax
        {
            get { return GetMalePax(); }
            set { SetMalePax(value); }
        }

        public int FemalePax
        {
            get { return GetFemalePax(); }
            set { SetFemalePax(value); }
        }

        public int InfantsPax
        {
            get { return GetInfantsPax(); }
            set { SetInfantsPax(value); }
        }

        public string ConfName
        {
            get { return GetConfName(); }
        }

        public int DryMass
        {
            get { return (int)Math.Round(Math.Round(GetDryMass(), 0)); }
        }

        public float DryArm
        {
            get { return GetDryArm(); }
        }

        /// <summary>
        /// Exposes the live dictionary, keyed 1 to 10 once filled. MakeFlList only fills it while
        /// it is empty, so entries a caller adds beforehand stop the buffer values from loading,
        /// and clearing it lets the next MakeFlList reload them.
        /// </summary>
        public Dictionary<int, int> FlList
        {
            get { return pFlList; }
        }

        /// <summary>
        /// Same live-dictionary rule as FlList. GetSpeed looks up its values by flight-level index
        /// here.
        /// </summary>
        public Dictionary<int, int> SpeedList
        {
            get { return pSpeedList; }
        }

        /// <summary>
        /// Returns the backing array itself rather than a copy, so writes through it change every
        /// later decoded value. Station lists, arm limits and the two tables already built are not
        /// rebuilt.
        /// </summary>
        public byte[] Data
        {
            get { return pData; }
        }

        public AcftConfType Type
        {
            get { return pType; }
        }

        /// <summary>
        /// Text of the enum value set by SetConfType. Before any call, or after a call with an
        /// unmapped number, it reflects whatever pType already held.
        /// </summary>
        public string TypeName
        {
          get { return pType.ToString(); }
        }

        public bool DryMassInclCrew
        {
            get { return pDryMassInclCrew; }
        }

        /// <summary>
        /// Luggage total. Reading gives the cached value rounded to two decimals, and setting
        /// stores it and calls FillLuggageFromTotalLuggage, whose TotalLuggageExceededException
        /// reaches the caller with its own type.
        /// </summary>
        public double TotalWeight
        {
            get { return Math.Round(pTotalWeight, 2); }
            set
            {
                pTotalWeight = value;
                FillLuggageFromTotalLuggage(pTotalWeight);
            }
        }

        #endregion

        #region Class methods

        /// <summary>
        /// Leaves the buffer all zero and builds nothing. Until a record is loaded, text getters
        /// return empty strings, numeric getters return 0, and the fuel, crew, passenger and
        /// luggage station lists come out empty.
        /// </summary>
        public clsAcftConfiguration()
        {

        }

        /// <summary>
        /// Copies the record and fills the flight-level and speed tables at once. The stations and
        /// arm limits are still built lazily on their first request.
        /// </summary>
        public clsAcftConfiguration(byte[] Data)
            : this()
        {
            Initialize(Data);
        }

        private void Initialize(byte[] Data)
        {
            try
            {
                // Data must hold 1000 bytes or fewer. A longer array, or a null one, makes
                // Array.Copy throw, and the failure reaches the caller wrapped in a plain
                // Exception. A shorter record leaves the remaining bytes zero.
                Array.Copy(Data, 0, pData, 0, Data.Length);
                MakeFlList();
                MakeSpeedList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// BitConverter reads the first four bytes in the machine's byte order, as given by
        /// BitConverter.IsLittleEndian, so the same record decodes differently on a big-endian
        /// platform. Unlike the other catch blocks, this wrapper keeps the failure as
        /// InnerException.
        /// </summary>
        private float ByteArrayToSingle(byte[] Arr)
        {
            try
            {
                return BitConverter.ToSingle(Arr, 0);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAcftConfiguration", ex);
            }
        }

        private int ByteArrayToInteger(byte[] Arr)
        {
            try
            {
                return BitConverter.ToInt32(Arr, 0);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAcftConfiguration", ex);
            }
        }

        /// <summary>
        /// Same as ByteArrayToSingle but for a 2-byte signed value, so results range from -32768 to
        /// 32767.
        /// </summary>
        private short ByteArrayToshort(byte[] Arr)
        {
            try
            {
                return BitConverter.ToInt16(Arr, 0);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAcftConfiguration", ex);
            }
        }

        /// <summary>
        /// Public so callers can force the load. The Count check makes repeat calls do nothing and
        /// keeps Dictionary.Add from meeting a duplicate key. Entries are 2-byte values keyed 1 to
        /// 10.
        /// </summary>
        public void MakeFlList()
        {
            byte[] FLArr = new byte[2];
            try
            {
                if (FlList.Count == 0)
                {
                    int StartByte = 0;
                    int CurrentFl = 0;
                    for (int Cnt = 1; Cnt <= 10; Cnt++)
                    {
                        // Cnt 1 gives offset 99, Cnt 2 gives 129 and Cnt 10 gives 369, so each
                        // value starts 30 bytes after the previous one.
                        StartByte = 100 + Cnt * 30 - 30 - 1;
                        Array.Copy(Data, StartByte, FLArr, 0, FLArr.Length);
                        CurrentFl = ByteArrayToshort(FLArr);
                        FlList.Add(Cnt, CurrentFl);
                        FLArr.Initialize();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

        }

        /// <summary>
        /// Same loading rule as MakeFlList but with a 40-byte stride. Keys again run from 1 to 10,
        /// matching FlList's keys, so both tables share an index.
        /// </summary>
        private void MakeSpeedList()
        {
            byte[] SpeedArr = new byte[2];
            try
            {
                if (SpeedList.Count == 0)
                {
                    int StartByte = 0;
                    int CurrentSpeed = 0;
                    for (int Cnt = 1; Cnt <= 10; Cnt++)
                    {
                        // Cnt 1 gives offset 99, Cnt 2 gives 139 and Cnt 10 gives 459.
                        StartByte = 100 + Cnt * 40 - 40 - 1;
                        Array.Copy(Data, StartByte, SpeedArr, 0, SpeedArr.Length);
                        CurrentSpeed = ByteArrayToshort(SpeedArr);
                        SpeedList.Add(Cnt, CurrentSpeed);
                        SpeedArr.Initialize();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Reads six 30-byte records into the arm-limit list, only once. Each record yields three
        /// floats taken at offsets 117, 121 and 125 plus (Cnt - 1) * 30, so the sixth record's
        /// floats start at 267, 271 and 275. They are passed to clsAcftArmLimit as front arm, rear
        /// arm and maximum mass, in that order.
        /// </summary>
        private void MakeArmsLimitList()
        {
            int CgNoseStartByte = 117;
            int CgTailStartByte = 121;
            int CGCeilingStartByte = 125;
            int ListEntryBytes = 4;
            byte[] TriplArr = new byte[ListEntryBytes];
            try
            {
                if (pArmsLimitList.Count == 0)
                {
                    double FrontArm;
                    clsAcftArmLimit Triple;
                    for (int Cnt = 1; Cnt <= 6; Cnt++)
                    {
                        // Front Arm
                        Array.Copy(Data, CgNoseStartByte + Cnt * 30 - 30, TriplArr, 0, ListEntryBytes);
                        FrontArm = ByteArrayToSingle(TriplArr);
                        Array.Clear(TriplArr, 0, TriplArr.Length);
                        // Rear Arm
                        double RearArm;
                        Array.Copy(Data, CgTailStartByte + Cnt * 30 - 30, TriplArr, 0, ListEntryBytes);
                        RearArm = ByteArrayToSingle(TriplArr);
                        Array.Clear(TriplArr, 0, TriplArr.Length);
                        // Maximum Mass
                        double MaxMass;
                        Array.Copy(Data, CGCeilingStartByte + Cnt * 30 - 30, TriplArr, 0, ListEntryBytes);
                        MaxMass = ByteArrayToSingle(TriplArr);
                        Array.Clear(TriplArr, 0, TriplArr.Length);
                        Triple = new clsAcftArmLimit(FrontArm, RearArm, MaxMass);
                        pArmsLimitList.Add(Triple);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the fuel station list once from nine 30-byte records: a 10-byte name at 99, a
        /// float limit at 109 and a float arm at 113, each plus (Cnt - 1) * 30. Only records whose
        /// limit is above zero become stations, so a zero, negative or NaN limit drops the record.
        /// Kept stations carry their record number, which leaves gaps: keeping records 1 and 3
        /// gives stations numbered 1 and 3.
        /// </summary>
        private void MakeFuelStationsList()
        {
            int NameStartByte = 99;
            int WeightStartByte = 109;
            int ArmStartByte = 113;
            int NameLength = 10;
            int ListEntryBytes = 4;
            byte[] StationKey = new byte[NameLength];
            byte[] StationValue = new byte[ListEntryBytes];
            try
            {
                if (pFuelStationsList.Count == 0)
                {
                    clsAcftStation Station;
                    string StationName;
                    double StationMaxWeight;
                    double StationArm;
                    for (int Cnt = 1; Cnt <= 9; Cnt++)
                    {
                        // StationName, the station key
                        Array.Copy(Data, NameStartByte + Cnt * 30 - 30, StationKey, 0, NameLength);
                        // Every NUL byte is removed, including any inside the name, but spaces are
                        // kept. Unlike the text getters, the name passed to the station is not
                        // trimmed.
                        StationName = (System.Text.Encoding.ASCII.GetString(StationKey)).Replace(char.MinValue.ToString(), "");
                        Array.Clear(StationKey, 0, StationKey.Length);
                        // StationMaxWeight, the single value
                        Array.Copy(Data, WeightStartByte + Cnt * 30 - 30, StationValue, 0, ListEntryBytes);
                        StationMaxWeight = ByteArrayToSingle(StationValue);
                        Array.Clear(StationValue, 0, StationValue.Length);
                        // StationArm,  the single value
                        Array.Copy(Data, ArmStartByte + Cnt * 30 - 30, StationValue, 0, ListEntryBytes);
                        StationArm = ByteArrayToSingle(StationValue);
                        Array.Clear(StationValue, 0, StationValue.Length);
                        // Create and add the station to the list
                        if (StationMaxWeight > 0)
                        {
                            Station = new clsAcftStation(Cnt, StationName, StationArm, AcftstationType.Fuel, 0, StationMaxWeight);
                            // This subscription is what links a tank's changes to TotalFuel and to
                            // this class's FuelChanged event. Stations created elsewhere, such as
                            // GetEmptyStation's, are not linked.
                            Station.FuelChanged += new clsAcftStation.FuelChangedEventHandler(HandleFuelChanged);
                            pFuelStationsList.Add(Station);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Resyncs the cached total from the station sum before notifying listeners, so FuelChanged
        /// handlers already see the new TotalFuel.
        /// </summary>
        private void HandleFuelChanged()
        {
            try
            {
                // Going through the setter calls FillFuelFromTotalFuel. The value now equals
                // GetTotalFuel, so the tanks are not redistributed and the change does not loop
                // back through a refill.
                TotalFuel = GetTotalFuel();
                if (FuelChanged != null)
                {
                    FuelChanged();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the crew stations once. Each crew member reported by GetCrewNumber gets a
        /// one-seat station that already holds one person of its role, numbered from 1 without
        /// gaps. For any crew number of zero or more, the station count equals that number. With 9
        /// crew the list is Pilot, Co-Pilot, five Cabin Att. and two Add. Crew; with 4 it is Pilot,
        /// Co-Pilot and two Cabin Att. A missing or non-numeric count gives 0 and an empty list.
        /// </summary>
        private void MakeCrewStationsList()
        {
            try
            {
                if (pCrewStationsList.Count == 0)
                {
                    bool DryMassInclCrew = this.DryMassInclCrew;
                    clsAcftStation Station;
                    int CrewNb;
                    int StationNb = 1;
                    // Number of crew
                    CrewNb = GetCrewNumber();
                    // Add the current number of crew
                    // First add pilot, if any.
                    if (CrewNb > 0)
                    {
                        // No event handler is attached to crew stations, so crew changes raise
                        // none of this class's events and refresh none of its cached totals.
                        Station = new clsAcftStation(StationNb, "Pilot", GetCrewStationArm(AcftCrewRole.Captain, DryMassInclCrew), AcftstationType.Crew);
                        Station.MaxCrew = 1;
                        Station.AddCrew(1, AcftCrewRole.Captain);
                        pCrewStationsList.Add(Station);
                    }
                    // Add copilot, if any.
                    if (CrewNb > 1)
                    {
                        StationNb += 1;
                        Station = new clsAcftStation(StationNb, "Co-Pilot", GetCrewStationArm(AcftCrewRole.Copilot, DryMassInclCrew), AcftstationType.Crew);
                        Station.MaxCrew = 1;
                        Station.AddCrew(1, AcftCrewRole.Copilot);
                        pCrewStationsList.Add(Station);
                    }
                    // Add Cabin Attendants, if any.
                    if (CrewNb > 2)
                    {
                        // Cabin attendants take at most five stations. Anyone beyond the seventh
                        // crew member goes to the Add. Crew block below, whose count CrewNb - 7
                        // starts exactly where this cap stops.
                        int MaxStation = CrewNb - 2;
                        if (MaxStation > 5)
                        {
                            MaxStation = 5;
                        }
                        for (int Cnt = 1, loopTo = MaxStation; Cnt <= loopTo; Cnt++)
                        {
                            StationNb += 1;
                            Station = new clsAcftStation(StationNb, "Cabin Att.", GetCrewStationArm(AcftCrewRole.CabinAttendant, DryMassInclCrew), AcftstationType.Crew);
                            Station.MaxCrew = 1;
                            Station.AddCrew(1, AcftCrewRole.CabinAttendant);
                            pCrewStationsList.Add(Station);
                        }
                    }
                    // Add remaining crew, beyond copilot, if any.
                    if (CrewNb >= 8)
                    {
                        // With 8 crew this block adds one station and with 10 it adds three, so
                        // together with the capped block above no crew member is left without a
                        // station.
                        int MaxStation = CrewNb - 7;
                        for (int Cnt = 1, loopTo1 = MaxStation; Cnt <= loopTo1; Cnt++)
                        {
                            StationNb += 1;
                            Station = new clsAcftStation(StationNb, "Add. Crew", GetCrewStationArm(AcftCrewRole.Other, DryMassInclCrew), AcftstationType.Crew);
                            Station.MaxCrew = 1;
                            Station.AddCrew(1, AcftCrewRole.Other);
                            pCrewStationsList.Add(Station);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        private double GetCrewStationArm(AcftCrewRole CrewRole, bool DryMassInclCrew)
        {
            try
            {
                switch (CrewRole)
                {
                    case AcftCrewRole.Captain:
                        {
                            return 0;
                        }

                    case AcftCrewRole.Copilot:
                        {
                            return 0;
                        }

                    case AcftCrewRole.CabinAttendant:
                        {
                            return 0;
                        }

                    case AcftCrewRole.Other:
                        {
                            return 0;
                        }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            return 0;
        }

        /// <summary>
        /// Builds the passenger stations once from nine 44-byte records, each field plus (Cnt - 1)
        /// * 44: an 8-byte name at 99, a 2-byte seat count at 107, a float arm at 109 and a
        /// one-byte priority at 113. Records with a seat count of zero or less are skipped, and the
        /// kept stations keep their record number. Each kept station reports seat changes to
        /// HandlePaxNbChanged.
        /// </summary>
        private void MakePaxStationsList()
        {
            int NameStartByte = 99;
            int MaxPaxStartByte = 107;
            int ArmStartByte = 109;
            int PaxPriorityOrderStartByte = 113;
            int ListEntryBytes = 8;
            int MaxPaxEntryBytes = 2;
            int ArmEntryBytes = 4;
            int PaxPriorityEntryBytes = 1;
            byte[] StationKey = new byte[ListEntryBytes];
            byte[] PaxMaxArr = new byte[MaxPaxEntryBytes];
            byte[] ArmArr = new byte[ArmEntryBytes];
            byte[] PaxPriorityArr = new byte[PaxPriorityEntryBytes];
            try
            {
                if (pPaxStationsList.Count == 0)
                {

                    clsAcftStation Station;
                    string StationName;
                    int PaxMaxNb;
                    double StationArm;
                    string PaxPriority;
                    for (int Cnt = 1; Cnt <= 9; Cnt++)
                    {
                        // StationName
                        Array.Copy(Data, NameStartByte + Cnt * 44 - 44, StationKey, 0, ListEntryBytes);
                        StationName = (System.Text.Encoding.ASCII.GetString(StationKey)).Replace(char.MinValue.ToString(), "");
                        // StationMaxPax
                        Array.Copy(Data, MaxPaxStartByte + Cnt * 44 - 44, PaxMaxArr, 0, MaxPaxEntryBytes);
                        PaxMaxNb = ByteArrayToshort(PaxMaxArr);
                        // StationArm,  the single value
                        Array.Copy(Data, ArmStartByte + Cnt * 44 - 44, ArmArr, 0, ArmEntryBytes);
                        StationArm = ByteArrayToSingle(ArmArr);
                        // StationPaxPriority, the Pax priority order number or letter where lowest number or letter has highest priority
                        Array.Copy(Data, PaxPriorityOrderStartByte + Cnt * 44 - 44, PaxPriorityArr, 0, PaxPriorityEntryBytes);
                        // Because it is read from a single byte, the priority string passed to the
                        // station is either empty, when that byte is NUL, or one character.
                        PaxPriority = (System.Text.Encoding.ASCII.GetString(PaxPriorityArr)).Replace(char.MinValue.ToString(), "");

                        // Create and add the station to the list
                        if (PaxMaxNb > 0)
                        {
                            Station = new clsAcftStation(Cnt, StationName, StationArm, AcftstationType.Passenger, PaxMaxNb, PaxPriority);
                            Station.PaxNbChanged += new clsAcftStation.PaxNbChangedEventHandler(HandlePaxNbChanged);
                            pPaxStationsList.Add(Station);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Same resync pattern as HandleFuelChanged. The recount equals GetTotalPax, so
        /// FillPaxFromTotalPax leaves the stations alone and only the PaxNbChanged listeners run.
        /// </summary>
        private void HandlePaxNbChanged()
        {
            try
            {
                TotalPax = GetTotalPax();
                if (PaxNbChanged != null)
                {
                    PaxNbChanged();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the luggage stations once from nine 44-byte records: a 5-byte name at 114, a
        /// float limit at 119 and a float arm at 123, each plus (Cnt - 1) * 44. The limit is
        /// rounded to a whole number before the above-zero check, so 0.4 kg drops the record while
        /// 0.6 kg keeps it with a limit of 1. Kept stations report weight changes to
        /// HandleWeightChanged.
        /// </summary>
        private void MakeLuggageStationsList()
        {
            int NameStartByte = 114;
            int MaxWeightStartByte = 119;
            int ArmStartByte = 123;
            int NameLength = 5;
            int MaxWeightLength = 4;
            int ArmLength = 4;
            byte[] StationKey = new byte[NameLength];
            byte[] MaxWeightArr = new byte[MaxWeightLength];
            byte[] ArmArr = new byte[ArmLength];
            try
            {
                if (pLuggageStationsList.Count == 0)
                {
                    clsAcftStation Station;
                    string StationName;
                    int StationMaxWeight;
                    double StationArm;
                    for (int Cnt = 1; Cnt <= 9; Cnt++)
                    {
                        // StationName
                        Array.Copy(Data, NameStartByte + Cnt * 44 - 44, StationKey, 0, NameLength);
                        StationName = (System.Text.Encoding.ASCII.GetString(StationKey)).Replace(char.MinValue.ToString(), "");
                        // StationMaxWeight
                        Array.Copy(Data, MaxWeightStartByte + Cnt * 44 - 44, MaxWeightArr, 0, MaxWeightLength);
                        // Math.Round uses banker's rounding here too, so a limit of 0.5 rounds to
                        // 0 and its record is dropped, while 1.5 rounds to 2.
                        StationMaxWeight = (int)Math.Round(ByteArrayToSingle(MaxWeightArr));
                        // StationArm,  the single value
                        Array.Copy(Data, ArmStartByte + Cnt * 44 - 44, ArmArr, 0, ArmLength);
                        StationArm = ByteArrayToSingle(ArmArr);
                        // Create and add the station to the list
                        if (StationMaxWeight > 0)
                        {
                            Station = new clsAcftStation(Cnt, StationName, StationArm, AcftstationType.Luggage, 0, StationMaxWeight);
                            Station.WeightChanged += new clsAcftStation.WeightChangedEventHandler(HandleWeightChanged);
                            pLuggageStationsList.Add(Station);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Resyncs TotalWeight from the luggage sum. Since the value matches,
        /// FillLuggageFromTotalLuggage does nothing, and WeightChanged listeners then see the
        /// updated total.
        /// </summary>
        private void HandleWeightChanged()
        {
            try
            {
                TotalWeight = GetTotalLuggage();
                if (WeightChanged != null)
                {
                    WeightChanged();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        
        /// <summary>
        /// Every text getter follows this shape. It copies a fixed span, decodes it as ASCII (bytes
        /// above 127 become '?'), drops every NUL byte and trims surrounding whitespace, so an
        /// unused all-NUL field reads as an empty string. This one reads 30 bytes from offset 257.
        /// </summary>
        public string GetEngineTypes()
        {
            int Length = 30;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 257, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 30 bytes from offset 226, decoded like GetEngineTypes.
        /// </summary>
        public string GetPPSName()
        {
            int Length = 30;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 226, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetName()
        {
            int Length = 20;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 99, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 12 bytes from offset 212, decoded like GetEngineTypes.
        /// </summary>
        public string GetTailnumber()
        {
            int Length = 12;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 212, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Parses a 4-character ASCII number at offset 186. A blank or all-NUL field gives 0, and
        /// so does any text Information.IsNumeric rejects: "180" gives 180, "N/A" gives 0. Numeric
        /// text with a fraction is rounded to a whole number by Conversions.ToInteger.
        /// </summary>
        public int GetEROPSDistNM()
        {
            int StartByte = 186;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                string EropsDist = (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
                if (string.IsNullOrEmpty(EropsDist))
                {
                    return 0;
                }
                if (Information.IsNumeric(EropsDist))
                {
                    return Conversions.ToInteger(EropsDist);
                }

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Same parsing as GetEROPSDistNM, applied to the 4 characters at offset 190.
        /// </summary>
        public int GetEROPSMins()
        {
            int StartByte = 190;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                string EropsMins = (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
                if (string.IsNullOrEmpty(EropsMins))
                {
                    return 0;
                }
                if (Information.IsNumeric(EropsMins))
                {
                    return Conversions.ToInteger(EropsMins);
                }

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Same parsing as GetEROPSDistNM on 5 characters at offset 194, so values up to 99999 fit
        /// in the field.
        /// </summary>
        public int GetMinAltRwyLength()
        {
            int StartByte = 194;
            int Length = 5;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                string MinAltRwyLength = (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
                if (string.IsNullOrEmpty(MinAltRwyLength))
                {
                    return 0;
                }

                if (Information.IsNumeric(MinAltRwyLength))
                {
                    return Conversions.ToInteger(MinAltRwyLength);
                }

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetPhoneNb()
        {
            int StartByte = 353;
            int Length = 15;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// A single character at offset 159, or an empty string when that byte is NUL or
        /// whitespace.
        /// </summary>
        public string GetRouteType()
        {
            int StartByte = 159;
            int Length = 1;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Raw 4-byte float at offset 132, returned without the rounding the mass properties apply.
        /// </summary>
        public float GetCostPrHour()
        {
            int StartByte = 132;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Seven bytes from the start of the buffer. The one-byte fields read by GetRules and
        /// GetTOF follow at offsets 7 and 8.
        /// </summary>
        public string GetIdent()
        {
            int Length = 7;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 0, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetTOF()
        {
            int Length = 1;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 8, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetRules()
        {
            int Length = 1;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 7, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Joins three 54-byte text blocks at offsets 74, 128 and 182, each decoded and trimmed
        /// like the other text fields. The block at 128 goes into InfoStr3 and the one at 182 into
        /// InfoStr2, and they are appended in the order 74, then 182, then 128, each non-empty one
        /// after a single space. Blocks "A", "B", "C" give "A C B"; an empty first block with "B"
        /// and "C" gives " C B", starting with a space.
        /// </summary>
        public string GetOtherInfo()
        {
            int Length = 54;
            byte[] RecArr = new byte[Length];
            string InfoStr1;
            string InfoStr2;
            string InfoStr3;
            try
            {
                System.Text.StringBuilder OtherInfo = new System.Text.StringBuilder();
                Array.Copy(Data, 74, RecArr, 0, Length);
                InfoStr1 = (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
                InfoStr1 = InfoStr1.Replace(char.MinValue.ToString(), "").Trim();
                Array.Clear(RecArr, 0, RecArr.Length);
                Array.Copy(Data, 74 + Length, RecArr, 0, Length);
                InfoStr3 = (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
                InfoStr3 = InfoStr3.Replace(char.MinValue.ToString(), "").Trim();
                Array.Clear(RecArr, 0, RecArr.Length);
                Array.Copy(Data, 74 + 2 * Length, RecArr, 0, Length);
                InfoStr2 = (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
                InfoStr2 = InfoStr2.Replace(char.MinValue.ToString(), "").Trim();
                if (!string.IsNullOrEmpty(InfoStr1))
                {
                    _ = OtherInfo.AppendFormat("{0}", InfoStr1);
                }

                if (!string.IsNullOrEmpty(InfoStr2))
                {
                    _ = OtherInfo.AppendFormat(" {0}", InfoStr2);
                }

                if (!string.IsNullOrEmpty(InfoStr3))
                {
                    _ = OtherInfo.AppendFormat(" {0}", InfoStr3);
                }

                return OtherInfo.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetACType()
        {
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 9, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 12 bytes from offset 14. GetACType reads the four bytes at 9 and GetWTC the single byte
        /// at 13, just before it.
        /// </summary>
        public string GetEquip()
        {
            int Length = 12;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 14, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetWTC()
        {
            int Length = 1;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 13, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetSSR()
        {
            int Length = 1;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 26, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetRadio()
        {
            int Length = 3;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 27, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetSurv()
        {
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 30, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetJacket()
        {
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 34, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetDing()
        {
            int Length = 2;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 38, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetCap()
        {
            int Length = 3;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 40, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetCover()
        {
            int Length = 1;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 43, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetDingColour()
        {
            int Length = 10;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 44, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetAcftColour()
        {
            int Length = 20;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, 54, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Public pass-through to GetArmsLimits. Both build the list on first call and return a
        /// fresh read-only wrapper over the same list.
        /// </summary>
        public ReadOnlyCollection<clsAcftArmLimit> GetArmsLimitList()
        {
            try
            {
                return GetArmsLimits();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// These readers return raw floats with no validation. GetRampMass reads offset 0,
        /// GetMaxTakeoffMass 4, GetZeroFuelMass 8, GetMaxLandingMass 12, GetMinAltFuel 16 and
        /// GetCompFuel 20. GetDryMass reads the same four bytes at 0, and GetDryArm those at 4, so
        /// each pair returns the same number for a given buffer.
        /// </summary>
        public float GetRampMass()
        {
            int StartByte = 0;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public float GetMaxTakeoffMass()
        {
            int StartByte = 4;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public float GetZeroFuelMass()
        {
            int StartByte = 8;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public float GetMaxLandingMass()
        {
            int StartByte = 12;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Unrounded here; the MinAltFuel property rounds it with banker's rounding before the cast
        /// to int.
        /// </summary>
        public float GetMinAltFuel()
        {
            int StartByte = 16;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public float GetCompFuel()
        {
            int StartByte = 20;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetPantry()
        {
            int StartByte = 38;
            int Length = 2;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public string GetBallast()
        {
            int StartByte = 40;
            int Length = 1;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the list on first call and returns the internal list itself. Adding, removing or
        /// reordering its stations changes what GetTotalFuel, GetMaxFuel and FillFuelFromTotalFuel
        /// work on, and the fill order follows this list's order.
        /// </summary>
        public List<clsAcftStation> GetFuelStations()
        {
            try
            {
                MakeFuelStationsList();
                return pFuelStationsList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Two ASCII characters at offset 34, with NUL bytes removed but no trim. Text
        /// Information.IsNumeric accepts gives the crew count; anything else, including an empty
        /// field, gives 0.
        /// </summary>
        public int GetCrewNumber()
        {
            int StartByte = 34;
            int Length = 2;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                string CrewStr = (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "");
                if (Information.IsNumeric(CrewStr))
                {
                    return Conversions.ToInteger(CrewStr);
                }

                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the crew stations on first call and returns the live list. GetTotalCrew,
        /// SetTotalCrew and GetTotalCrewWeight read the private list directly and see nothing until
        /// this has run.
        /// </summary>
        public List<clsAcftStation> GetCrewStations()
        {
            try
            {
                MakeCrewStationsList();
                return pCrewStationsList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Sums ActualCrewNb over the crew stations already built. It returns 0 before
        /// GetCrewStations has run.
        /// </summary>
        public int GetTotalCrew()
        {
            int TotalCrew = 0;
            clsAcftStation Station;
            try
            {
                if ((pCrewStationsList != null) && (pCrewStationsList.Count > 0))
                {
                    foreach (var currentStation in pCrewStationsList)
                    {
                        Station = currentStation;
                        TotalCrew += Station.ActualCrewNb;
                    }
                }

                return TotalCrew;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Hands crew out greedily in list order, each station taking up to its MaxCrew. With four
        /// one-seat stations and a total of 3, the first three get 1 and the last gets 0. A total
        /// above the summed MaxCrew fills every station and drops the surplus without an error. A
        /// negative total gives the first station that negative number and the rest 0.
        /// </summary>
        public void SetTotalCrew(int TotalCrew)
        {
            try
            {
                int CrewNb = TotalCrew;
                if ((pCrewStationsList != null) && (pCrewStationsList.Count > 0))
                {
                    foreach (clsAcftStation Station in pCrewStationsList)
                    {
                        if (Station.MaxCrew <= CrewNb)
                        {
                            Station.ActualCrewNb = Station.MaxCrew;
                            CrewNb -= Station.MaxCrew;
                        }
                        else if (Station.MaxCrew > CrewNb)
                        {
                            Station.ActualCrewNb = CrewNb;
                            CrewNb = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Sums the crew stations' WeightKg, however each station derives it. It returns 0 before
        /// the crew stations are built.
        /// </summary>
        public double GetTotalCrewWeight()
        {
            double TotalCrewWeight = 0;
            clsAcftStation Station;
            try
            {
                if ((pCrewStationsList != null) && (pCrewStationsList.Count > 0))
                {
                    foreach (var currentStation in pCrewStationsList)
                    {
                        Station = currentStation;
                        TotalCrewWeight += Station.WeightKg;
                    }
                }

                return TotalCrewWeight;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds on first call and returns the live list. Most passenger methods come through here
        /// and build it as a side effect, but GetMaxPax, GetTotalPax and GetTotalPaxWeight read the
        /// private list and see nothing until it exists.
        /// </summary>
        public List<clsAcftStation> GetPaxStations()
        {
            try
            {
                MakePaxStationsList();
                return pPaxStationsList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Counts by walking every PaxList entry instead of using a stored count. Stations with a
        /// null or empty PaxList add nothing, and before the stations are built the result is 0.
        /// The fills compare against this recount, not the cached TotalPax.
        /// </summary>
        private int GetTotalPax()
        {
            int TotalPax = 0;
            clsAcftStation Station;
            try
            {
                if ((pPaxStationsList != null) && (pPaxStationsList.Count > 0))
                {
                    foreach (var currentStation in pPaxStationsList)
                    {
                        Station = currentStation;
                        if ((Station.PaxList != null) && (Station.PaxList.Count > 0))
                        {
                            foreach (var currentPax in Station.PaxList)
                            {
                                TotalPax += 1;
                            }
                        }
                    }
                }

                return TotalPax;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Sums each passenger station's WeightKg. It returns 0 before the stations are built.
        /// </summary>
        public double GetTotalPaxWeight()
        {
            double TotalPaxWeight = 0;
            clsAcftStation Station;
            try
            {
                if ((pPaxStationsList != null) && (pPaxStationsList.Count > 0))
                {
                    foreach (var currentStation in pPaxStationsList)
                    {
                        Station = currentStation;
                        TotalPaxWeight += Station.WeightKg;
                    }
                }

                return TotalPaxWeight;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Only acts when the requested total differs from the current PaxList count. It then picks
        /// a strategy from UsePriorityToFillPaxStations: 1 means number order, 2 means letter
        /// order, and 0 passes the call to FillPaxFromTotalPaxByBestCG. Every failure leaves here
        /// wrapped as a plain Exception, including the TotalPaxExceededException from the priority
        /// fills.
        /// </summary>
        public void FillPaxFromTotalPax(int TotalPax)
        {
            try
            {
                if (TotalPax != GetTotalPax())
                {
                    if (UsePriorityToFillPaxStations() == 1)
                    {
                        FillPaxFromTotalPaxByNumberPriority(TotalPax);
                    }
                    else if (UsePriorityToFillPaxStations() == 2)
                    {
                        FillPaxFromTotalPaxByLetterPriority(TotalPax);
                    }
                    else
                    {
                        FillPaxFromTotalPaxByBestCG(TotalPax);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Scans the passenger stations in list order and returns the kind of the first usable
        /// priority: 1 when it is numeric, 2 when its first character is an uppercase A to Z, and 0
        /// when no station has either. Priorities that are neither, such as a lowercase letter, are
        /// passed over. So "", "b", "3" give 1, while "C" followed by "2" gives 2.
        /// </summary>
        private int UsePriorityToFillPaxStations()
        {
            int PriorityType = 0;
            try
            {
                foreach (var currentPax in GetPaxStations())
                {
                    clsAcftStation Station = currentPax;
                    if (!string.IsNullOrEmpty(Station.PaxPriority))
                    {
                        if (Information.IsNumeric(Station.PaxPriority))
                        {
                            PriorityType = 1;  // Number priority order is given
                            break;
                        }
                        else
                        {
                            // If it starts with uppercase letter then priority order is Letter
                            if ((Strings.Asc(Station.PaxPriority.Substring(0, 1)) >= Strings.Asc("A")) & (Strings.Asc(Station.PaxPriority.Substring(0, 1)) <= Strings.Asc("Z")))
                            {
                                PriorityType = 2;  // Letter priority order is given
                                break;
                            }
                        }
                    }
                }

                return PriorityType;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public void FillPaxFromTotalPaxByBestCG(int TotalPax)
        {

        }

        /// <summary>
        /// Fills stations in ascending numeric priority, each to its MaxPax, until the total is
        /// used up. With stations of 4, 6 and 2 seats and priorities 2, 1 and 3, a total of 8 sends
        /// 6 to the second station and 2 to the first, and the third stays empty. The no-change
        /// check is repeated so the method can be called directly.
        /// </summary>
        public void FillPaxFromTotalPaxByNumberPriority(int TotalPax)
        {
            List<clsAcftStation> OrderedPaxStationList;
            int PaxMax = 0;

            try
            {
                if (TotalPax != GetTotalPax())
                {
                    OrderedPaxStationList = OrderByPaxNumberPriority(GetPaxStations());
                    foreach (var currentStation in OrderedPaxStationList)
                    {
                        clsAcftStation Station = currentStation;
                        PaxMax += Station.MaxPax;
                    }

                    // The capacity check runs before any station is cleared, so an oversized total
                    // throws and leaves every station as it was.
                    if (TotalPax > PaxMax)
                    {
                        throw new TotalPaxExceededException();
                    }

                    // Clear all Pax station of Pax before filling
                    int CabinRowsNb = TotalPax;
                    // Each station's RaisePaxNbChangedEvent flag is off while its count is
                    // rebuilt. Stations after the total runs out are still cleared, so lowering
                    // the total empties the tail of the order.
                    foreach (var currentPax in OrderedPaxStationList)
                    {
                        clsAcftStation Station = currentPax;
                        Station.RaisePaxNbChangedEvent = false;
                        Station.ClearPax();

                        if (CabinRowsNb > 0)
                        {
                            if (CabinRowsNb >= Station.MaxPax)
                            {
                                Station.UpdatePax(Station.MaxPax);
                                CabinRowsNb -= Station.MaxPax;
                            }
                            else
                            {
                                // If there are less to be added than the max for the station, add to the station and end do
                                Station.UpdatePax(CabinRowsNb);
                                CabinRowsNb = 0;
                            }
                        }

                        Station.RaisePaxNbChangedEvent = true;
                    }
                }
            }
            catch (TotalPaxExceededException ex)
            {
                throw new TotalPaxExceededException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Spreads the total evenly over the stations in letter order instead of filling each to
        /// capacity. PaxPerCabinRow is the rounded average share, and CabinRowsNb counts the
        /// passengers still to place. ExcessPax collects what the shares leave over, plus any share
        /// a small station cannot take, and stations with room absorb that excess on top of their
        /// own share.
        /// </summary>
        public void FillPaxFromTotalPaxByLetterPriority(int TotalPax)
        {
            List<clsAcftStation> OrderedPaxStationList;
            int PaxMax = 0;
            int PaxPerCabinRow = TotalPax;
            int ExcessPax = 0;
            int CabinRowsNb = TotalPax;
            try
            {
                if (TotalPax != GetTotalPax())
                {
                    OrderedPaxStationList = OrderByPaxLetterPriority(GetPaxStations());
                    foreach (var currentStation in OrderedPaxStationList)
                    {
                        clsAcftStation Station = currentStation;
                        PaxMax += Station.MaxPax;
                    }

                    if (TotalPax > PaxMax)
                    {
                        throw new TotalPaxExceededException();
                    }

                    // Clear all Pax station of Pax before filling
                    CabinRowsNb = TotalPax; // 970 Added to compute fairly.
                    // Math.Round uses banker's rounding, so the share can round down or up. 7 over
                    // 3 stations gives a share of 2 with ExcessPax 1, and 5 over 2 gives 2 (2.5
                    // rounds to even) with ExcessPax 1. 5 over 3 gives 2 with no excess, and
                    // Math.Min below caps the last station at the 1 still left.
                    PaxPerCabinRow = (int)Math.Round(TotalPax / (double)OrderedPaxStationList.Count);
                    if (PaxPerCabinRow * OrderedPaxStationList.Count < TotalPax)
                    {
                        ExcessPax = TotalPax - (PaxPerCabinRow * OrderedPaxStationList.Count);
                    }

                    foreach (var currentPax in OrderedPaxStationList)
                    {
                        clsAcftStation Station = currentPax;
                        Station.RaisePaxNbChangedEvent = false;
                        Station.ClearPax();
                        if (CabinRowsNb > 0)
                        {
                            // Add to cabin row only if the next cabin is able to handle
                            if (PaxPerCabinRow >= Station.MaxPax)
                            {
                                // A station no bigger than the share is filled to capacity, and
                                // the part of its share it cannot take moves to ExcessPax for
                                // later stations. If fewer passengers remain than its capacity, it
                                // takes the rest instead.
                                if (CabinRowsNb >= Station.MaxPax)
                                {
                                    // Cabin row is the last 
                                    Station.UpdatePax(Station.MaxPax);
                                    CabinRowsNb -= Station.MaxPax;
                                    ExcessPax += PaxPerCabinRow - Station.MaxPax;
                                }
                                else
                                {
                                    Station.UpdatePax(CabinRowsNb);
                                    CabinRowsNb = 0;
                                }
                            }
                            else
                            {
                                // A larger station takes its share, capped by what remains. Take 7
                                // passengers over stations of 4, 2 and 4 seats. The first takes 2,
                                // then 1 more from the excess branch below, and ExcessPax drops to
                                // 0. The second, whose capacity equals the share, takes 2. The
                                // third takes the last 2, for 2 + 1 + 2 + 2 = 7.
                                int PaxToAdd = Math.Min(PaxPerCabinRow, CabinRowsNb);
                                Station.UpdatePax(PaxToAdd);
                                CabinRowsNb -= PaxToAdd;
                                if (ExcessPax > 0)
                                {
                                    // When share plus excess would overflow the station, it is
                                    // topped up by MaxPax - PaxPerCabinRow if that many remain;
                                    // otherwise it gets MaxPax or another share as the remaining
                                    // count allows. When the excess fits, all of it goes to this
                                    // station at once.
                                    if (ExcessPax + PaxPerCabinRow > Station.MaxPax)
                                    {
                                        if (CabinRowsNb >= Station.MaxPax - PaxPerCabinRow)
                                        {
                                            Station.UpdatePax(Station.MaxPax - PaxPerCabinRow);
                                            CabinRowsNb -= Station.MaxPax - PaxPerCabinRow;
                                            ExcessPax -= Station.MaxPax - PaxPerCabinRow;
                                        }
                                        else if (CabinRowsNb >= Station.MaxPax)
                                        {
                                            Station.UpdatePax(Station.MaxPax);
                                            CabinRowsNb -= Station.MaxPax;
                                            ExcessPax += PaxPerCabinRow;
                                        }
                                        else if (CabinRowsNb >= PaxPerCabinRow)
                                        {
                                            Station.UpdatePax(PaxPerCabinRow);
                                            CabinRowsNb -= PaxPerCabinRow;
                                        }

                                    }
                                    else
                                    {
                                        Station.UpdatePax(ExcessPax);
                                        CabinRowsNb -= ExcessPax;
                                        ExcessPax = 0;
                                    }
                                }
                            }
                        }

                        Station.RaisePaxNbChangedEvent = true;
                    }
                }
            }
            catch (TotalPaxExceededException ex)
            {
                throw new TotalPaxExceededException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Returns a new list and leaves the input order untouched. For three stations with
        /// priorities "2", "1" and empty, the keys are 2 * 3 + 0 = 6, 1 * 3 + 1 = 4 and
        /// int.MaxValue * 3 + 2, giving the order second, first, third. The long key keeps
        /// int.MaxValue * Count from overflowing. A negative priority such as "-1" sorts ahead of
        /// every positive one.
        /// </summary>
        private List<clsAcftStation> OrderByPaxNumberPriority(List<clsAcftStation> PaxStationList)
        {
            SortedList<long, clsAcftStation> SortedList = new SortedList<long, clsAcftStation>();
            int Position = 0;
            try
            {
                foreach (var currentPax in PaxStationList)
                {
                    clsAcftStation Station = currentPax;
                    if (!string.IsNullOrEmpty(Station.PaxPriority))
                    {
                        if (Information.IsNumeric(Station.PaxPriority))
                        {
                            // Each key carries the station's list position as a tie-breaker, so
                            // stations sharing a number, or with no numeric priority, keep their
                            // list order.
                            SortedList.Add(Conversions.ToInteger(Station.PaxPriority) * (long)PaxStationList.Count + Position, Station);
                        }
                        else
                        {
                            // Non-numeric priorities, letters included, share the top key band
                            // with empty ones, so they all come after every numbered station.
                            SortedList.Add(int.MaxValue * (long)PaxStationList.Count + Position, Station);
                        }
                    }
                    else
                    {
                        SortedList.Add(int.MaxValue * (long)PaxStationList.Count + Position, Station);
                    }

                    Position++;
                }

                return new List<clsAcftStation>(SortedList.Values);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Keys are the priority's first character followed by the six-digit list position. "B",
        /// "A" and an empty priority give "B000000", "A000001" and "Z000002", which sort as A, B,
        /// Z. SortedList uses the default string comparer, so the order follows culture-sensitive
        /// comparison rather than raw character codes.
        /// </summary>
        private List<clsAcftStation> OrderByPaxLetterPriority(List<clsAcftStation> PaxStationList)
        {
  
            SortedList<string, clsAcftStation> SortedList = new SortedList<string, clsAcftStation>();
            int Position = 0;
            try
            {
                foreach (var currentPax in PaxStationList)
                {
                    clsAcftStation Station = currentPax;
                    // PaxPriority is trimmed before the check, so a null priority throws here.
                    // Only the first character is the key; the station's list position follows it
                    // as a tie-breaker, so stations sharing a first letter, or keyed "Z", keep
                    // their list order.
                    if (!string.IsNullOrEmpty(Station.PaxPriority.Trim()))
                    {
                        if (Station.PaxPriority.Length >= 1)
                        {
                            SortedList.Add(Station.PaxPriority.Substring(0, 1) + Position.ToString("D6"), Station);
                        }
                        else
                        {
                            SortedList.Add("Z" + Position.ToString("D6"), Station);
                        }
                    }
                    else
                    {
                        SortedList.Add("Z" + Position.ToString("D6"), Station);
                    }

                    Position++;
                }

                return new List<clsAcftStation>(SortedList.Values);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Tallies passengers by type across all passenger stations into four categories. They are
        /// returned in the fixed order Adult, Female, Child, Infant, each one present even when its
        /// count is 0.
        /// </summary>
        public List<clsPaxCategory> GetPaxCategories()
        {
            List<clsPaxCategory> PaxCategories = new List<clsPaxCategory>();
            clsPaxCategory AdultCategory = new clsPaxCategory(PersonType.Adult);
            clsPaxCategory FemaleCategory = new clsPaxCategory(PersonType.Female);
            clsPaxCategory ChildCategory = new clsPaxCategory(PersonType.Child);
            clsPaxCategory InfantCategory = new clsPaxCategory(PersonType.Infant);
            try
            {
                foreach (var currentStation in GetPaxStations())
                {
                    clsAcftStation Station = currentStation;
                    if (Station.PaxList != null)
                    {
                        foreach (var currentPax in Station.PaxList)
                        {
                            clsAcftPax Pax = currentPax;
                            switch (Pax.Type)
                            {
                                case PersonType.Adult:
                                    AdultCategory.Number += 1;
                                    break;
                                case PersonType.Female:
                                    FemaleCategory.Number += 1;
                                    break;
                                case PersonType.Child:
                                    ChildCategory.Number += 1;
                                    break;
                                // Every other type, Male included, is counted in the Adult
                                // category.
                                default:
                                    AdultCategory.Number += 1;
                                    break;
                            }
                        }
                    }

                    // Infants come from each station's InfantsPax counter rather than from
                    // PaxList, and are added even for stations whose PaxList is null.
                    InfantCategory.Number += Station.InfantsPax;
                }

                // For each category create ClsPaxCategory and add to list
                PaxCategories.Add(AdultCategory);
                PaxCategories.Add(FemaleCategory);
                PaxCategories.Add(ChildCategory);
                PaxCategories.Add(InfantCategory);
                return PaxCategories;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Sums Station.AdultPax over the passenger stations, building them first if needed.
        /// GetMalePax, GetFemalePax, GetChildrenPax and GetInfantsPax work the same way on their
        /// own counters.
        /// </summary>
        public int GetAdultPax()
        {
            int TotalPax = 0;
            clsAcftStation Station;
            try
            {
                foreach (var currentStation in GetPaxStations())
                {
                    Station = currentStation;
                    TotalPax += Station.AdultPax;
                }
                return TotalPax;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Unlike the male, female and child setters, no reset runs first; the value goes straight
        /// to SetPaxCategory.
        /// </summary>
        public void SetAdultPax(int Value)
        {
            try
            {
                SetPaxCategory(PersonType.Adult, Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public int GetMalePax()
        {
            int TotalPax = 0;
            clsAcftStation Station;
            try
            {
                foreach (var currentStation in GetPaxStations())
                {
                    Station = currentStation;
                    TotalPax += Station.MalePax;
                }
                return TotalPax;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Turns every male back into an adult before assigning the new count, so the value
        /// replaces the previous number of males rather than adding to it. A failure inside
        /// SetPaxCategory arrives wrapped twice, once there and once here.
        /// </summary>
        public void SetMalePax(int Value)
        {
            try
            {
                RemoveAllPax(PersonType.Male);
                SetPaxCategory(PersonType.Male, Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public int GetFemalePax()
        {
            int TotalPax = 0;
            clsAcftStation Station;
            try
            {
                foreach (var currentStation in GetPaxStations())
                {
                    Station = currentStation;
                    TotalPax += Station.FemalePax;
                }
                return TotalPax;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public void SetFemalePax(int Value)
        {
            try
            {
                RemoveAllPax(PersonType.Female);
                SetPaxCategory(PersonType.Female, Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public int GetChildrenPax()
        {
            int TotalPax = 0;
            clsAcftStation Station;
            try
            {
                foreach (var currentStation in GetPaxStations())
                {
                    Station = currentStation;
                    TotalPax += Station.ChildrenPax;
                }
                return TotalPax;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public void SetChildrenPax(int Value)
        {
            try
            {
                RemoveAllPax(PersonType.Child);
                SetPaxCategory(PersonType.Child, Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public int GetInfantsPax()
        {
            int TotalPax = 0;
            clsAcftStation Station;
            try
            {
                foreach (var currentStation in GetPaxStations())
                {
                    Station = currentStation;
                    TotalPax += Station.InfantsPax;
                }
                return TotalPax;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Infants are not reset first either. SetPaxCategory hands the whole value to the first
        /// passenger station.
        /// </summary>
        public void SetInfantsPax(int Value)
        {
            try
            {
                SetPaxCategory(PersonType.Infant, Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Retypes each passenger of the given type as Adult, in place, on every station that has
        /// passengers; seat counts do not change. Only the Type of existing clsAcftPax objects is
        /// written, so the foreach does not change the PaxList it walks.
        /// </summary>
        private void RemoveAllPax(PersonType Type)
        {
            try
            {
                foreach (var currentStation in GetPaxStations())
                {
                    clsAcftStation Station = currentStation;

                    if (Station.ActualPaxNb > 0)
                    {
                        if (Station.PaxList.Count > 0)
                        {
                            foreach (var currentPax in Station.PaxList)
                            {
                                clsAcftPax Pax = currentPax;
                                if (Pax.Type == Type)
                                {
                                    Pax.Type = PersonType.Adult;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Infants go to the first station; every other type is placed in list order. Adults fill
        /// each station's free adult room, MaxPax - AdultPax. Male, female and child take the place
        /// of adults already seated, up to each station's AdultPax. Once the request is met, later
        /// stations passing the room or adult check still get a call with 0. Every exception, both
        /// TotalPaxExceededException throws included, leaves wrapped as a plain Exception.
        /// </summary>
        private void SetPaxCategory(PersonType Type, int Value)
        {
            int ValueToSet;
            try
            {
                // In the event of Infant type, add to the first station to not interfer with Pax already filled
                // to tail station
                if (Type == PersonType.Infant)
                {
                    // GetPaxStations()[0] throws when there are no passenger stations. The whole
                    // value goes to that one station without any capacity check here.
                    GetPaxStations()[0].SetPaxCategory(PersonType.Infant, Value);
                }
                else
                {
                    // The check uses the cached TotalPax, not a recount. With TotalPax 10,
                    // AdultPax 10, MaxPax 12 and a request for 3, 10 + 3 - 10 = 3 passes. C#
                    // evaluates left to right, so the AdultPax getter builds the list before
                    // GetMaxPax reads it.
                    if (TotalPax + Value - AdultPax <= GetMaxPax())
                    {
                        ValueToSet = Value;
                        foreach (var curStation in GetPaxStations())
                        {
                            clsAcftStation Station = curStation;
                            // If PersonType is Male or Female or Child then remove from Adult station to be fair.
                            if (Type == PersonType.Adult)
                            {
                                // Take 5 adults over three stations: MaxPax 6 with AdultPax 4,
                                // MaxPax 4 with AdultPax 4, and MaxPax 6 with AdultPax 0. The
                                // first station gets 2 and ValueToSet drops to 3, the full second
                                // is skipped, and the third gets 3.
                                if (Station.AdultPax < Station.MaxPax)
                                {
                                    if (Station.MaxPax - Station.AdultPax >= ValueToSet)
                                    {
                                        Station.SetPaxCategory(Type, ValueToSet);
                                        ValueToSet = 0;
                                    }
                                    else
                                    {
                                        // The amount is worked out from AdultPax before the
                                        // station is updated, both in the subtraction and in the
                                        // argument below, so the two agree.
                                        ValueToSet -= Station.MaxPax - Station.AdultPax;
                                        Station.SetPaxCategory(Type, Station.MaxPax - Station.AdultPax);
                                    }
                                }
                            }
                            else if (Station.AdultPax > 0)
                            {
                                // Asking for 5 over stations holding 3 and 4 adults takes 3 from
                                // the first and the remaining 2 from the second.
                                if (Station.AdultPax >= ValueToSet)
                                {
                                    Station.SetPaxCategory(Type, ValueToSet);
                                    ValueToSet = 0;
                                }
                                else
                                {
                                    ValueToSet -= Station.AdultPax;
                                    Station.SetPaxCategory(Type, Station.AdultPax);
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new TotalPaxExceededException();
                    }

                    // A remainder after every station has been tried means there was not enough
                    // room, or not enough adults to convert. The exception raised here is caught
                    // below and rewrapped like any other.
                    if (ValueToSet > 0)
                    {
                        throw new TotalPaxExceededException();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Sums MaxPax over the stations already built. It returns 0 before GetPaxStations has run.
        /// </summary>
        public int GetMaxPax()
        {
            int MaxPax = 0;
            try
            {
                if ((pPaxStationsList != null) && (pPaxStationsList.Count > 0))
                {
                    foreach (var currentStation in pPaxStationsList)
                    {
                        clsAcftStation Station = currentStation;
                        MaxPax += Station.MaxPax;
                    }
                }

                return MaxPax;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Sums WeightKg over the fuel stations already built. HandleFuelChanged and
        /// FillFuelFromTotalFuel both use it as the current load.
        /// </summary>
        public double GetTotalFuel()
        {
            double TotalFuel = 0;
            clsAcftStation Station;
            try
            {
                if ((pFuelStationsList != null) && (pFuelStationsList.Count > 0))
                {
                    foreach (var currentStation in pFuelStationsList)
                    {
                        Station = currentStation;
                        TotalFuel += Station.WeightKg;
                    }
                }

                return TotalFuel;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public double GetMaxFuel()
        {
            double MaxFuel = 0;
            clsAcftStation Station;
            try
            {
                if ((pFuelStationsList != null) && (pFuelStationsList.Count > 0))
                {
                    foreach (var currentStation in pFuelStationsList)
                    {
                        Station = currentStation;
                        MaxFuel += Station.MaxWeightKg;
                    }
                }

                return MaxFuel;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Fills tanks in list order, each up to its MaxWeightKg, until the total is placed; later
        /// tanks are cleared and left empty. With limits of 300, 300 and 500 kg, 700 kg gives 300,
        /// 300 and 100. The arithmetic runs in decimal so the remainder subtracts exactly. A double
        /// outside decimal's range makes the cast throw OverflowException, which is rewrapped
        /// below.
        /// </summary>
        public void FillFuelFromTotalFuel(double TotalFuel)
        {
            List<clsAcftStation> OrderedStationList;
            decimal MaxFuel = 0m;
            decimal FuelRemaining;
            try
            {
                // Equal totals skip the work entirely, which is what stops HandleFuelChanged's
                // resync from redistributing the tanks.
                if (TotalFuel != GetTotalFuel())
                {
                    OrderedStationList = pFuelStationsList;
                    foreach (var currentStation in OrderedStationList)
                    {
                        clsAcftStation Station = currentStation;
                        MaxFuel += (decimal)Station.MaxWeightKg;
                    }

                    // Both limit checks run before any tank is touched, so a rejected total leaves
                    // the tanks as they were, even though the TotalFuel setter has already stored
                    // it. If the stations have not been built, the maximum is 0 and any positive
                    // total is rejected here.
                    if (TotalFuel > (double)MaxFuel)
                    {
                        throw new TotalFuelWeightExceededException();
                    }

                    if (TotalFuel < MinReqFuel)
                    {
                        throw new TotalFuelWeightLessThanMinReqException();
                    }

                    FuelRemaining = (decimal)TotalFuel;
                    // Unlike the passenger and luggage fills, this loop leaves the stations' event
                    // flags as they are while tanks are cleared and refilled.
                    foreach (var currentStation in OrderedStationList)
                    {
                        clsAcftStation Station = currentStation;
                        Station.ClearWeight();

                        if (FuelRemaining > 0)
                        {
                            // If FuelRemaining is greater or equal the limit of the target station, fill the station based on maximum
                            // weight for the station
                            if (FuelRemaining >= (decimal)Station.MaxWeightKg)
                            {
                                Station.AddWeight(Station.MaxWeightKg);
                                FuelRemaining = FuelRemaining - (decimal)Station.MaxWeightKg;
                            }
                            // else add all remaining fuel
                            else
                            {
                                Station.AddWeight((double)FuelRemaining);
                                FuelRemaining = 0;
                            }
                        }
                    }
                }
            }
            catch (TotalFuelWeightLessThanMinReqException ex)
            {
                // The two limit exceptions are rethrown as the same objects so callers can catch
                // them by type; only other failures are rewrapped.
                throw ex;
            }
            catch (TotalFuelWeightExceededException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds on first call and returns the live list. GetTotalLuggage, GetMaxLuggage and
        /// FillLuggageFromTotalLuggage read the private list and see nothing until this has run.
        /// </summary>
        public List<clsAcftStation> GetLuggageStations()
        {
            try
            {
                MakeLuggageStationsList();
                return pLuggageStationsList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public double GetTotalLuggage()
        {
            double TotalWeight = 0;
            clsAcftStation Station;
            try
            {
                if ((pLuggageStationsList != null) && (pLuggageStationsList.Count > 0))
                {
                    foreach (var currentStation in pLuggageStationsList)
                    {
                        Station = currentStation;
                        TotalWeight += Station.WeightKg;
                    }
                }

                return TotalWeight;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Spreads luggage evenly in two-decimal shares over the stations in list order. It uses
        /// the same share-and-excess scheme as FillPaxFromTotalPaxByLetterPriority, but in
        /// kilograms. The capacity check runs before any station is cleared, and with no stations
        /// built every positive total exceeds the limit of 0.
        /// </summary>
        public void FillLuggageFromTotalLuggage(double TotalLuggage)
        {
            List<clsAcftStation> OrderedStationList;
            double MaxLuggage = 0;
            double LuggageRemaining;
            double WeightPerCabinRow = 0;
            double ExcessWeight = 0;
            try
            {
                if (TotalLuggage != GetTotalLuggage())
                {
                    OrderedStationList = pLuggageStationsList;
                    foreach (var currentStation in OrderedStationList)
                    {
                        clsAcftStation Station = currentStation;
                        MaxLuggage += Station.MaxWeightKg;
                    }

                    if (TotalLuggage > MaxLuggage)
                    {
                        throw new TotalLuggageExceededException();
                    }

                    LuggageRemaining = TotalLuggage;
                    // The share is truncated, not rounded, to two decimals. For 100 kg over 3
                    // stations, 33.333... * 100 is 3333.33, Fix gives 3333, and the share is
                    // 33.33.
                    WeightPerCabinRow = Math.Round(Conversion.Fix(TotalLuggage / (double)OrderedStationList.Count * 100)) / 100;
                    if (WeightPerCabinRow * OrderedStationList.Count < TotalLuggage)
                    {
                        // The leftover is rounded to whole hundredths. 100 - 33.33 * 3 comes out a
                        // hair above 0.01 in floating point, and rounding at the hundredth gives
                        // ExcessWeight 0.01.
                        ExcessWeight = Math.Round(Math.Round((TotalLuggage - WeightPerCabinRow * OrderedStationList.Count) * 100)) / 100;
                    }

                    foreach (var currentStation in OrderedStationList)
                    {
                        clsAcftStation Station = currentStation;
                        Station.RaiseWeightChangedEvent = false;
                        Station.ClearWeight();

                        if (LuggageRemaining > 0)
                        {
                            // Add to cabin row only if the next cabin is able to handle
                            if (WeightPerCabinRow >= Station.MaxWeightKg)
                            {
                                // A station whose limit is no more than the share is loaded to its
                                // limit, and the rest of its share is added to ExcessWeight. With
                                // limits of 20, 50 and 50 kg and 90 kg to load, the share is 30;
                                // the first station takes 20 and ExcessWeight becomes 10.
                                if (LuggageRemaining >= Station.MaxWeightKg)
                                {
                                    // Cabin row is the last 
                                    Station.AddWeight(Station.MaxWeightKg);
                                    LuggageRemaining -= Station.MaxWeightKg;
                                    ExcessWeight += WeightPerCabinRow - Station.MaxWeightKg;
                                }
                                else
                                {
                                    Station.AddWeight(LuggageRemaining);
                                    LuggageRemaining = 0;
                                }
                            }
                            else
                            {
                                // Continuing that case, the second station takes its share of 30
                                // and then all of the 10 excess, since 10 + 30 fits under 50. The
                                // third takes 30, and 20 + 30 + 10 + 30 makes the 90.
                                Station.AddWeight(WeightPerCabinRow);
                                LuggageRemaining -= WeightPerCabinRow;
                                if (ExcessWeight > 0)
                                {
                                    // When share plus excess would overflow the station, it is
                                    // topped up by the gap between its limit and the share if that
                                    // much remains; otherwise it gets its full limit or another
                                    // share as the remainder allows.
                                    if (ExcessWeight + WeightPerCabinRow > Station.MaxWeightKg)
                                    {
                                        if (LuggageRemaining >= Station.MaxWeightKg - WeightPerCabinRow)
                                        {
                                            Station.AddWeight(Station.MaxWeightKg - WeightPerCabinRow);
                                            LuggageRemaining -= Station.MaxWeightKg - WeightPerCabinRow;
                                            ExcessWeight -= Station.MaxWeightKg - WeightPerCabinRow;
                                        }
                                        else if (LuggageRemaining >= Station.MaxWeightKg)
                                        {
                                            Station.AddWeight(Station.MaxWeightKg);
                                            LuggageRemaining -= Station.MaxWeightKg;
                                            ExcessWeight += WeightPerCabinRow;
                                        }
                                        else if (LuggageRemaining >= WeightPerCabinRow)
                                        {
                                            Station.AddWeight(WeightPerCabinRow);
                                            LuggageRemaining -= WeightPerCabinRow;
                                        }
                                    }
                                    else
                                    {
                                        Station.AddWeight(ExcessWeight);
                                        LuggageRemaining -= ExcessWeight;
                                        ExcessWeight = 0;
                                    }
                                }
                            }
                        }

                        Station.RaiseWeightChangedEvent = true;
                    }
                }
            }
            catch (TotalLuggageExceededException ex)
            {
                throw new TotalLuggageExceededException(ex.Message);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Sum of the luggage stations' limits, the same figure FillLuggageFromTotalLuggage checks
        /// against. It returns 0 before the stations are built.
        /// </summary>
        public double GetMaxLuggage()
        {
            double MaxLuggage = 0;
            clsAcftStation Station;
            try
            {
                if ((pLuggageStationsList != null) && (pLuggageStationsList.Count > 0))
                {
                    foreach (var currentStation in pLuggageStationsList)
                    {
                        Station = currentStation;
                        MaxLuggage += Station.MaxWeightKg;
                    }
                }

                return MaxLuggage;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Maps a configuration number to AcftConfType. 1, 2, 3 and 10 each have their own type, 4
        /// to 9 are User, 12 to 17 are Cruise or EropsEtops, and 18, 19 and 21 have their own
        /// types. Any other number, such as 0, 11 or 20, leaves the current type unchanged.
        /// </summary>
        public void SetConfType(int ConfNumber)
        {
            try
            {
                switch (ConfNumber)
                {
                    case 1: // Basic OPS config   
                        {
                            pType = AcftConfType.General;
                            break;
                        }

                    case 2: // ATC config   
                        {
                            pType = AcftConfType.ATC;
                            break;
                        }

                    case 3: // Basic DM opt outside EU config      
                        {
                            pType = AcftConfType.Basic;
                            break;
                        }

                    case 10: // Climb config      
                        {
                            pType = AcftConfType.Climb;
                            break;
                        }

                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9: // Free configurations
                        {
                            pType = AcftConfType.User;
                            break;
                        }

                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17: // Cruise config
                        {
                            // Eops/Etops if name contains Eops or Etops
                            if (GetCruiseProfileName() == null)
                            {
                                pType = AcftConfType.Cruise;
                            } else if ((GetCruiseProfileName().ToUpper().IndexOf("EROPS") >= 0) | (GetCruiseProfileName().ToUpper().IndexOf("ETOPS") >= 0)) { 
                                // The profile name is upper-cased before the search, so "Etops
                                // 180" and "erops" both select EropsEtops. A match anywhere in the
                                // 20-byte name counts.
                                pType = AcftConfType.EropsEtops;
                            }
                            else
                            {
                                pType = AcftConfType.Cruise;
                            }

                            break;
                        }

                    case 18: // descent / Holding config        
                        {
                            pType = AcftConfType.DescentHolding;
                            break;
                        }

                    case 19: // Takeoff config    
                        {
                            pType = AcftConfType.Takeoff;
                            break;
                        }

                    case 21: // Landing config    
                        {
                            pType = AcftConfType.Landing;
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 20 bytes from offset 36, decoded and trimmed like the other text fields.
        /// </summary>
        public string GetConfName()
        {
            int StartByte = 36;
            int Length = 20;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// 20 bytes from offset 12. SetConfType searches this name for the two cruise markers.
        /// </summary>
        public string GetCruiseProfileName()
        {
            int StartByte = 12;
            int Length = 20;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return (System.Text.Encoding.ASCII.GetString(RecArr)).Replace(char.MinValue.ToString(), "").Trim();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Makes sure both tables are loaded, then looks up the speed stored for the flight-level
        /// index. Only keys 1 to 10 exist; any other index throws KeyNotFoundException, which
        /// reaches the caller wrapped as a plain Exception. On an instance built without data, both
        /// tables load from the zero buffer, so every speed is 0.
        /// </summary>
        public int GetSpeed(int FlIndex)
        {
            try
            {
                MakeFlList();
                MakeSpeedList();
                return SpeedList[FlIndex];
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// GetIndexArm, GetIndexFrac and GetIndex return the raw floats at offsets 24, 28 and 32,
        /// with no rounding or validation.
        /// </summary>
        public float GetIndexArm()
        {
            int StartByte = 24;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public float GetIndexFrac()
        {
            int StartByte = 28;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public float GetIndex()
        {
            int StartByte = 32;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Creates a new station on each call, numbered 1, from the dry arm and dry mass, and
        /// attaches no handlers, so changes to it reach neither this configuration's totals nor its
        /// events. GetStations builds the same station for the Empty type.
        /// </summary>
        public clsAcftStation GetEmptyStation()
        {
            try
            {
                return new clsAcftStation(1, "Empty", GetDryArm(), AcftstationType.Empty, GetDryMass(), 0);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Float at offset 4. The DryArm property returns it unrounded.
        /// </summary>
        public float GetDryArm()
        {
            int StartByte = 4;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Float at offset 0, widened to double. The DryMass property rounds it to a whole number
        /// with banker's rounding.
        /// </summary>
        public double GetDryMass()
        {
            int StartByte = 0;
            int Length = 4;
            byte[] RecArr = new byte[Length];
            try
            {
                Array.Copy(Data, StartByte, RecArr, 0, Length);
                return ByteArrayToSingle(RecArr);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the six limits on first call. Each call returns a new read-only wrapper, but all
        /// wrappers view the same underlying list.
        /// </summary>
        public ReadOnlyCollection<clsAcftArmLimit> GetArmsLimits()
        {
            try
            {
                MakeArmsLimitList();
                return new ReadOnlyCollection<clsAcftArmLimit>(pArmsLimitList);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Dispatches on the station type. Empty gets a fresh one-station list, and the four real
        /// types return their live internal lists, built on first call. Any other value returns a
        /// new empty list. Because the live lists are returned rather than copies, a caller's
        /// changes to them alter this configuration's totals and fills.
        /// </summary>
        public List<clsAcftStation> GetStations(AcftstationType Type)
        {
            List<clsAcftStation> StationList = new List<clsAcftStation>();
            try
            {
                switch (Type)
                {
                    case AcftstationType.Empty:
                        {
                            // Create and add a virtual Empty station
                            StationList.Add(new clsAcftStation(1, "Empty", GetDryArm(), AcftstationType.Empty, GetDryMass(), 0));
                            break;
                        }

                    case AcftstationType.Fuel:
                        {
                            StationList = GetFuelStations();
                            break;
                        }

                    case AcftstationType.Crew:
                        {
                            StationList = GetCrewStations();
                            break;
                        }

                    case AcftstationType.Passenger:
                        {
                            StationList = GetPaxStations();
                            break;
                        }

                    case AcftstationType.Luggage:
                        {
                            StationList = GetLuggageStations();
                            break;
                        }
                }

                return StationList;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
        #endregion

    }
}
