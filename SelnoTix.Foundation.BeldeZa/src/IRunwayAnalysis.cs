using System.Collections.Generic;
using SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference;

namespace SelnoTix.Foundation.BeldeZa
{
    /// <summary>
    /// RunwayAnalysisClient mirrors the weather and analysis members but does not declare this
    /// interface.
    /// </summary>
    public interface IRunwayAnalysis
    {

        /// <summary>
        /// Returns custom tail configurations
        /// </summary>
        IEnumerable<CustomTailConfigurations> GetCustomTailConfigurations();

        /// <summary>
        /// Returns the custom tails active on a given device.
        /// </summary>
        IEnumerable<Tail> GetCustomTailsListForDevice();

        /// <summary>
        /// Returns the default tails
        /// </summary>
        IEnumerable<TailItem> GetDefaultTails();

        /// <summary>
        /// Updates the passed tails in the current port client's repository.
        /// </summary>
        /// <param name="o_Tail">The Tails to save</param>
        void SetTails(IEnumerable<Tail> o_Tail);

        /// <summary>
        /// Returns structure containing Airport Icao and Iata codes, runways, and weather.
        /// Throws exception for unknown airports.
        /// </summary>
        Airport GetAirport(string airport);

        /// <summary>
        /// Returns only the weather, which GetAirport also carries inside Airport.
        /// </summary>
        Weather GetWeatherForAirport(string airport);

        /// <summary>
        /// The result is a single string. The parameter list and order match the proxy operation
        /// that RunwayAnalysisClient forwards to unchanged.
        /// </summary>
        string GetLandingAnalysis(string customAirport, int thickness, PostureType posture, int temp, double qnh, string firstTail);

        /// <summary>
        /// The parameters mirror GetLandingAnalysis, so any change must be made to both members and
        /// to the proxy call together.
        /// </summary>
        string GetTakeOffAnalysis(string customAirport, int thickness, PostureType posture, int temp, double qnh, string firstTail);

        /// <summary>
        /// Returns list of known runway analysis services.
        /// </summary>
        IEnumerable<KeyValuePair<string, string>> GetRunwayAnalysisServices();
    }
}
