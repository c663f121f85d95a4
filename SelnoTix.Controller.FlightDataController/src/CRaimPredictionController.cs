using System;
using System.IO;
using System.Linq;
using RaimPrediction;

namespace SelnoTix.Controller.FlightDataController
{
    /// <summary>
    /// RAIM prediction of a calculated flight: the points of its calculated route, with the times
    /// they are passed, go to the RAIM prediction provider; its report is written as a file, which is
    /// opened or uploaded to BraraFen by the caller.
    /// </summary>
    public class CRaimPredictionController
    {
        private readonly CFlightDataController m_FlightDataController;

        public CRaimPredictionController(CFlightDataController flightDataController)
        {
            m_FlightDataController = flightDataController;
        }

        public bool FlightReadyForRaimPrediction => m_FlightDataController.FlightLog?.NavEvents?.Any() == true;

        /// <summary>The path of the prediction report, or null when the flight has no calculated route yet.</summary>
        public string GetRaimPrediction(bool uploadToBraraFen)
        {
            if (!FlightReadyForRaimPrediction)
            {
                return null;
            }
            var spec = m_FlightDataController.FlightSpec;
            var points = m_FlightDataController.FlightLog.NavEvents.Select(e => new RaimPredictionPoint
            {
                Identifier = e.Ident,
                Latitude = e.Latitude,
                Longitude = e.Longitude,
                Time = spec.DepartureTime + (e.AccumulatedTime?.TimeSpan ?? TimeSpan.Zero)
            });
            string folder = Path.Combine(ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetUserTempDir().Path, "RAIM");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, spec.Gufi.ToString("N") + "_RAIM.txt");
            File.WriteAllLines(path, RaimPredictionProvider.Predict(spec.DepartureAirport?.Identifier + "-" + spec.DestinationAirport?.Identifier, points));
            return path;
        }
    }
}
