namespace SelnoTix.Utility.ASAviationCodes.ICAO
{
    /// <summary>The ICAO code of an airport.</summary>
    public class ICAOAirport : ICAOCode
    {
        public ICAOAirport(string code) : base(code) { }
    }
}
