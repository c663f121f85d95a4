using SelnoTix.Utility.ASUnits.Pressure;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// The weather reports (METAR, TAF) of an airport.
    /// </summary>
    public interface IEAirportWX
    {
        string Identifier { get; }
        string MetarText { get; set; }
        string TafText { get; set; }
        string LtaText { get; set; }
        string WXText { get; }
        ASPressure Pressure { get; }
        double TemperatureC { get; }
        string WindString { get; }
    }
}
