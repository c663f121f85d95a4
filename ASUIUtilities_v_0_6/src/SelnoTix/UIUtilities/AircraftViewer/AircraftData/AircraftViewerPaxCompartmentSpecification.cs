/*
 * Passenger compartment entry with a seat count and a priority, whose IsPriorityVisible flag
 * follows the chosen passenger load strategy.
 */
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;

namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData {
    public class AircraftViewerPaxCompartmentSpecification : AircraftViewerCompartmentSpecification, IAircraftPaxCompartmentSpecification {
        public int NumberOfSeats { get; set; }

        public string Priority { get; set; }

        public bool IsPriorityVisible { get; set; }

        public void ChangePaxLoadStrategy(AircraftViewerPaxLoadStrategy paxLoadStrategy) {
            IsPriorityVisible = ShouldPaxPriorityBeVisible(paxLoadStrategy);
        }

        /// <summary>
        /// Priority is hidden only for the BestCG strategy; every other strategy, whether passed
        /// through ChangePaxLoadStrategy or checked directly, makes it visible.
        /// </summary>
        public static bool ShouldPaxPriorityBeVisible(AircraftViewerPaxLoadStrategy paxLoadStrategy) {
            return paxLoadStrategy != AircraftViewerPaxLoadStrategy.BestCG;
        }
    }
}
