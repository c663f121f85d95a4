namespace SelnoTix.Domain.EtopsAreas.Entity
{
    /// <summary>
    /// An airport of an ETOPS area, as the ETOPS area service lists it.
    /// </summary>
    public class EEtopsAirport
    {
        public string ICAO { get; set; }

        public string IATA { get; set; }

        public string Name { get; set; }
    }
}
