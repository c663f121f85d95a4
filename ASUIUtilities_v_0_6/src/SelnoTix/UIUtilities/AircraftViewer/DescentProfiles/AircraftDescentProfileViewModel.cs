/*
 * Wraps a descent profile for binding and keeps its rows' flight levels in step. The constructor
 * subscribes to every performance row, so each row's flight level edit reaches
 * PerformanceDataPropertyChanged. That handler uses the old and new values carried by the event to
 * move the other rows at the old level to the new one. It then raises PerformanceData so the view
 * re-reads the list. The profile object is shared: the name and the rows are read from it and
 * written to it directly.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using GalaSoft.MvvmLight;

namespace SelnoTix.UIUtilities.AircraftViewer.DescentProfiles
{
    public class AircraftDescentProfileViewModel : ViewModelBase
    {
        private AircraftViewerDescentProfileData DescentProfile { get; }

        public AircraftDescentProfileViewModel(AircraftViewerDescentProfileData descentProfile)
        {
            DescentProfile = descentProfile;

            // A null profile skips subscription, but PerformanceData and ProfileName read the
            // profile without a check, so they still need a non-null profile.
            if (DescentProfile != null)
            {
                foreach (var performanceData in DescentProfile.PerformanceData)
                {
                    // Removing before adding leaves at most one subscription of this instance per
                    // row, even if the same row object appears twice in the list.
                    performanceData.PropertyChanged -= PerformanceDataPropertyChanged;
                    performanceData.PropertyChanged += PerformanceDataPropertyChanged;
                }
            }
        }

        public List<AircraftViewerDescentPerformanceData> PerformanceData => DescentProfile.PerformanceData;

        private void PerformanceDataPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only flight level edits matter here; fuel and distance edits raise events that this
            // handler ignores.
            if (e.PropertyName == nameof(AircraftViewerDescentPerformanceData.FlightlevelValue))
            {
                if (e is PropertyChangedWithValuesEventArgs aircraftViewerDescentPerformancePropertyChangedEventArgs &&
                    aircraftViewerDescentPerformancePropertyChangedEventArgs.OldValue is int oldValue &&
                    aircraftViewerDescentPerformancePropertyChangedEventArgs.NewValue is int newValue)
                {
                    // Old and new levels can only be read from the richer event args. With plain
                    // args the rows are left alone, but the list notification below still fires.
                    UpdatePerformanceDataFlightlevels(oldValue, newValue);
                }

                RaisePropertyChanged(nameof(PerformanceData));
            }
        }

        /// <summary>
        /// Example: rows at levels 100, 100 and 200, and the first is edited to 120. Its own setter
        /// has already stored 120, so only the second row still matches 100 and is set to 120.
        /// Assigning Flightlevel directly raises no event, so this loop does not trigger the
        /// handler again.
        /// </summary>
        private void UpdatePerformanceDataFlightlevels(int oldValue, int newValue)
        {
            var aircraftViewerDescentPerformanceDataWithFormerFlightlevels =
                DescentProfile.PerformanceData.Where(p => p.Flightlevel.Level == oldValue);
            foreach (var performanceDataWithFormerFlightlevel in
                aircraftViewerDescentPerformanceDataWithFormerFlightlevels)
            {
                performanceDataWithFormerFlightlevel.Flightlevel = new AircraftdataFlightlevel(newValue);
            }
        }

        public string ProfileName
        {
            get { return DescentProfile.Name; }
            set
            {
                DescentProfile.Name = value;
                RaisePropertyChanged(nameof(ProfileName));
            }
        }
    }
}
