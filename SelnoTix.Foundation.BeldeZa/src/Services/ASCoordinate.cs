/*
 * Holds a geographic position as latitude, longitude and an elevation length.
 */
namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class ASCoordinate
    {
        public ASLength Elevation { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
