/*
 * Plain data holder for one arrival procedure; the runway services fill every property except
 * DistanceInNM, which stays 0.
 */
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class StarInformation : IStarInformation
    {
        public string Entry { get; set; }
        public string Identifier { get; set; }
        public string Arinc424Identifier { get; set; }
        public string AdditionalInfo { get; set; }
        public int DistanceInNM { get; set; }
        public bool NoUse { get; set; }
    }
}
