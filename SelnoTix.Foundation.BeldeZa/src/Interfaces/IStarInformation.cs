/*
 * Mutable description of one STAR: entry, identifiers including ARINC 424, extra info, distance in
 * nautical miles and a no-use flag.
 */
namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IStarInformation {
        string Entry { get; set; }
        string Identifier { get; set; }
        string Arinc424Identifier { get; set; }
        string AdditionalInfo { get; set; }

        int DistanceInNM { get; set; }
        bool NoUse { get; set; }
    }
}
