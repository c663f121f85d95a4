/*
 * Static calls that each open the crew briefing service, fetch one bulk text of METARs, TAFs or
 * LTAs for all airports, and dispose the service again. Also declares an exception that always
 * carries warning severity and a constant error text.
 */
using System;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Foundation.WX_NOTAM_Fetcher
{
    /// <summary>
    /// Fetches all airports' METARs, TAFs and LTAs from the crew briefing service, one airport a
    /// line as "ICAO;text"
    /// </summary>
    public static class WX_NOTAM_Fetcher
    {
        /// <summary>
        /// Nothing here catches errors, so a failing service call throws to the caller.
        /// </summary>
        public static string GetAllMetars()
        {
            // METARs come from the call that excludes invalid characters, while TAFs and LTAs use
            // plain calls.
            using (IPPSToBraraFenService service = WebServiceFactoryFacade.GetPPSToBraraFenService())
                return service.GetAllMetarsExcludeInvalidChars();
        }

        public static string GetAllTafs()
        {
            using (IPPSToBraraFenService service = WebServiceFactoryFacade.GetPPSToBraraFenService())
                return service.GetAllTafs();
        }

        public static string GetAllLtas()
        {
            using (IPPSToBraraFenService service = WebServiceFactoryFacade.GetPPSToBraraFenService())
                return service.GetAllLtas();
        }
    }

    public class AirportWeatherManagerException : ASFoundationException
    {
        public AirportWeatherManagerException(string message, Exception innerException)
            : base(SeverityLevel.Warning, message, innerException)
        {
        }
    }

    public static class ExceptionStrings
    {
        public const string ERR_FETCHING_WX_DATA = "Error fetching airport weather data";
    }
}
