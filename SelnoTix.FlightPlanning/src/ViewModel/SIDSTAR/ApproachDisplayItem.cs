using GalaSoft.MvvmLight;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.FlightPlanning.ViewModel.SIDSTAR
{
    /// <summary>
    /// An approach of the destination as offered for choosing. Approaches sort by their category
    /// (precision approaches first, see <see cref="ApproachCategory"/>), then by distance.
    /// </summary>
    public class ApproachDisplayItem : ObservableObject
    {
        // ARINC 424 approach route types by the procedure identifier's first letter, precision first:
        // ILS, MLS, GLS, LOC, LOC back course, RNAV/RNP, VOR, NDB.
        private const string CategoryOrder = "IMJLBPRHVSDNQ";

        private bool m_IsSelected;

        public ISidStarWrapper Approach { get; set; }

        public bool IsAvailable { get; set; }

        public string Remarks { get; set; }

        public bool IsSelected
        {
            get => m_IsSelected;
            set => Set(() => IsSelected, ref m_IsSelected, value);
        }

        public virtual string ProcedureIdentifier => Approach?.Identifier;

        /// <summary>The approach type's rank: 0 for ILS, rising for less precise types, last for unknown ones.</summary>
        public int ApproachCategory
        {
            get
            {
                var identifier = Approach?.Identifier;
                var index = string.IsNullOrEmpty(identifier) ? -1 : CategoryOrder.IndexOf(char.ToUpperInvariant(identifier[0]));
                return index < 0 ? CategoryOrder.Length : index;
            }
        }

        /// <summary>The approach's length in NM (0 without an approach).</summary>
        public double Distance => Approach?.Distance == null ? 0.0 : Approach.Distance.In(new NauticalMile());

        public override string ToString()
        {
            return Approach == null ? ProcedureIdentifier : $"{Approach.Identifier} {Approach.RunwayIdentifier}".Trim();
        }
    }

    /// <summary>The explicit "no approach" choice.</summary>
    public class NoApproachDisplayItem : ApproachDisplayItem
    {
        public override string ProcedureIdentifier => "No approach";

        public override string ToString() => ProcedureIdentifier;
    }
}
