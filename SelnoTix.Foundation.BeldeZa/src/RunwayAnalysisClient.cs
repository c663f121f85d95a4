/*
 * Forwards weather, landing-analysis and take-off-analysis requests to one
 * RunwayAnalysisPortClient proxy, which is created with each instance and closed by Dispose.
 */
using System;
using System.ServiceModel;
using SelnoTix.Foundation.BeldeZa.RunwayAnalysisDataServiceReference;

namespace SelnoTix.Foundation.BeldeZa
{
    /// <summary>
    /// Represents the service client for runway analysis
    /// </summary>
    public class RunwayAnalysisClient : IASWebServiceClient, IDisposable
    {
        /// <summary>
        /// One proxy per instance, made by its parameterless constructor when the object is built
        /// and shared by all three calls.
        /// </summary>
        readonly RunwayAnalysisPortClient _rw = new RunwayAnalysisPortClient();
        public void Dispose()
        {
            // The null-conditional makes Close the only step.
            _rw?.Close();
        }


        #region IRunwayAnalysis
        public Weather GetWeatherForAirport(string airport) =>
            _rw.GetWeatherForAirport(airport);

        public string GetLandingAnalysis(string customAirport, int thickness, PostureType posture, int temp, double qnh, string firstTail)
        {
            // The catch only rethrows with throw;, so proxy exceptions reach the caller with their
            // original stack trace.
            try
            {
                return _rw.GetLandingAnalysis(customAirport, thickness, posture, temp, qnh, firstTail);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string GetTakeOffAnalysis(string customAirport, int thickness, PostureType posture, int temp, double qnh, string firstTail)
        {
            try
            {
                // Arguments pass through unchanged; the returned analysis string is whatever the
                // proxy returns.
                return _rw.GetTakeOffAnalysis(customAirport, thickness, posture, temp, qnh, firstTail);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

    }
}
