using System.Collections.Generic;
using System.Text.RegularExpressions;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.Mel
{
    /// <summary>
    /// An open MEL/CDL item of the account (mel.csv) for the aircraft it names, with the
    /// restrictions it puts on their flights (no value: no restriction).
    /// </summary>
    public class EMel : EFlightMatchRule, IEMel
    {
        public string MelItemNo { get; set; }
        public string Remarks { get; set; }
        public string Description { get; set; }
        public string Limitation { get; set; }
        public int? PaxLimit { get; set; }
        public bool? EtopsAllowed { get; set; }
        public int? EtopsMinutes { get; set; }
        public int? AddFuelDeviation { get; set; }

        /// <summary>The ceiling a limitation names as "FLnnn" (hundreds of feet), null when it names none.</summary>
        public int? MaxFlightLevel
        {
            get
            {
                Match ceiling = Regex.Match(Limitation ?? string.Empty, @"FL\s*(\d{2,3})", RegexOptions.IgnoreCase);
                return ceiling.Success ? int.Parse(ceiling.Groups[1].Value) : (int?)null;
            }
        }
    }

    public class EMelMatcher : EFlightMatchRuleMatcher<EMel>
    {
        public EMelMatcher(IEnumerable<EMel> mels) : base(mels) { }
    }
}
