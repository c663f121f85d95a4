// Stand-in for the outside RAIM (GPS receiver autonomous integrity monitoring) prediction provider.
// The real one predicts the satellite geometry along a route from the almanac; that is not part of
// this product and cannot be had here. This plain stand-in lets the flight's prediction be asked for
// and its report written: every point of the route is answered as having no predicted RAIM outage.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace RaimPrediction
{
    /// <summary>One point of the route to predict, with the time it is passed.</summary>
    public class RaimPredictionPoint
    {
        public string Identifier { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTime Time { get; set; }
    }

    public static class RaimPredictionProvider
    {
        /// <summary>The prediction report: a heading and one line per point with its outage answer.</summary>
        public static IList<string> Predict(string flight, IEnumerable<RaimPredictionPoint> points)
        {
            var report = new List<string> { "RAIM PREDICTION " + flight };
            report.AddRange(points.Select(p => string.Format(CultureInfo.InvariantCulture, "{0,-8} {1,9:F4} {2,10:F4} {3:dd HHmm}Z NO OUTAGE",
                p.Identifier, p.Latitude, p.Longitude, p.Time)));
            return report;
        }
    }
}
