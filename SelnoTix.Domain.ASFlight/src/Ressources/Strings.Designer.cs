namespace SelnoTix.Domain.ASFlight.Ressources
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The file names, action-file prefixes and messages of the calculation engine bridge.
    /// </summary>
    internal class Strings
    {
        private static ResourceManager s_ResourceManager;

        internal static ResourceManager ResourceManager =>
            s_ResourceManager ?? (s_ResourceManager = new ResourceManager("SelnoTix.Domain.ASFlight.Ressources.Strings", typeof(Strings).Assembly));

        internal static CultureInfo Culture { get; set; }

        internal static string ActionWinFileName => ResourceManager.GetString("ActionWinFileName", Culture);
        internal static string SignalWinFileName => ResourceManager.GetString("SignalWinFileName", Culture);
        internal static string PPSProgramErrorFileName => ResourceManager.GetString("PPSProgramErrorFileName", Culture);
        internal static string FLTFileName => ResourceManager.GetString("FLTFileName", Culture);
        internal static string PPSRoutesCalculationFileName => ResourceManager.GetString("PPSRoutesCalculationFileName", Culture);
        internal static string MainLogFilename => ResourceManager.GetString("MainLogFilename", Culture);
        internal static string RecalcFileName => ResourceManager.GetString("RecalcFileName", Culture);
        internal static string RouteFileName => ResourceManager.GetString("RouteFileName", Culture);
        internal static string PPSDestinationFlightlogFileName => ResourceManager.GetString("PPSDestinationFlightlogFileName", Culture);
        internal static string PPSAlternate1FlightlogFileName => ResourceManager.GetString("PPSAlternate1FlightlogFileName", Culture);
        internal static string PPSAlternate2FlightlogFileName => ResourceManager.GetString("PPSAlternate2FlightlogFileName", Culture);
        internal static string PPSDepartureAlternateFlightlogFileName => ResourceManager.GetString("PPSDepartureAlternateFlightlogFileName", Culture);
        internal static string PPSDPPFlightlogFileName => ResourceManager.GetString("PPSDPPFlightlogFileName", Culture);
        internal static string PPSDPPAlternateFlightlogFileName => ResourceManager.GetString("PPSDPPAlternateFlightlogFileName", Culture);
        internal static string PPSRIFFlightlogFileName => ResourceManager.GetString("PPSRIFFlightlogFileName", Culture);
        internal static string PPSPDPFlightlogFileName => ResourceManager.GetString("PPSPDPFlightlogFileName", Culture);
        internal static string PPSRouteCompareFileName => ResourceManager.GetString("PPSRouteCompareFileName", Culture);
        internal static string PPSOverflightCostsFileName => ResourceManager.GetString("PPSOverflightCostsFileName", Culture);
        internal static string ActionPrefix => ResourceManager.GetString("ActionPrefix", Culture);
        internal static string InputDataFilePrefix => ResourceManager.GetString("InputDataFilePrefix", Culture);
        internal static string OutputDataDirPrefix => ResourceManager.GetString("OutputDataDirPrefix", Culture);
        internal static string MainLogFileNamePrefix => ResourceManager.GetString("MainLogFileNamePrefix", Culture);
        internal static string PPSDestinationFlightlogPrefix => ResourceManager.GetString("PPSDestinationFlightlogPrefix", Culture);
        internal static string PPSAlternate1FlightlogPrefix => ResourceManager.GetString("PPSAlternate1FlightlogPrefix", Culture);
        internal static string PPSAlternate2FlightlogPrefix => ResourceManager.GetString("PPSAlternate2FlightlogPrefix", Culture);
        internal static string PPSDepartureAlternateFlightlogPrefix => ResourceManager.GetString("PPSDepartureAlternateFlightlogPrefix", Culture);
        internal static string PPSDPPFlightlogPrefix => ResourceManager.GetString("PPSDPPFlightlogPrefix", Culture);
        internal static string PPSDPPAlternateFlightlogPrefix => ResourceManager.GetString("PPSDPPAlternateFlightlogPrefix", Culture);
        internal static string PPSRIFFlightlogPrefix => ResourceManager.GetString("PPSRIFFlightlogPrefix", Culture);
        internal static string PPSRouteComparePrefix => ResourceManager.GetString("PPSRouteComparePrefix", Culture);
        internal static string PPSOverflightCostsFileNamePrefix => ResourceManager.GetString("PPSOverflightCostsFileNamePrefix", Culture);
        internal static string PPSNameICAOIdPrefix => ResourceManager.GetString("PPSNameICAOIdPrefix", Culture);
        internal static string PPSNameFull => ResourceManager.GetString("PPSNameFull", Culture);
        internal static string PPSActionCalculateFlight => ResourceManager.GetString("PPSActionCalculateFlight", Culture);
        internal static string PPSActionRecalculateFlight => ResourceManager.GetString("PPSActionRecalculateFlight", Culture);
        internal static string PPSActionCalculateRoutes => ResourceManager.GetString("PPSActionCalculateRoutes", Culture);
        internal static string ERR_PPS_CALC => ResourceManager.GetString("ERR_PPS_CALC", Culture);
        internal static string ERR_PPS_CALC_FLT_FILE_SAVE_ERROR => ResourceManager.GetString("ERR_PPS_CALC_FLT_FILE_SAVE_ERROR", Culture);
        internal static string ERR_PPS_CALC_RESULT_FILE_NOT_FOUND => ResourceManager.GetString("ERR_PPS_CALC_RESULT_FILE_NOT_FOUND", Culture);
        internal static string ERR_PPS_CALC_RESULT_FILE_IS_EMPTY => ResourceManager.GetString("ERR_PPS_CALC_RESULT_FILE_IS_EMPTY", Culture);
        internal static string ERR_PPS_CALC_RESULT_FILE_CONTAINS_INVALID_DATA => ResourceManager.GetString("ERR_PPS_CALC_RESULT_FILE_CONTAINS_INVALID_DATA", Culture);
        internal static string ERR_PPS_ROUTECALC_RESULT_FILE_IS_EMPTY => ResourceManager.GetString("ERR_PPS_ROUTECALC_RESULT_FILE_IS_EMPTY", Culture);
        internal static string ERR_PPS_ROUTECALC_RESULT_FILE_CONTAINS_INVALID_DATA => ResourceManager.GetString("ERR_PPS_ROUTECALC_RESULT_FILE_CONTAINS_INVALID_DATA", Culture);
        internal static string ERR_FLIGHT_LOG_PARSE_ERROR => ResourceManager.GetString("ERR_FLIGHT_LOG_PARSE_ERROR", Culture);
    }
}
