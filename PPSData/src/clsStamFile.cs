/*
 * Builds one set of routing and map preferences from three sources in a fixed order. The company
 * PPSStam.dat is read into a flat field array, the AvoidFIR list comes from the user's
 * configuration features, and each remaining setting is read from FastRoutingSettings. Only fields
 * 54 and 85 of the stam file are used, as keyword and letter flags. Load must run before the
 * properties hold anything meaningful. The current user is resolved lazily through CurrentUser and
 * is used both for the stam file path and for the configuration.
 */
using SelnoTix.Domain.Aircraft;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Interfaces;
using ASInterfaces.UserInterfaces;
using ConfigurationUtilities;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PPSData
{
    /// <summary>
    /// Loads station and routing preferences. Stored FastRoutingSettings values win; where one is
    /// empty, a default is taken from the company stam file or a fixed value and written back, so
    /// later loads read the stored value.
    /// </summary>
    public class clsStamFile
    {
        /// <summary>
        /// Null until it is set by the constructor or filled by CurrentUser on first use.
        /// </summary>
        private IUser pCurrentUser;

        public clsStamFile(IUser user)
        {
            pCurrentUser = user;
        }

        /// <summary>
        /// Falls back to PPS2CBSettings.GetCurrentUser when the constructor was given null, and
        /// caches the result.
        /// </summary>
        private IUser CurrentUser
        {
            get
            {
                if (pCurrentUser is null)
                    pCurrentUser = PPS2CBSettings.GetCurrentUser();
                return pCurrentUser;
            }
        }

        /// <summary>
        /// Never written to FastRoutingSettings; Load recomputes it every time.
        /// </summary>
        public bool NewStoredRoutes { get; set; }
        /// <summary>
        /// Any failure, including a stam file with fewer than 86 fields, is rethrown wrapped with
        /// the class name as message.
        /// </summary>
        public void Load()
        {
            string[] aryLines = null;
            try
            {
                // The stam file sits in the company configuration directory of the current user's
                // account; resolving CurrentUser here may call PPS2CBSettings.GetCurrentUser.
                string stamFilename = Path.Combine(PPS2CBSettings.get_CompanyConfigurationDir(CurrentUser.CurrentAccount), "PPSStam.dat");
                if (File.Exists(stamFilename))
                {
                    // Quoted fields may contain commas, so TextFieldParser is used instead of a
                    // plain split.
                    var MyReader = new TextFieldParser(stamFilename);
                    MyReader.SetDelimiters(new[] { "," });
                    MyReader.HasFieldsEnclosedInQuotes = true;
                    // Every row is read, even though only fields 54 and 85 are used afterwards.
                    while (!MyReader.EndOfData)
                    {
                        // Read in the fields for the current line
                        string[] currentRow = MyReader.ReadFields();
                        // All rows are flattened into one array, so indexes 54 and 85 count fields
                        // across the whole file, not lines. With rows of 3 and 2 fields the second
                        // row lands at 3 and 4.
                        if (aryLines is null)
                        {
                            aryLines = currentRow;
                        }
                        else
                        {
                            // The first free index is the old length. The new length is old length
                            // plus row length: 3 + 2 = 5.
                            int intOldUpper = Information.UBound(aryLines, 1) + 1;
                            // UBound(aryLines, 1) is the last index, Length - 1, so adding
                            // currentRow.Length + 1 gives the combined length.
                            Array.Resize(ref aryLines, Information.UBound(aryLines, 1) + currentRow.Length + 1);
                            Array.Copy(currentRow, 0, aryLines, intOldUpper, currentRow.Length);
                        }
                    }

                    MyReader.Close();
                }
                else
                {
                    // Without a stam file, 101 empty fields keep indexes 54 and 85 valid, and
                    // every flag derived from them comes out false.
                    aryLines = new string[101];
                    {
                        for (int i = 0, lastIndex = aryLines.Length - 1; i <= lastIndex; i++)
                            aryLines[i] = "";
                    }
                }

                // AvoidFIR is read from the user's configuration features, not the stam file.
                // Example: "AB,CD" becomes "AB CD".
                AvoidFIR = ConfigurationHelper.GetConfiguration(CurrentUser).Features.AvoidFIRCommaSeparated;
                // A null feature value becomes an empty string, so the Replace below always has a
                // string to work on.
                if (string.IsNullOrEmpty(AvoidFIR))
                    AvoidFIR = "";
                // Commas become spaces, so the list is space separated for later use.
                AvoidFIR = AvoidFIR.Replace(",", " ");
                // Field 54 holds keyword flags. HOMEPATH is matched case-insensitively; ADEP and
                // NEWROUTE are matched case-sensitively.
                var strHomepath = aryLines[54].Replace(@"""", "");
                if (strHomepath.ToUpperInvariant().IndexOf("HOMEPATH") >= 0)
                    UseHomepath = true;
                else
                    UseHomepath = false;
                // Each stored setting below follows the same rule. Empty takes the default and
                // saves it. A stored value is kept. Anything not equal to TRUE, ignoring case,
                // reads as false.
                string strCreateInitDep = FastRoutingSettings.CreateInitDep;
                // Example: with no stored value, field 54 "homepath adep" gives UseHomepath true
                // but CreateInitDep false, because ADEP is matched case-sensitively; "False" is
                // then stored.
                if (string.IsNullOrEmpty(strCreateInitDep))
                {
                    if (strHomepath.IndexOf("ADEP") >= 0)
                    {
                        CreateInitDep = true;
                        // true.ToString() stores "True", which the TRUE comparison reads back as
                        // true on the next Load.
                        FastRoutingSettings.CreateInitDep = true.ToString();
                    }
                    else
                    {
                        CreateInitDep = false;
                        FastRoutingSettings.CreateInitDep = false.ToString();
                    }
                }
                else if (strCreateInitDep.ToUpperInvariant() == "TRUE")
                {
                    CreateInitDep = true;
                }
                else
                {
                    // A stored "yes" or "1" lands here as false and is left in storage unchanged.
                    CreateInitDep = false;
                }

                // Field 85 is a string of letter flags: T, F, G, A and W each switch on one map
                // layer default. The letters are case-sensitive.
                ChartVer = aryLines[85].Replace(@"""", "");
                string strLoadTacanRoutes = FastRoutingSettings.LoadTACANRoutes;
                if (string.IsNullOrEmpty(strLoadTacanRoutes))
                {
                    // Example: field 85 "TFG" switches on the TACAN route, FIR and Grid MORA
                    // defaults and leaves airway labels and waypoint info off.
                    if (ChartVer.IndexOf("T") >= 0)
                    {
                        LoadTacanRoutes = true;
                        FastRoutingSettings.LoadTACANRoutes = true.ToString();
                    }
                    else
                    {
                        LoadTacanRoutes = false;
                        FastRoutingSettings.LoadTACANRoutes = false.ToString();
                    }
                }
                else if (strLoadTacanRoutes.ToUpperInvariant() == "TRUE")
                {
                    LoadTacanRoutes = true;
                }
                else
                {
                    LoadTacanRoutes = false;
                }

                string strDrawFIR = FastRoutingSettings.DrawFIR;
                if (string.IsNullOrEmpty(strDrawFIR))
                {
                    if (ChartVer.IndexOf("F") >= 0)
                    {
                        LoadFIR = true;
                        // One stored setting drives both LoadFIR and DrawFIR, so the two are
                        // always equal after Load.
                        DrawFIR = true;
                        FastRoutingSettings.DrawFIR = true.ToString();
                    }
                    else
                    {
                        LoadFIR = false;
                        DrawFIR = false;
                        FastRoutingSettings.DrawFIR = false.ToString();
                    }
                }
                else if (strDrawFIR.ToUpperInvariant() == "TRUE")
                {
                    LoadFIR = true;
                    DrawFIR = true;
                }
                else
                {
                    LoadFIR = false;
                    DrawFIR = false;
                }

                string strDrawGridMora = FastRoutingSettings.DrawGridMora;
                if (string.IsNullOrEmpty(strDrawGridMora))
                {
                    if (ChartVer.IndexOf("G") >= 0)
                    {
                        LoadGRIDMora = true;
                        FastRoutingSettings.DrawGridMora = true.ToString();
                    }
                    else
                    {
                        LoadGRIDMora = false;
                        FastRoutingSettings.DrawGridMora = false.ToString();
                    }
                }
                else if (strDrawGridMora.ToUpperInvariant() == "TRUE")
                {
                    LoadGRIDMora = true;
                }
                else
                {
                    LoadGRIDMora = false;
                }

                string strShowAirwayLabels = FastRoutingSettings.DrawAWYLabels;
                if (string.IsNullOrEmpty(strShowAirwayLabels))
                {
                    if (ChartVer.IndexOf("A") >= 0)
                    {
                        ShowAirwayLabels = true;
                        FastRoutingSettings.DrawAWYLabels = true.ToString();
                    }
                    else
                    {
                        ShowAirwayLabels = false;
                        FastRoutingSettings.DrawAWYLabels = false.ToString();
                    }
                }
                else if (strShowAirwayLabels.ToUpperInvariant() == "TRUE")
                {
                    ShowAirwayLabels = true;
                }
                else
                {
                    ShowAirwayLabels = false;
                }

                string strShowWaypointInfo = FastRoutingSettings.ShowWaypointInfo;
                if (string.IsNullOrEmpty(strShowWaypointInfo))
                {
                    if (ChartVer.IndexOf("W") >= 0)
                    {
                        ShowWaypointInfo = true;
                        FastRoutingSettings.ShowWaypointInfo = true.ToString();
                    }
                    else
                    {
                        ShowWaypointInfo = false;
                        FastRoutingSettings.ShowWaypointInfo = false.ToString();
                    }
                }
                else if (strShowWaypointInfo.ToUpperInvariant() == "TRUE")
                {
                    ShowWaypointInfo = true;
                }
                else
                {
                    ShowWaypointInfo = false;
                }

                // An unrecognised stored method falls back to Distance but is not overwritten in
                // storage.
                string strDistCalcMethod = FastRoutingSettings.DistCalcMethod;
                if (string.IsNullOrEmpty(strDistCalcMethod))
                {
                    DistCalcMethod = CalcMethod.Distance;
                    // The stored value is upper case, "DISTANCE". Reading compares upper-case
                    // forms, so a stored "calvelia" selects CALVELIA.
                    FastRoutingSettings.DistCalcMethod = DistCalcMethod.ToString().ToUpperInvariant();
                }
                else if (strDistCalcMethod.ToUpperInvariant() == CalcMethod.Distance.ToString().ToUpperInvariant())
                {
                    DistCalcMethod = CalcMethod.Distance;
                }
                else if (strDistCalcMethod.ToUpperInvariant() == CalcMethod.CALVELIA.ToString().ToUpperInvariant())
                {
                    DistCalcMethod = CalcMethod.CALVELIA;
                }
                else
                {
                    DistCalcMethod = CalcMethod.Distance;
                }

                // For the numeric settings, a non-numeric stored value is replaced by the default
                // in storage. A numeric value that does not fit an int throws from
                // Conversions.ToInteger and is wrapped by the catch.
                string strGCBuffer = FastRoutingSettings.MapAreaBuffer;
                // Example: a stored "abc" gives 200 and overwrites storage with "200", while a
                // stored "350" gives 350 and storage is left alone.
                if (string.IsNullOrEmpty(strGCBuffer))
                {
                    GCRouteDistanceBuffer = 200;
                    FastRoutingSettings.MapAreaBuffer = GCRouteDistanceBuffer.ToString();
                }
                else if (Information.IsNumeric(strGCBuffer))
                {
                    GCRouteDistanceBuffer = Conversions.ToInteger(strGCBuffer);
                }
                else
                {
                    GCRouteDistanceBuffer = 200;
                    FastRoutingSettings.MapAreaBuffer = GCRouteDistanceBuffer.ToString();
                }

                // Same rule and the same default of 200 as the map area buffer.
                string strMaxDepDestAwyDist = FastRoutingSettings.MaxDepDestAwyDist;
                if (string.IsNullOrEmpty(strMaxDepDestAwyDist))
                {
                    MaxDepDestAirwayDist = 200;
                    FastRoutingSettings.MaxDepDestAwyDist = MaxDepDestAirwayDist.ToString();
                }
                else if (Information.IsNumeric(strMaxDepDestAwyDist))
                {
                    MaxDepDestAirwayDist = Conversions.ToInteger(strMaxDepDestAwyDist);
                }
                else
                {
                    MaxDepDestAirwayDist = 200;
                    FastRoutingSettings.MaxDepDestAwyDist = MaxDepDestAirwayDist.ToString();
                }

                // LoadNAT, CDR2Closed and AutorouteUseLowerAwysNearDest take no default from the
                // stam file; an empty stored value always gives true.
                string strLoadNAT = FastRoutingSettings.UseNATTracks;
                if (string.IsNullOrEmpty(strLoadNAT))
                {
                    LoadNAT = true;
                    FastRoutingSettings.UseNATTracks = true.ToString();
                }
                else if (strLoadNAT.ToUpperInvariant() == "TRUE")
                {
                    LoadNAT = true;
                }
                else
                {
                    LoadNAT = false;
                }

                string strCDR2Closed = FastRoutingSettings.CDR2Closed;
                if (string.IsNullOrEmpty(strCDR2Closed))
                {
                    CDR2Closed = true;
                    FastRoutingSettings.CDR2Closed = true.ToString();
                }
                else if (strCDR2Closed.ToUpperInvariant() == "TRUE")
                {
                    CDR2Closed = true;
                }
                else
                {
                    CDR2Closed = false;
                }

                string strUseLower = FastRoutingSettings.UseLowerAwyNearDest;
                if (string.IsNullOrEmpty(strUseLower))
                {
                    AutorouteUseLowerAwysNearDest = true;
                    FastRoutingSettings.UseLowerAwyNearDest = true.ToString();
                }
                else if (strUseLower.ToUpper() == "TRUE")
                {
                    AutorouteUseLowerAwysNearDest = true;
                }
                else
                {
                    AutorouteUseLowerAwysNearDest = false;
                }

                // The defaults in the remaining numeric settings are 30 for the route distance
                // factor, 70 for course difference, 25 for the STAR arrival stop distance and 100
                // for the arrival stop distance.
                string strMaxRouteDistFactor = FastRoutingSettings.MaxRouteDistFactor;
                if (string.IsNullOrEmpty(strMaxRouteDistFactor))
                {
                    AutorouteMaxRouteDistFactor = 30;
                    FastRoutingSettings.MaxRouteDistFactor = AutorouteMaxRouteDistFactor.ToString();
                }
                else if (Information.IsNumeric(strMaxRouteDistFactor))
                {
                    AutorouteMaxRouteDistFactor = Conversions.ToInteger(strMaxRouteDistFactor);
                }
                else
                {
                    AutorouteMaxRouteDistFactor = 30;
                    FastRoutingSettings.MaxRouteDistFactor = AutorouteMaxRouteDistFactor.ToString();
                }

                string strMaxCourseDiff = FastRoutingSettings.MaxCourseDiff;
                if (string.IsNullOrEmpty(strMaxCourseDiff))
                {
                    AutorouteMaxCourseDiff = 70;
                    FastRoutingSettings.MaxCourseDiff = AutorouteMaxCourseDiff.ToString();
                }
                else if (Information.IsNumeric(strMaxCourseDiff))
                {
                    AutorouteMaxCourseDiff = Conversions.ToInteger(strMaxCourseDiff);
                }
                else
                {
                    AutorouteMaxCourseDiff = 70;
                    FastRoutingSettings.MaxCourseDiff = AutorouteMaxCourseDiff.ToString();
                }

                string strSTARARRStopDistance = FastRoutingSettings.STARARRStopDistance;
                if (string.IsNullOrEmpty(strSTARARRStopDistance))
                {
                    AutorouteStarArrDist = 25;
                    FastRoutingSettings.STARARRStopDistance = AutorouteStarArrDist.ToString();
                }
                else if (Information.IsNumeric(strSTARARRStopDistance))
                {
                    AutorouteStarArrDist = Conversions.ToInteger(strSTARARRStopDistance);
                }
                else
                {
                    AutorouteStarArrDist = 25;
                    FastRoutingSettings.STARARRStopDistance = AutorouteStarArrDist.ToString();
                }

                string strARRStopDistance = FastRoutingSettings.ARRStopDistance;
                if (string.IsNullOrEmpty(strARRStopDistance))
                {
                    AutorouteArrDist = 100;
                    FastRoutingSettings.ARRStopDistance = AutorouteArrDist.ToString();
                }
                else if (Information.IsNumeric(strARRStopDistance))
                {
                    AutorouteArrDist = Conversions.ToInteger(strARRStopDistance);
                }
                else
                {
                    AutorouteArrDist = 100;
                    FastRoutingSettings.ARRStopDistance = AutorouteArrDist.ToString();
                }

                // NewStoredRoutes comes from the NEWROUTE flag only when PPSVersion32Bit is
                // exactly "NO"; in every other case it is true.
                if (SelnoTix.Legacy.PPSSettings.PPSVersion32Bit == "NO")
                {
                    // NEWROUTE is searched in field 54 with its case kept, so "newroute" does not
                    // count.
                    if (strHomepath.IndexOf("NEWROUTE") >= 0)
                    {
                        NewStoredRoutes = true;
                    }
                    else
                    {
                        NewStoredRoutes = false;
                    }
                }
                else
                {
                    // Example: a lower-case "no" lands here, so any NEWROUTE flag in field 54 is
                    // ignored.
                    NewStoredRoutes = true;
                }
            }
            catch (Exception ex)
            {
                // The original exception becomes the inner exception. Properties assigned before
                // the failure keep their new values, and defaults already written to
                // FastRoutingSettings stay written.
                throw new Exception("PPSData - clsStamData", ex);
            }
        }

        public Hashtable Views { get; set; }

        /// <summary>
        /// The int settings take any stored number without a range check, so zero or negative
        /// values pass through to callers.
        /// </summary>
        public int AutorouteArrDist { get; set; }

        public int AutorouteStarArrDist { get; set; }

        public int AutorouteMaxCourseDiff { get; set; }

        public int AutorouteMaxRouteDistFactor { get; set; }

        public bool AutorouteUseLowerAwysNearDest { get; set; }

        public bool CDR2Closed { get; set; }

        public bool LoadNAT { get; set; }

        public int MaxDepDestAirwayDist { get; set; }

        public int GCRouteDistanceBuffer { get; set; }

        /// <summary>
        /// After Load this is only Distance or CALVELIA.
        /// </summary>
        public CalcMethod DistCalcMethod { get; set; }

        public bool ShowWaypointInfo { get; set; }

        public bool ShowAirwayLabels { get; set; }

        public bool LoadGRIDMora { get; set; }

        public bool DrawFIR { get; set; }

        public bool LoadFIR { get; set; }

        public bool LoadTacanRoutes { get; set; }

        /// <summary>
        /// Holds field 85 with quotes removed, left as read.
        /// </summary>
        public string ChartVer { get; set; }

        public bool CreateInitDep { get; set; }

        /// <summary>
        /// Not stored; it is derived from field 54 on every Load.
        /// </summary>
        public bool UseHomepath { get; set; }

        /// <summary>
        /// After Load it is never null and is space separated.
        /// </summary>
        public string AvoidFIR { get; set; }
    }
}
