/*
 * Holds editable copies of one route's departure, destination, ATC route and remarks, and writes
 * them back to the route only when Apply runs; Cancel leaves the route untouched. Both commands
 * end in Close, which raises Closed with whether the changes were applied, so the owner can close
 * the window and refresh. The aircraft list is copied at construction, and the preselected
 * aircraft is read from a last-used aircraft file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.RouteEditor.ViewModel.Helpers;

namespace SelnoTix.RouteEditor.ViewModel
{
    /// <summary>
    /// The edit window of one route: its departure, destination, ATC route and remarks, changed on
    /// the route only when applied, and the aircraft chosen for it (the last used one first).
    /// </summary>
    public class EditRouteViewModel : ObservableObject
    {
        private readonly RouteListViewItem m_Route;
        private string m_Departure;
        private string m_Destination;
        private string m_AtcRoute;
        private string m_Remarks;
        private IEAircraft m_SelectedAircraft;

        public EditRouteViewModel(IEnumerable<IEAircraft> aircrafts, RouteListViewItem route)
        {
            m_Route = route;
            m_Departure = route.Adep;
            m_Destination = route.Dest;
            m_AtcRoute = route.AtcRoute;
            m_Remarks = route.Remarks;
            Aircrafts = aircrafts.ToList();
            // The file must exist, because ReadAllText throws otherwise and the exception leaves
            // the constructor. Surrounding whitespace is trimmed before the name comparison, which
            // is case-sensitive.
            string lastUsed = File.ReadAllText(LastUsedSettingsHelper.GetLastUsedAircraftFileName(true)).Trim();
            // Falls back to the first aircraft when no name matches, and an empty list leaves the
            // selection null.
            m_SelectedAircraft = Aircrafts.FirstOrDefault(a => a.Name == lastUsed) ?? Aircrafts.FirstOrDefault();
            ApplyCommand = new RelayCommand(() => Close(true));
            CancelCommand = new RelayCommand(() => Close(false));
        }

        /// <summary>Raised when the window is done; true when the changes were applied to the route.</summary>
        public event EventHandler<bool> Closed;

        public IList<IEAircraft> Aircrafts { get; private set; }

        public IEAircraft SelectedAircraft { get { return m_SelectedAircraft; } set { Set(() => SelectedAircraft, ref m_SelectedAircraft, value); } }

        /// <summary>
        /// For example, " eddf " is stored as "EDDF", and null stays null. Destination is
        /// normalized the same way.
        /// </summary>
        public string Departure { get { return m_Departure; } set { Set(() => Departure, ref m_Departure, value?.Trim().ToUpperInvariant()); } }

        public string Destination { get { return m_Destination; } set { Set(() => Destination, ref m_Destination, value?.Trim().ToUpperInvariant()); } }

        public string AtcRoute { get { return m_AtcRoute; } set { Set(() => AtcRoute, ref m_AtcRoute, value); } }

        public string Remarks { get { return m_Remarks; } set { Set(() => Remarks, ref m_Remarks, value); } }

        public RelayCommand ApplyCommand { get; private set; }

        public RelayCommand CancelCommand { get; private set; }

        private void Close(bool apply)
        {
            if (apply)
            {
                // The route is written only here, so until Apply it keeps its old values.
                m_Route.Adep = m_Departure;
                m_Route.Dest = m_Destination;
                m_Route.AtcRoute = m_AtcRoute;
                m_Route.Remarks = m_Remarks;
            }
            Closed?.Invoke(this, apply);
        }
    }
}
