/*
 * Backs the dialog for a user defined reclearance decision point. The user either picks a waypoint
 * or types a latitude and longitude. Every input setter goes through SetInput, so OkCommand
 * re-checks whether it can run after each real change. OkCommand is assigned from outside and may
 * be null, while Cancel only hides the dialog. GetCoordinate returns a position only in coordinate
 * mode.
 */
using System;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ReclearanceInFlightUserDefinedRouteWaypoints;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// The dialog for a user defined reclearance-in-flight decision point: either a waypoint or a
    /// latitude/longitude in degrees. The flight view sets OkCommand each time it opens the dialog.
    /// </summary>
    public class ReclearanceInFlightUserDefinedRouteWaypointsViewModel : ASViewModelBase
    {
        private readonly CFlightDataController m_FlightDataController;
        private bool m_Show;
        private WaypointSelection m_SelectedWaypointSelection;
        private NAVDisplayItem m_SelectedWaypoint;
        private double? m_Latitude;
        private double? m_Longitude;
        private RelayCommand m_OkCommand;

        public ReclearanceInFlightUserDefinedRouteWaypointsViewModel(CFlightDataController flightDataController)
        {
            m_FlightDataController = flightDataController ?? throw new ArgumentNullException(nameof(flightDataController));
            CancelCommand = new RelayCommand(() => Show = false);
        }

        public RelayCommand OkCommand
        {
            get { return m_OkCommand; }
            // Assigning a new command raises PropertyChanged so the OK button binds to it.
            set { Set(() => OkCommand, ref m_OkCommand, value); }
        }

        public RelayCommand CancelCommand { get; }

        public bool Show
        {
            get { return m_Show; }
            set { Set(() => Show, ref m_Show, value); }
        }

        public WaypointSelection SelectedWaypointSelection
        {
            get { return m_SelectedWaypointSelection; }
            set { SetInput(() => SelectedWaypointSelection, ref m_SelectedWaypointSelection, value); }
        }

        public NAVDisplayItem SelectedWaypoint
        {
            get { return m_SelectedWaypoint; }
            set { SetInput(() => SelectedWaypoint, ref m_SelectedWaypoint, value); }
        }

        public double? Latitude
        {
            get { return m_Latitude; }
            set { SetInput(() => Latitude, ref m_Latitude, value); }
        }

        public double? Longitude
        {
            get { return m_Longitude; }
            set { SetInput(() => Longitude, ref m_Longitude, value); }
        }

        private void SetInput<T>(System.Linq.Expressions.Expression<Func<T>> property, ref T field, T value)
        {
            // Set returns true only when the value differs, so re-entering the same input triggers
            // no re-check.
            if (Set(property, ref field, value))
            {
                // Lets the OK button re-evaluate its CanExecute for the new input. This is skipped
                // while no command is assigned.
                OkCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>A waypoint must be picked, or a latitude within ±90 and a longitude within ±180 given.</summary>
        public bool AreInputsValid()
        {
            // Any selection other than Waypoint is treated as coordinate entry.
            if (SelectedWaypointSelection == WaypointSelection.Waypoint)
            {
                return SelectedWaypoint != null;
            }
            // The bounds are inclusive. For example, 90 and -180 are accepted, 90.5 is rejected,
            // and NaN fails both comparisons.
            return Latitude.HasValue && Longitude.HasValue && Math.Abs(Latitude.Value) <= 90 && Math.Abs(Longitude.Value) <= 180;
        }

        /// <summary>The entered position, or null while the inputs are not valid.</summary>
        public ICoordinate GetCoordinate()
        {
            // In waypoint mode the point comes from SelectedWaypoint, so this returns null there
            // even when a waypoint is picked.
            if (SelectedWaypointSelection == WaypointSelection.Waypoint || !AreInputsValid())
            {
                return null;
            }
            // Latitude first, then longitude, both in degrees.
            return new ASSphereCoord2D(Latitude.Value, Longitude.Value);
        }
    }
}
