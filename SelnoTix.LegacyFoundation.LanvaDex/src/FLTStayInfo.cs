using System;

namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// One stay of the route (a line of the stay block, see FLTFile.AddStay).
    /// </summary>
    public class FLTStayInfo
    {
        public string Identifier { get; set; }
        public TimeSpan Duration { get; set; }
        public double Fuel { get; set; }
        public string Information { get; set; }
        public string FromIFRVFR { get; set; }
        public string From { get; set; }
        public string ToIFRVFR { get; set; }
        public string To { get; set; }
        public string ICAOCode { get; set; }
        public string AirportName { get; set; }
    }
}
