using System;
using GalaSoft.MvvmLight;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.FlightPlanning.ViewModel.SIDSTAR
{
    /// <summary>
    /// An arrival procedure as offered for choosing, with the approach it leads to: availability
    /// and its remarks, why that approach was attached, and whether it is the chosen one.
    /// </summary>
    public class STARDisplayItem : ObservableObject
    {
        private bool m_IsSelected;
        private ISidStarWrapper m_Approach;
        private string m_ApproachSelectionRemarks;

        /// <summary>Tells this item apart from the items of other lists made for the same STAR.</summary>
        public Guid Guid { get; } = Guid.NewGuid();

        public ISidStarWrapper STAR { get; set; }

        public ISidStarWrapper Approach
        {
            get => m_Approach;
            set => Set(() => Approach, ref m_Approach, value);
        }

        public string ApproachSelectionRemarks
        {
            get => m_ApproachSelectionRemarks;
            set => Set(() => ApproachSelectionRemarks, ref m_ApproachSelectionRemarks, value);
        }

        public bool IsAvailable { get; set; }

        public string Remarks { get; set; }

        public bool IsSelected
        {
            get => m_IsSelected;
            set => Set(() => IsSelected, ref m_IsSelected, value);
        }

        public virtual string ProcedureIdentifier => STAR?.Identifier;

        /// <summary>The runway the STAR leads to.</summary>
        public string Runway => STAR?.RunwayIdentifier;

        /// <summary>The identifier of the point the STAR starts at.</summary>
        public string FirstPoint => STAR?.Path?.FirstPoint()?.Identifier;

        /// <summary>The STAR's length in NM (0 without a STAR).</summary>
        public double Distance => STAR?.Distance == null ? 0.0 : STAR.Distance.In(new NauticalMile());

        public override string ToString()
        {
            return STAR == null
                ? ProcedureIdentifier
                : $"{STAR.EnroutePointIdentifier} {STAR.Identifier} {STAR.RunwayIdentifier}".Trim();
        }
    }

    /// <summary>The explicit "no STAR" choice.</summary>
    public class NoSTARDisplayItem : STARDisplayItem
    {
        public override string ProcedureIdentifier => "No STAR";

        public override string ToString() => ProcedureIdentifier;
    }
}
