using Microsoft.SqlServer.Types;

namespace SelnoTix.NavigationDatabase.Entity
{
    public enum FirUirType
    {
        FIR,
        UIR
    }

    /// <summary>A flight information region or upper information region (FirUir row).</summary>
    public class EFirUir : EAirspace
    {
        public EFirUir(int id, string identifier, string name, int upperLimit, int lowerLimit, string address, SqlGeography shape, FirUirType firUirType, int uirUpperLimit)
            : base(id, identifier, name, upperLimit, lowerLimit, address, shape, null, null)
        {
            this.FirUirType = firUirType;
            this.UirUpperLimit = uirUpperLimit;
        }

        public FirUirType FirUirType { get; private set; }
        public override EAirspaceType Type => new EAirspaceType(FirUirType.ToString());
        public int UirUpperLimit { get; private set; }
    }

    public enum RestrictedAirspaceType
    {
        ADIZ, CLOSE, DANGER, MINIMUM, NOFLY, PROHIB, RESTRICTED, TRA, TSA, WARNING
    }

    /// <summary>A restricted, danger, prohibited (...) area (RestrictedAirspace row); limits in flight levels.</summary>
    public class ERestrictedAirspace : EAirspace
    {
        public ERestrictedAirspace(int id, string identifier, string name, int upperLimit, int lowerLimit, SqlGeography shape, RestrictedAirspaceType restrictedAirspaceType)
            : base(id, identifier, name, upperLimit, lowerLimit, "", shape, null, null)
        {
            this.RestrictedAirspaceType = restrictedAirspaceType;
        }

        public RestrictedAirspaceType RestrictedAirspaceType { get; private set; }
        public override EAirspaceType Type => new EAirspaceType(RestrictedAirspaceType.ToString());
    }

    /// <summary>
    /// A RAD (Route Availability Document) restriction of the airway stretch from FromPoint to ToPoint
    /// (point identifiers in the airway's order), closed from FromFl to ToFl (ToFl 0: no upper limit) for
    /// flights departing Departure and arriving Destination (an airport or the start of ICAO codes; "" for all).
    /// </summary>
    public class ERADData
    {
        public ERADData(int id, string airway, string fromPoint, string toPoint, string annex, string nummer, int fromFl, int toFl, string departure, string destination)
        {
            this.Id = id;
            this.Airway = airway;
            this.FromPoint = fromPoint;
            this.ToPoint = toPoint;
            this.Annex = annex;
            this.Nummer = nummer;
            this.FromFl = fromFl;
            this.ToFl = toFl;
            this.Departure = departure;
            this.Destination = destination;
        }

        public int Id { get; private set; }
        public string Airway { get; private set; }
        public string FromPoint { get; private set; }
        public string ToPoint { get; private set; }
        public string Annex { get; private set; }
        public string Nummer { get; private set; }
        public int FromFl { get; private set; }
        public int ToFl { get; private set; }
        public string Departure { get; private set; }
        public string Destination { get; private set; }
    }

    /// <summary>The grid minimum off-route altitude of one grid square (Height in hundreds of feet, or "UNK").</summary>
    public class EGridMora
    {
        public EGridMora(int index, string height)
        {
            this.Index = index;
            this.Height = height;
        }

        public int Index { get; private set; }
        public string Height { get; private set; }
    }

    /// <summary>A passenger-information text (city or ocean) at a position.</summary>
    public class EPaxInfo
    {
        public EPaxInfo(string id, string type, string text1, string text2, double lat, double lon)
        {
            this.Id = id;
            this.Type = type;
            this.Text1 = text1;
            this.Text2 = text2;
            this.Lat = lat;
            this.Lon = lon;
        }

        public string Id { get; private set; }
        public string Type { get; private set; }
        public string Text1 { get; private set; }
        public string Text2 { get; private set; }
        public double Lat { get; private set; }
        public double Lon { get; private set; }
    }
}
