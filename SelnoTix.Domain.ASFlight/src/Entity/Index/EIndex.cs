using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASFlight.Entity.Index
{
    /// <summary>
    /// A cost index rule of the account (index.csv): how the index is formed for the flights it applies to.
    /// </summary>
    public class EIndex : EFlightMatchRule, IEIndex
    {
        public double ReferencePoint { get; set; }
        public double DividedBy { get; set; }
        public double Add { get; set; }
        public string WeightUnit { get; set; }
    }

    public class EIndexMatcher : EFlightMatchRuleMatcher<EIndex>
    {
        public EIndexMatcher(IEnumerable<EIndex> indexes) : base(indexes) { }
    }
}
