using GalaSoft.MvvmLight;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.FlightPlanning.ViewModel.SIDSTAR
{
    /// <summary>
    /// A departure procedure as offered for choosing: the SID, whether it may be planned (with the
    /// remarks saying why not) and whether it is the chosen one.
    /// </summary>
    public class SIDDisplayItem : ObservableObject
    {
        private bool m_IsSelected;

        public ISidStarWrapper DepartureProcedure { get; set; }

        public bool IsAvailable { get; set; }

        public string Remarks { get; set; }

        public bool IsSelected
        {
            get => m_IsSelected;
            set => Set(() => IsSelected, ref m_IsSelected, value);
        }

        public virtual string ProcedureIdentifier => DepartureProcedure?.Identifier;

        public override string ToString()
        {
            return DepartureProcedure == null
                ? ProcedureIdentifier
                : $"{DepartureProcedure.Identifier} {DepartureProcedure.RunwayIdentifier} {DepartureProcedure.EnroutePointIdentifier}".Trim();
        }
    }

    /// <summary>The explicit "no SID" choice.</summary>
    public class NoSIDDisplayItem : SIDDisplayItem
    {
        public override string ProcedureIdentifier => "No SID";

        public override string ToString() => ProcedureIdentifier;
    }

    /// <summary>The missed approach of the destination approach, offered as the first part of an alternate route.</summary>
    public class MissedApproachDisplayItem : SIDDisplayItem
    {
    }
}
