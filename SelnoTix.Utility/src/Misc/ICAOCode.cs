namespace SelnoTix.Utility.ASAviationCodes.ICAO
{
    /// <summary>An ICAO identifier (location indicator, navaid or waypoint name).</summary>
    public class ICAOCode
    {
        public ICAOCode(string code)
        {
            Code = code;
        }

        public string Code { get; }

        public override string ToString() => Code;
    }

    /// <summary>The ICAO location indicator of a flight information region (e.g. "EGGX").</summary>
    public class ICAOFir : ICAOCode
    {
        public ICAOFir(string code) : base(code) { }
    }
}
