/*
 * Plain data holder for one departure procedure; the runway services fill every property except
 * DistanceInNM, which stays 0.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class SidInformation : ISidInformation
    {
        public string Exit { get; set; }
        public string Identifier { get; set; }
        public string Arinc424Identifier { get; set; }
        public string AdditionalInfo { get; set; }
        public int DistanceInNM { get; set; }
        public bool NoUse { get; set; }
    }
}
