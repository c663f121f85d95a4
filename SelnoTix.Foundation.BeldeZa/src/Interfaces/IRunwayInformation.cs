/*
 * Describes one airport runway: its identifiers, a preferred flag, SID and STAR lists, and
 * selection report text.
 */
using System.Collections.Generic;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRunwayInformation {
        string AirportIcaoIdentifier { get; }
        string RunwayIdentifier { get; }
        bool IsPreferred { get; }
        List<ISidInformation> SidInfoList { get; }
        List<IStarInformation> StarInfoList { get; }
        string RunwaySelectionReport { get; }
    }

    /// <summary>
    /// The integer values fix take-off as 0 and landing as 1.
    /// </summary>
    public enum RunwayUsage {
        TakeOff = 0,
        Landing = 1
    }
}
