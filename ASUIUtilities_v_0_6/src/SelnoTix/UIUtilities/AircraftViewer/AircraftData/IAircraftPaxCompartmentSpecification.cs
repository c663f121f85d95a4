using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData
{
    /// <summary>
    /// Defines special properties for aircraft passenger compartment
    /// </summary>
    public interface IAircraftPaxCompartmentSpecification : IAircraftCompartmentSpecification
    {
        /// <summary>
        /// Returns the total number of seats in the compartment
        /// </summary>
        int NumberOfSeats { get; set; }

        /// <summary>
        /// Returns or sets the priority (for priority seating applications)
        /// </summary>
        string Priority { get; set; }

        /// <summary>
        /// Specifies whether this compartments priority should be visible
        /// </summary>
        bool IsPriorityVisible { get; set; }

        /// <summary>
        /// Takes Sequential, BestCG or EvenlySpread. Sequential is that enum's zero value, so a
        /// default-initialised strategy passes Sequential.
        /// </summary>
        void ChangePaxLoadStrategy(AircraftViewerPaxLoadStrategy paxLoadStrategy);
    }
}
