/*
 * Turns a flight-plan version code into the text name PPS.EXE expects. A fixed table maps each
 * named user preference to its two-letter code in the same enum. GetCodeName looks the code up in
 * it once and otherwise falls back to the code itself, so codes outside the table, including the
 * two-letter members themselves, pass through under their own names.
 */
using System.Collections.Generic;
using SelnoTix.Business.Configuration.Model;

namespace SelnoTix.Business.Configuration.Providers.PPSStamDataProvider
{
    /// <summary>
    /// Stateless apart from the table, which is built once when the class is first used. Because
    /// the collection initializer adds entries one by one, a repeated key would throw there, and
    /// every later use of the class would then fail with a type initialization error.
    /// </summary>
    public static class PPSStamDataSettingsHelper
    {
        /// <summary>The two-letter code of each user preference, as its help text in PPSStamDataSettingCodesAndNames reads.</summary>
        private static readonly Dictionary<StamDataFplVerCodes, StamDataFplVerCodes> PreferenceCodes = new Dictionary<StamDataFplVerCodes, StamDataFplVerCodes>
        {
            { StamDataFplVerCodes.Autopax, StamDataFplVerCodes.AJ },
            { StamDataFplVerCodes.SecondAltn, StamDataFplVerCodes.AG },
            { StamDataFplVerCodes.DisableAdditionalFuel, StamDataFplVerCodes.AM },
            { StamDataFplVerCodes.DynA, StamDataFplVerCodes.AQ },
            { StamDataFplVerCodes.DynB, StamDataFplVerCodes.AR },
            { StamDataFplVerCodes.DynC, StamDataFplVerCodes.AO },
            { StamDataFplVerCodes.IncludeETFInRemarks, StamDataFplVerCodes.AS },
            { StamDataFplVerCodes.GainLossInEUR, StamDataFplVerCodes.AT },
            { StamDataFplVerCodes.UseFixedFligtlevel, StamDataFplVerCodes.AU },
            { StamDataFplVerCodes.IATACodes, StamDataFplVerCodes.AX },
            { StamDataFplVerCodes.IctOper, StamDataFplVerCodes.AY },
            { StamDataFplVerCodes.FormatFuelValuesInPounds, StamDataFplVerCodes.AZ },
            { StamDataFplVerCodes.NoFirstLine, StamDataFplVerCodes.BA },
            { StamDataFplVerCodes.NavlogBegin, StamDataFplVerCodes.BB },
            { StamDataFplVerCodes.NoAdditionalInfo, StamDataFplVerCodes.BC },
            { StamDataFplVerCodes.HideHorLines, StamDataFplVerCodes.BD },
            { StamDataFplVerCodes.HideHorLinesMiddle, StamDataFplVerCodes.BE },
            { StamDataFplVerCodes.HideClimbCruiseDescent, StamDataFplVerCodes.BF },
            { StamDataFplVerCodes.HideLines, StamDataFplVerCodes.BG },
            { StamDataFplVerCodes.NoLinesEver, StamDataFplVerCodes.BH },
            { StamDataFplVerCodes.NoNavlog, StamDataFplVerCodes.BI },
            { StamDataFplVerCodes.WindShearNew, StamDataFplVerCodes.BJ },
            { StamDataFplVerCodes.Etops_2hours_above_airport_open, StamDataFplVerCodes.BK },
            { StamDataFplVerCodes.OptFli, StamDataFplVerCodes.BL },
            { StamDataFplVerCodes.OFP2Times, StamDataFplVerCodes.BM },
            { StamDataFplVerCodes.OFP3Times, StamDataFplVerCodes.BN },
            { StamDataFplVerCodes.NoAdequate, StamDataFplVerCodes.BO },
            { StamDataFplVerCodes.ShouldPrintATCFlightPlan, StamDataFplVerCodes.BP },
            { StamDataFplVerCodes.PrintLatLonList, StamDataFplVerCodes.BQ },
            { StamDataFplVerCodes.PrintAdequateList, StamDataFplVerCodes.BR },
            { StamDataFplVerCodes.PrintDiversionRevExp, StamDataFplVerCodes.BS },
            { StamDataFplVerCodes.ShouldRasterSecondLine, StamDataFplVerCodes.BT },
            { StamDataFplVerCodes.PrintRCFNavLogFlightPlan, StamDataFplVerCodes.BU },
            { StamDataFplVerCodes.ShouldPrintRVSMCheckFlightPlan, StamDataFplVerCodes.BV },
            { StamDataFplVerCodes.UseAdequateOwnFileButNotCharts, StamDataFplVerCodes.BW },
            { StamDataFplVerCodes.UsePaxTBNOnATCFlightplan, StamDataFplVerCodes.CB },
            { StamDataFplVerCodes.PrintTOCAndTODOnFlightlog, StamDataFplVerCodes.CC },
            { StamDataFplVerCodes.ShowFuelValuesInTonnes, StamDataFplVerCodes.CD },
            { StamDataFplVerCodes.ExtraFuel, StamDataFplVerCodes.CG },
            { StamDataFplVerCodes.PrintEOFToNextPage, StamDataFplVerCodes.CR },
            { StamDataFplVerCodes.PrintEOF2ToNextPage, StamDataFplVerCodes.CS },
            { StamDataFplVerCodes.PrintEOF3ToNextPage, StamDataFplVerCodes.CT }
        };

        /// <summary>
        /// The code name PPS.EXE and the aircraft's code-42 settings use: a preference's two-letter code,
        /// else the member's own name.
        /// </summary>
        public static string GetCodeName(StamDataFplVerCodes code)
        {
            // One lookup only, never chained: Autopax gives "AJ", while AJ, not being a key, also
            // gives "AJ" from its own name, and AQ, the target of DynA, gives "AQ" the same way.
            // Enum.ToString yields the member name, or the plain number for a value no member
            // defines, and if two members share a number it may return either name.
            return (PreferenceCodes.TryGetValue(code, out var twoLetterCode) ? twoLetterCode : code).ToString();
        }
    }
}
