/*
 * Maps setting codes from two enumerations to short display names and longer help texts. Two
 * static string-keyed dictionaries hold the texts, each keyed by the enum member's ToString()
 * result, so codes from both enumerations share one key space in each table. Four static lookup
 * methods give a name overload and a description overload for each enumeration. Each one turns the
 * code into its string and looks it up. On a miss it logs a debug message and returns the code's
 * own text instead of throwing. Nothing changes the tables after the type is initialized, so
 * callers need no setup and can call the methods in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Domain.Configurations.Adapters;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    /// <summary>
    /// Has only static members, so it is used through the type name. Its two tables are built once,
    /// when the type is first initialized. Every later lookup only reads them and never adds,
    /// removes or replaces an entry.
    /// </summary>
    public class PPSStamDataSettingCodesAndNames
    {
        /// <summary>
        /// Short display names keyed by enum member name. Entries for both enumerations live in
        /// this one dictionary, so a member name that appears in both would be a duplicate key. The
        /// collection initializer calls Add for each entry, and a duplicate would throw
        /// ArgumentException while the type initializes; every method here would then fail with
        /// TypeInitializationException. Each printer-setting entry maps its key to that same text.
        /// Keys are compared ordinally and case-sensitively, the default for a string-keyed
        /// Dictionary, so "af" would not match "AF".
        /// </summary>
        private static readonly Dictionary<string, string> SettingNames = new Dictionary<string, string>
        {
            {StamDataFplVerCodes.AF.ToString(), "Show Standard alternates in 2 collums." },
            {StamDataFplVerCodes.AG.ToString(), "Use 2 standard alternates." },
            {StamDataFplVerCodes.AJ.ToString(), "Add pax automatically (autodispatch)." },
            {StamDataFplVerCodes.AK.ToString(), "FMS UPLOAD To ARINC." },
            {StamDataFplVerCodes.AL.ToString(), "FMS UPLOAD To ARINC automatically." },
            {StamDataFplVerCodes.AM.ToString(), "Disable Etops additional fuel." },
            {StamDataFplVerCodes.AO.ToString(), "Dynamic Costindex Honeywell calculation." },
            {StamDataFplVerCodes.AQ.ToString(), "Dynamic Costindex Airbus calculation." },
            {StamDataFplVerCodes.AR.ToString(), "Dynamic Costindex Boeing calculation." },
            {StamDataFplVerCodes.AS.ToString(), "Include FIR EET in ATC." },
            {StamDataFplVerCodes.AT.ToString(), "Gain / Loss value in EUR." },
            {StamDataFplVerCodes.AU.ToString(), "Fixed flightlevel / ignore odd/even flightlevels." },
            {StamDataFplVerCodes.AV.ToString(), "FMS UPLOAD To Honeywell/GDC." },
            {StamDataFplVerCodes.AW.ToString(), "FMS UPLOAD To Honeywell/GDC automatically." },
            {StamDataFplVerCodes.AX.ToString(), "Save Routes with IATA code (routedatabase)." },
            {StamDataFplVerCodes.AY.ToString(), "Include Taxi time in minimum required." },
            {StamDataFplVerCodes.AZ.ToString(), "Show all fuel values in thousand of lbs." },
            {StamDataFplVerCodes.BA.ToString(), "Remove departure info from NAV header." },
            {StamDataFplVerCodes.BB.ToString(), "Show 3 lines pr waypoint in Navlog." },
            {StamDataFplVerCodes.BC.ToString(), "Do not show additional information on ATC." },
            {StamDataFplVerCodes.BD.ToString(), "Do not show Horizontal lines in NAVLOG." },
            {StamDataFplVerCodes.BE.ToString(), "Do not show two Horizontal lines in NAVLOG." },
            {StamDataFplVerCodes.BF.ToString(), "Do not Show Climb,Descent info below Navlog." },
            {StamDataFplVerCodes.BG.ToString(), "Do not show Horizontal lines below Navlog." },
            {StamDataFplVerCodes.BH.ToString(), "Do not show any lines in Flightlog" },
            {StamDataFplVerCodes.BI.ToString(), "Do not show Navigation log (waypoints list)." },
            {StamDataFplVerCodes.BJ.ToString(), "Use optimized Wind shear calculation." },
            {StamDataFplVerCodes.BK.ToString(), "New ETOPS altn. Opening hours calculation." },
            {StamDataFplVerCodes.BL.ToString(), "Optimum flightlevel (autodispatch)." },
            {StamDataFplVerCodes.BM.ToString(), "Print 2 copies of OFP." },
            {StamDataFplVerCodes.BN.ToString(), "Print 3 copies of OFP." },
            {StamDataFplVerCodes.BO.ToString(), "Print adequate airport circles." },
            {StamDataFplVerCodes.BP.ToString(), "Print ATC sheet below OFP." },
            {StamDataFplVerCodes.BQ.ToString(), "Print a Lat Lon list for all waypoint below OFP." },
            {StamDataFplVerCodes.BR.ToString(), "Print an adequate airport list below the OFP." },
            {StamDataFplVerCodes.BS.ToString(), "Print a reclear in flight list  after the OFP." },
            {StamDataFplVerCodes.BT.ToString(), "Print every 2nd line grey in the NAVLOG." },
            {StamDataFplVerCodes.BU.ToString(), "PrintRCFNavLog" },
            {StamDataFplVerCodes.BV.ToString(), "Insert automatic RVSM check in NAVLOG." },
            {StamDataFplVerCodes.BW.ToString(), "UseAdequateAirportsFromOwnFile" },
            {StamDataFplVerCodes.BX.ToString(), "FMS UPLOAD To Satcom Direct." },
            {StamDataFplVerCodes.BY.ToString(), "FMS UPLOAD To Satcom Direct automatically." },
            {StamDataFplVerCodes.BZ.ToString(), "FMS UPLOAD To SITA." },
            {StamDataFplVerCodes.CA.ToString(), "FMS UPLOAD To SITA automatically." },
            {StamDataFplVerCodes.CB.ToString(), "Show TBN under PAX in ATC" },
            {StamDataFplVerCodes.CC.ToString(), "Print TopOfClimb and TopOfDescent in NAVLOG." },
            {StamDataFplVerCodes.CD.ToString(), "Show all fuel values in thousand of kg (tons)." },
            {StamDataFplVerCodes.CE.ToString(), "FMS UPLOAD To UNIVERSAL." },
            {StamDataFplVerCodes.CF.ToString(), "FMS UPLOAD To UNIVERAL automatically." },
            {StamDataFplVerCodes.CG.ToString(), "Calculate extra fuel time on cruisefuelflow." },
            {StamDataFplVerCodes.CH.ToString(), "Allow Cargo offload (autodispatch)." },
            {StamDataFplVerCodes.CI.ToString(), "CALVELIA calculation (autodispatch)" },
            {StamDataFplVerCodes.CJ.ToString(), "Enroute alternate always enabled." },
            {StamDataFplVerCodes.CK.ToString(), "File flightplans to the testsystem (Autodispatch)." },
            {StamDataFplVerCodes.CL.ToString(), "File live flightplans (Autodispatch)." },
            {StamDataFplVerCodes.CM.ToString(), "Include SID and STAR in ATC" },
            {StamDataFplVerCodes.CN.ToString(), "UseOptimumRoute" },
            {StamDataFplVerCodes.CO.ToString(), "Route to alternate mandatory." },
            {StamDataFplVerCodes.CP.ToString(), "Compulsory alternate." },
            {StamDataFplVerCodes.CQ.ToString(), "Use EASA fuel rules" },
            {StamDataFplVerCodes.CR.ToString(), "Print end page of the OFP on next page." },
            {StamDataFplVerCodes.CS.ToString(), "Print 2 copies of the end of the OFP on next page." },
            {StamDataFplVerCodes.CT.ToString(), "Print 3 copies of the end of the OFP on next page." },
            {PPSPrinterSettingsCodes.PortraitPageWidth.ToString(), PPSPrinterSettingsCodes.PortraitPageWidth.ToString() },
            {PPSPrinterSettingsCodes.PortraitPageLength.ToString(), PPSPrinterSettingsCodes.PortraitPageLength.ToString() },
            {PPSPrinterSettingsCodes.PortraitFontSize.ToString(), PPSPrinterSettingsCodes.PortraitFontSize.ToString() },
            {PPSPrinterSettingsCodes.PortraitLeftMargin.ToString(), PPSPrinterSettingsCodes.PortraitLeftMargin.ToString() },
            {PPSPrinterSettingsCodes.LandscapePageWidth.ToString(), PPSPrinterSettingsCodes.LandscapePageWidth.ToString() },
            {PPSPrinterSettingsCodes.LandscapePageLength.ToString(), PPSPrinterSettingsCodes.LandscapePageLength.ToString() },
            {PPSPrinterSettingsCodes.LandscapeFontSize.ToString(), PPSPrinterSettingsCodes.LandscapeFontSize.ToString() },
            {PPSPrinterSettingsCodes.LandscapeLeftMargin.ToString(), PPSPrinterSettingsCodes.LandscapeLeftMargin.ToString() },
            {PPSPrinterSettingsCodes.PriceOfferPageWidth.ToString(), PPSPrinterSettingsCodes.PriceOfferPageWidth.ToString() },
            {PPSPrinterSettingsCodes.PriceOfferPageLength.ToString(), PPSPrinterSettingsCodes.PriceOfferPageLength.ToString() },
            {PPSPrinterSettingsCodes.PriceOfferFontSize.ToString(), PPSPrinterSettingsCodes.PriceOfferFontSize.ToString() },
            {PPSPrinterSettingsCodes.PriceOfferLeftMargin.ToString(), PPSPrinterSettingsCodes.PriceOfferLeftMargin.ToString() }
        };

        /// <summary>
        /// Longer help texts, using the same keys that SettingNames holds. Nothing in the code ties
        /// the two tables together, so a code added to only one of them is found by one lookup and
        /// falls back in the other. A few values are built by concatenation with
        /// Environment.NewLine. Those descriptions span several lines, and their line ending
        /// follows the platform the code runs on, for example "\r\n" on Windows. Callers that
        /// display these texts must allow for embedded line breaks. Every value is a fixed literal,
        /// and nothing here formats or localizes it.
        /// </summary>
        private static readonly Dictionary<string, string> SettingDescriptions =
            new Dictionary<string, string>
            {
                {
                    StamDataFplVerCodes.AF.ToString(),
                    "This setting will Print the standard alternate list in 2 columns below the Navlog. Only works in landscape orientation."
                },
                {
                    StamDataFplVerCodes.AG.ToString(),
                    "Use both 1st & 2nd Standard alternate to find EASA OPS alternate."
                },
                {
                    StamDataFplVerCodes.AJ.ToString(),
                    "Load max number of pax if no pax figures available from scheduling system."
                },
                {
                    StamDataFplVerCodes.AK.ToString(),
                    "When activated PPS will prompt to upload FMS information to Rockwell Collins/ARINC when uploading to BraraFen."
                },
                {
                    StamDataFplVerCodes.AL.ToString(),
                    "PPS will automatically upload FMS information to ARINC when uploading to Rockwell Collins/BraraFen."
                },
                {
                    StamDataFplVerCodes.AM.ToString(),
                    "This supplements the setting for ETOPS Additional Fuel. Inserting DEAF will disable the Automatic ETOPS Additional Fuel for that individual aircraft, whereas Corporate Data could otherwise apply the setting globally to all aircraft without DEAF."
                },
                {
                    StamDataFplVerCodes.AO.ToString(),
                    "Cost Index (CI) for Sperry/Honeywell Flight Management where CI = Aircraft Costs in USD/min) / Fuel costs in (USD/kg)"
                },
                {
                    StamDataFplVerCodes.AQ.ToString(),
                    "Cost Index (CI) for Smiths Flight Management where CI = Aircraft Costs in USD/min) / Fuel costs in (USD/kg) Airbus"
                },
                {
                    StamDataFplVerCodes.AR.ToString(),
                    "Cost Index (CI) for Smiths Flight Management where CI = Aircraft Costs in USD/min) / Fuel costs in (USD/kg) Boeing"
                },
                {
                    StamDataFplVerCodes.AS.ToString(),
                    "Include the Estimated Elapsed Time (FIR Estimates) for all FIR's crossed in ATC."
                },
                {
                    StamDataFplVerCodes.AT.ToString(),
                    "Show gain/loss values in EUROs. Input must be in EURO-cents."
                },
                {
                    StamDataFplVerCodes.AU.ToString(),
                    "PPS will disregard all level changes and only show the initial FL or level changes that have been entered manually into the ATC string."
                },
                {
                    StamDataFplVerCodes.AV.ToString(),
                    "When activated, PPS will prompt to upload FMS information to the Honeywell/Global Data Centre when uploading to BraraFen."
                },
                {
                    StamDataFplVerCodes.AW.ToString(),
                    "PPS will automatically upload FMS information to Honeywell/Global Data Centre when uploading to BraraFen."
                },
                {
                    StamDataFplVerCodes.AX.ToString(),
                    "Save Routes with IATA code (routedatabase)."
                },
                {
                    StamDataFplVerCodes.AY.ToString(),
                    "Include the Taxi time in the minimum required time."
                },
                {
                    StamDataFplVerCodes.AZ.ToString(),
                    "Inserts all fuel figures in thousands of pounds on operational flight plan e.g. 19200lbs displayed as 19.2."
                },
                {
                    StamDataFplVerCodes.BA.ToString(),
                    "NAV header only, all info about DEP airport, remaining fuel will be removed from header and shown below."
                },
                {
                    StamDataFplVerCodes.BB.ToString(),
                    "Show 3 lines per waypoint in the navigational log (requires a special navlog file that will be supplied by SelnoTix)."
                },
                {
                    StamDataFplVerCodes.BC.ToString(),
                    "Do not print additional information on ATC. (Item 19)"
                },
                {
                    StamDataFplVerCodes.BD.ToString(),
                    "Do not print horizontal lines on the navigational log."
                },
                {
                    StamDataFplVerCodes.BE.ToString(),
                    "Do not print two horizontal lines on the navigational log."
                },
                {
                    StamDataFplVerCodes.BF.ToString(),
                    "Do not print climb and descent information below the navigational log."
                },
                {
                    StamDataFplVerCodes.BG.ToString(),
                    "Remove all additional lines between navigational log and endpage of the OFP."
                },
                {
                    StamDataFplVerCodes.BH.ToString(),
                    "Remove all lines in the flightlog also in the navigational log and put in an empty space instead."
                },
                {
                    StamDataFplVerCodes.BI.ToString(),
                    "Remove the navigational log from the flightlog."
                },
                {
                    StamDataFplVerCodes.BJ.ToString(),
                    "Wind Shear code. Values 0-10+ (0 no turbulence, 1-4 light turbulence, 5-9 moderate turbulence, 10-10+ severe turbulence)"
                },
                {
                    StamDataFplVerCodes.BK.ToString(),
                    "Use a different calculation for the opening hours of the ETP/ETOPS alternate airports. In summary the earliest time is calculated from the ETOPS ENTRY POINT instead of the ETP" + Environment.NewLine +
                    " - Earliest arrival at ETOPS alternate 1: (Takeoff time + elapsed time to EEP + diversion time EEP to ETOPS alternate)" + Environment.NewLine +
                    " - Latest arrival At ETOPS Alternate 1 (Takeoff time + elapsed time to ETP + diversion time ETP to ETOPS alternate + One hour)"
                },
                {
                    StamDataFplVerCodes.BL.ToString(),
                    "Calculate Optimum Flight Level within limits set under [EDIT ROUTE DATA] when uploading to BraraFen." + Environment.NewLine + "NOTE: OPTFL only works with Auto-Dispatch."
                },
                {
                    StamDataFplVerCodes.BM.ToString(),
                    "Print the OFP (entire flightlog) in 2 copies"
                },
                {
                    StamDataFplVerCodes.BN.ToString(),
                    "Print the OFP (entire flightlog) in 3 copies"
                },
                {
                    StamDataFplVerCodes.BO.ToString(),
                    "Print Adequate Circles will print 60-90 min circles on ETP chart on BraraFen."
                },
                {
                    StamDataFplVerCodes.BP.ToString(),
                    "Print direct ATC flight plan."
                },
                {
                    StamDataFplVerCodes.BQ.ToString(),
                    "Print direct LAT/LON."
                },
                {
                    StamDataFplVerCodes.BR.ToString(),
                    "Upload adequate airports automatically to BraraFen when uploading a flight."
                },
                {
                    StamDataFplVerCodes.BS.ToString(),
                    "Print RIF list according to airports in stdalt.csv (Only write this code under aircraft file)."
                },
                {
                    StamDataFplVerCodes.BT.ToString(),
                    "Print raster (grey) on every 2nd line"
                },
                {
                    StamDataFplVerCodes.BU.ToString(),
                    "Print RCF nav"
                },
                {
                    StamDataFplVerCodes.BV.ToString(),
                    "Input checklines for altimeter checks in the Navigation log after climbing into RVSM airspace (normally above FL280)."
                },
                {
                    StamDataFplVerCodes.BW.ToString(),
                    "Use adequate from own file"
                },
                {
                    StamDataFplVerCodes.BX.ToString(),
                    "When activated PPS will prompt to upload FMS information to SATCOM when uploading to BraraFen."
                },
                {
                    StamDataFplVerCodes.BY.ToString(),
                    "PPS will automatically upload FMS information to SATCOM when uploading to BraraFen."
                },
                {
                    StamDataFplVerCodes.BZ.ToString(),
                    "When activated PPS will prompt to upload FMS information to SITA when uploading to BraraFen."
                },
                {
                    StamDataFplVerCodes.CA.ToString(),
                    "PPS will automatically upload FMS information to SITA when uploading to BraraFen."
                },
                {
                    StamDataFplVerCodes.CB.ToString(),
                    "This will replace the pax number in the short atc with TBN (not on the full ATC inside PPS X), when uploaded to Crew Briefing the long ICAO will also show TBN"
                },
                {
                    StamDataFplVerCodes.CC.ToString(),
                    "Print TOC (Top Of Climb) and TOD (Top Of Decent) in the navsection on the flightlog."
                },
                {
                    StamDataFplVerCodes.CD.ToString(),
                    "Inserts all fuel figures in thousands of kilos on the operational flight plan (e.g. 9600kg displayed as 9.6)."
                },
                {
                    StamDataFplVerCodes.CE.ToString(),
                    "When activated PPS can upload FMS information to UNIVERSAL when inserting a tick in the tick mark next to upload to BraraFen."
                },
                {
                    StamDataFplVerCodes.CF.ToString(),
                    "When activated PPS will automatically upload FMS information to UNIVERSAL when uploading to BraraFen."
                },
                {
                    StamDataFplVerCodes.CG.ToString(),
                    "Calculate Extra fuel time from TOD fuel flow instead of Holding fuel flow."
                },
                {
                    StamDataFplVerCodes.CH.ToString(),
                    "Allow automatic cargo offload instead of PAX."
                },
                {
                    StamDataFplVerCodes.CI.ToString(),
                    "Autodispatch uses the CALVELIA setting to compare routes (shortest time) whenever more than one route exists in the route database between planned city pairs."
                },
                {
                    StamDataFplVerCodes.CJ.ToString(),
                    "Activates the ERA calculation and reduces contingency fuel to 3% if a chosen alternate fulfils requirements according to EASA OPS."
                },
                {
                    StamDataFplVerCodes.CK.ToString(),
                    "Send the flight plan to the IFPUV (Initial Flight Plan Validation System) for validation upon each Auto upload to BraraFen."
                },
                {
                    StamDataFplVerCodes.CL.ToString(),
                    "File the flight plan live upon each Auto upload to BraraFen."
                },
                {
                    StamDataFplVerCodes.CM.ToString(),
                    "Include the SID and STAR identifier when filing the ATC flightplan. Can also be done individually to certain airports instead, by using the dataeditor file called APTDATA."
                },
                {
                    StamDataFplVerCodes.CN.ToString(),
                    "Use Optimum Route"
                },
                {
                    StamDataFplVerCodes.CO.ToString(),
                    "Route To Alternate is made mandatory and a warning will appear, if one is not selected."
                },
                {
                    StamDataFplVerCodes.CP.ToString(),
                    "Compulsory alternate will prompt the user with a warning, if no alternate is selected when trying to continue to the route section."
                },
                {
                    StamDataFplVerCodes.CQ.ToString(),
                    "Use EASA OPS for the calculations. Also available to define individual aircraft, see Database, Aircraft data"
                },
                {
                    StamDataFplVerCodes.CR.ToString(),
                    "Prints End page (anything below the NAVSECTION) on next page"
                },
                {
                    StamDataFplVerCodes.CS.ToString(),
                    "Prints 2 copies of End page (anything below the NAVSECTION) on next page"
                },
                {
                    StamDataFplVerCodes.CT.ToString(),
                    "Prints 3 copies of End page (anything below the NAVSECTION) on next page"
                },
                {
                    PPSPrinterSettingsCodes.PortraitPageWidth.ToString(),
                    "The Page Width (number of characters) when printing the Flightlog (OFP) on a printer using Portrait orientation"
                },
                {
                    PPSPrinterSettingsCodes.PortraitPageLength.ToString(),
                    "The Page Length (number of lines) when printing the Flightlog (OFP) on a printer using Portrait orientation"
                },
                {
                    PPSPrinterSettingsCodes.PortraitFontSize.ToString(),
                    "The Font Size when printing the Flightlog (OFP) on a printer using Portrait orientation"
                },
                {
                    PPSPrinterSettingsCodes.PortraitLeftMargin.ToString(),
                    "The Left Margin when printing the Flightlog (OFP) on a printer using Portrait orientation"
                },
                {
                    PPSPrinterSettingsCodes.LandscapePageWidth.ToString(),
                    "The Page Width (number of characters) when printing the Flightlog (OFP) on a printer using Landscape orientation"
                },
                {
                    PPSPrinterSettingsCodes.LandscapePageLength.ToString(),
                    "The Page Length (number of lines) when printing the Flightlog (OFP) on a printer using Landscape orientation"
                },
                {
                    PPSPrinterSettingsCodes.LandscapeFontSize.ToString(),
                    "The Font Size when printing the Flightlog (OFP) on a printer using Landscape orientation"
                },
                {
                    PPSPrinterSettingsCodes.LandscapeLeftMargin.ToString(),
                    "The Left Margin when printing the Flightlog (OFP) on a printer using Landscape orientation"
                },
                {
                    PPSPrinterSettingsCodes.PriceOfferPageWidth.ToString(),
                    "The Page Width (number of characters) when printing the Price Offer on a printer"
                },
                {
                    PPSPrinterSettingsCodes.PriceOfferPageLength.ToString(),
                    "The Page Length (number of lines) when printing the Price Offer on a printer"
                },
                {
                    PPSPrinterSettingsCodes.PriceOfferFontSize.ToString(),
                    "The Font Size when printing the Price Offer on a printer"
                },
                {
                    PPSPrinterSettingsCodes.PriceOfferLeftMargin.ToString(),
                    "The Left Margin when printing the Price Offer on a printer"
                }
            };

        /// <summary>
        /// Returns the display name for a flight-plan setting code. The lookup key is the enum
        /// member's name. A value with no defined member, such as an integer cast to the enum type,
        /// has ToString() return the number, for example "999". That string has no entry, so the
        /// method logs and returns "999". A missing entry never raises an exception to the caller,
        /// and a hit always returns one of the non-null literals stored in SettingNames.
        /// </summary>
        public static string GetSettingName(StamDataFplVerCodes code)
        {
            // Checking with ContainsKey first keeps the indexer below from throwing
            // KeyNotFoundException for an absent key. A missing entry therefore takes the logging
            // path. A hit costs two hash lookups, and code.ToString() is evaluated separately for
            // the check and for the read.
            if (SettingNames.ContainsKey(code.ToString()))
            {
                // Example: StamDataFplVerCodes.AT converts to "AT". That key is present, so the
                // name stored under it is returned at once, and no log message is written.
                return SettingNames[code.ToString()];
            }            
            // Only a miss reaches this call. The logger is requested for this class's type each
            // time a name is missing. The code's text fills the {0} placeholder, so the message
            // says which code lacks an entry while the caller carries on.
            ASLogManager.Instance.GetLogger(typeof(PPSStamDataSettingCodesAndNames)).DebugFormat("Setting name is missing for setting: {0}", code.ToString());
            // Falls back to the raw code text, so a member with no entry shows as its own member
            // name. The caller cannot tell a hit from a miss by the returned value alone; only the
            // debug log records the miss.
            return code.ToString();
        }

        /// <summary>
        /// Same pattern as the flight-plan overload, reading the same SettingNames table. Overload
        /// resolution on the parameter type picks this version for printer codes. Every printer
        /// entry stores its own key as the name, so the result equals code.ToString() whether or
        /// not the key is found. For example, PortraitFontSize returns "PortraitFontSize" either
        /// way; the two paths differ only in whether a debug message is written.
        /// </summary>
        public static string GetSettingName(PPSPrinterSettingsCodes code)
        {
            // The key is the member name, for example "LandscapeLeftMargin". Both enumerations
            // share this table, so the string alone decides whether the lookup succeeds, not which
            // enumeration the code came from.
            if (SettingNames.ContainsKey(code.ToString()))
            {
                // A hit returns the stored text, which for every printer code in the table is the
                // same as the key.
                return SettingNames[code.ToString()];
            }
            // Uses the same message format as the flight-plan overload, so the log line does not
            // say which enumeration the missing code belongs to, only its text.
            ASLogManager.Instance.GetLogger(typeof(PPSStamDataSettingCodesAndNames)).DebugFormat("Setting name is missing for setting: {0}", code.ToString());
            // An undefined printer value, such as an integer cast to the enum type, returns its
            // numeric text here after the miss is logged.
            return code.ToString();
        }

        /// <summary>
        /// Returns the help text for a flight-plan setting code from SettingDescriptions. It
        /// handles a miss the same way as GetSettingName: it logs at debug level and returns the
        /// code's text. A caller that asks for both the name and the description of a code missing
        /// from both tables gets the same code string twice and two separate log messages.
        /// </summary>
        public static string GetSettingDescription(StamDataFplVerCodes code)
        {
            // Checking first keeps a code without a description from throwing KeyNotFoundException
            // at the indexer. It sends that code to the logging fallback instead.
            if (SettingDescriptions.ContainsKey(code.ToString()))
            {
                // Some returned descriptions contain Environment.NewLine sequences, so the result
                // can span several lines. For example, the value stored under "BK" is three lines
                // joined by two platform line breaks.
                return SettingDescriptions[code.ToString()];
            }
            // The message says "description" rather than "name", so a log reader can tell which of
            // the two tables lacked the key for the given code.
            ASLogManager.Instance.GetLogger(typeof(PPSStamDataSettingCodesAndNames)).DebugFormat("Setting description is missing for setting: {0}", code.ToString());
            // Returning the code text, not an empty string, means the result is never empty for a
            // defined or undefined enum value. A caller cannot tell from the result alone whether
            // a real description exists.
            return code.ToString();
        }

        /// <summary>
        /// Printer-code overload of the description lookup. Unlike the printer names, which repeat
        /// their keys, each printer description is distinct prose. It covers page width in
        /// characters, page length in lines, font size or left margin, for portrait, landscape or
        /// price-offer printing.
        /// </summary>
        public static string GetSettingDescription(PPSPrinterSettingsCodes code)
        {
            // Looks the code up by member name in the shared description table. As with the name
            // overloads, only the string matters, not the enumeration type.
            if (SettingDescriptions.ContainsKey(code.ToString()))
            {
                // For example, PPSPrinterSettingsCodes.PriceOfferFontSize converts to
                // "PriceOfferFontSize". That key is present, so its single-line description is
                // returned and nothing is logged.
                return SettingDescriptions[code.ToString()];
            }
            // Reached only when the printer code has no description. The debug message names the
            // code so the gap in the table can be found in the log.
            ASLogManager.Instance.GetLogger(typeof(PPSStamDataSettingCodesAndNames)).DebugFormat("Setting description is missing for setting: {0}", code.ToString());
            // Falls back to the code's text, as the other three lookups do. None of the four
            // methods signals a missing entry by throwing; each returns the code's string instead.
            return code.ToString();
        }
    }
}
