using System.Windows.Media;
using Telerik.Windows.Controls.Map;

namespace NavDatabaseViewer
{
    /// <summary>
    /// The direction arrow of a one-way airway segment: a line from one point to the other with an
    /// arrow head at the second point.
    /// </summary>
    public class TransmissionLink : MapPolyline
    {
        public TransmissionLink(Location from, Location to)
        {
            Stroke = new SolidColorBrush(Colors.Red);
            StrokeThickness = 2;
            double dLat = to.Latitude - from.Latitude, dLon = to.Longitude - from.Longitude;
            double headLat = dLat * 0.15, headLon = dLon * 0.15;
            Location mid = new Location(from.Latitude + dLat / 2, from.Longitude + dLon / 2);
            Points = new LocationCollection
            {
                new Location(mid.Latitude - headLat + headLon / 2, mid.Longitude - headLon - headLat / 2),
                mid,
                new Location(mid.Latitude - headLat - headLon / 2, mid.Longitude - headLon + headLat / 2),
            };
        }
    }
}
