/*
 * Holds a flight level band, minimum and maximum, tied to a departure and a destination airport,
 * together with an annex reference and a description.
 */
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public class EFlightLevelLimit
    {
        public EFlightLevelLimit()
        {
        }

        /// <summary>
        /// Values are stored as given, with no check that the minimum lies below the maximum.
        /// </summary>
        public EFlightLevelLimit(string Annex, IAirport ADEP, IAirport DEST, int MaxFL, int MinFL, string Description)
        {
            this.Annex = Annex;
            this.ADEP = ADEP;
            this.DEST = DEST;
            this.MaxFL = MaxFL;
            this.MinFL = MinFL;
            this.Description = Description;
        }

        public string Annex { get; set; }
        public IAirport ADEP { get; set; }
        public IAirport DEST { get; set; }
        public int MaxFL { get; set; }
        public int MinFL { get; set; }
        public string Description { get; set; }
    }
}
