/*
 * Backs the stored-route list window. It wraps the user's stored routes in list items and keeps
 * the selected NAV cycle and route. It raises events the view listens to when the selection, the
 * map's FIR layer or the routes' state change. Editing opens an EditRouteViewModel on the selected
 * route and reacts to its Closed event, while marking, FindNext and ReplaceAll work on
 * FilteredRoutes, the subset the view reports as shown. Commands are re-evaluated through
 * UpdateCanExecuteCommands whenever the selection or the search text changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ASInterfaces.UserInterfaces;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Microsoft.Windows.Controls;
using PPSData;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.RouteEditor.SearchAndReplace;

namespace SelnoTix.RouteEditor.ViewModel
{
    /// <summary>
    /// The stored-route list of a user: the routes of the user's PPS route file, the NAV cycle the
    /// filters use, the selected route (drawn on the map), the FIR layer, marking, editing one route
    /// and search and replace in the routes shown.
    /// </summary>
    public class RouteEditorViewModel : ObservableObject
    {
        private RouteListViewItem m_SelectedRoute;
        private INAVDataSet m_SelectedNavCycle;
        private bool m_ShowFIRBorders;
        private EditRouteViewModel m_EditRoute;
        private WindowState m_EditRouteWindowState = WindowState.Closed;
        private WindowState m_SearchAndReplaceWindowState = WindowState.Closed;
        private string m_SearchText;
        private string m_ReplaceText;

        public RouteEditorViewModel(IUser user, IEnumerable<clsStoredRoute> storedRoutes, IEnumerable<INAVDataSet> navCycles, INAVDataSet currentNavCycle, Func<IEnumerable<IEAircraft>> aircrafts)
        {
            User = user;
            // The aircraft factory is stored rather than called, so the aircraft list is fetched
            // anew each time a route is edited.
            Aircrafts = aircrafts;
            Routes = new ObservableCollection<RouteListViewItem>(storedRoutes.Select(r => new RouteListViewItem(r)));
            // Until the view sets its filtered set, marking, search and replace work on all
            // routes.
            FilteredRoutes = Routes;
            NavCycles = navCycles.ToList();
            m_SelectedNavCycle = currentNavCycle;
            // Editing needs a selected route, and find and replace need non-empty search text.
            // UpdateCanExecuteCommands re-queries these conditions.
            EditRouteCommand = new RelayCommand(EditSelectedRoute, () => SelectedRoute != null);
            FindNextCommand = new RelayCommand(FindNext, () => !string.IsNullOrEmpty(SearchText));
            ReplaceAllCommand = new RelayCommand(() => ReplaceAll(), () => !string.IsNullOrEmpty(SearchText));
        }

        /// <summary>The routes of the user's route file and the installed NAV cycles, today's selected.</summary>
        public RouteEditorViewModel(IUser user)
            : this(user, StoredRoutes.GetRouteListFromPPSFile(user),
                   ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetAllNAVDataSets(),
                   ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(DateTime.UtcNow),
                   () => ASConfiguration.EApplication.UserInstance(user).AircraftManager.GetAircraftRepository().GetAllAircrafts())
        {
        }

        public event EventHandler RoutesStateChanged;
        public event EventHandler<SearchItemFoundEventArgs> SearchItemFound;
        public event EventHandler<MapPropertiesEventArgs> MapPropertiesChanged;
        public event EventHandler SelectedNavCycleChanged;
        public event EventHandler<SelectedRouteChangedEventArgs> SelectedRouteChanged;

        public IUser User { get; private set; }

        private Func<IEnumerable<IEAircraft>> Aircrafts { get; set; }

        public ObservableCollection<RouteListViewItem> Routes { get; private set; }

        /// <summary>The routes the grid shows under its filters (set by the view).</summary>
        public IEnumerable<RouteListViewItem> FilteredRoutes { get; set; }

        public IList<INAVDataSet> NavCycles { get; private set; }

        public INAVDataSet SelectedNavCycle
        {
            get { return m_SelectedNavCycle; }
            set
            {
                // Set returns true only when the value actually changed, so selecting the same
                // cycle again raises no event.
                if (Set(() => SelectedNavCycle, ref m_SelectedNavCycle, value))
                {
                    SelectedNavCycleChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public RouteListViewItem SelectedRoute
        {
            get { return m_SelectedRoute; }
            set
            {
                if (Set(() => SelectedRoute, ref m_SelectedRoute, value))
                {
                    SelectedRouteChanged?.Invoke(this, new SelectedRouteChangedEventArgs(value));
                    // The edit command depends on the selection, so its enabled state is refreshed
                    // here.
                    UpdateCanExecuteCommands();
                }
            }
        }

        public bool ShowFIRBorders
        {
            get { return m_ShowFIRBorders; }
            set
            {
                if (Set(() => ShowFIRBorders, ref m_ShowFIRBorders, value))
                {
                    MapPropertiesChanged?.Invoke(this, new MapPropertiesEventArgs(value));
                }
            }
        }

        public EditRouteViewModel EditRoute { get { return m_EditRoute; } private set { Set(() => EditRoute, ref m_EditRoute, value); } }

        public WindowState EditRouteWindowState { get { return m_EditRouteWindowState; } set { Set(() => EditRouteWindowState, ref m_EditRouteWindowState, value); } }

        public WindowState SearchAndReplaceWindowState { get { return m_SearchAndReplaceWindowState; } set { Set(() => SearchAndReplaceWindowState, ref m_SearchAndReplaceWindowState, value); } }

        /// <summary>
        /// The commands are refreshed after every assignment, even an unchanged one, so find and
        /// replace stay in step with the text.
        /// </summary>
        public string SearchText { get { return m_SearchText; } set { Set(() => SearchText, ref m_SearchText, value); UpdateCanExecuteCommands(); } }

        public string ReplaceText { get { return m_ReplaceText; } set { Set(() => ReplaceText, ref m_ReplaceText, value); } }

        public RelayCommand EditRouteCommand { get; private set; }

        public RelayCommand FindNextCommand { get; private set; }

        public RelayCommand ReplaceAllCommand { get; private set; }

        /// <summary>Marks (true) or unmarks the routes shown.</summary>
        public void SetMarkedForActionForAllFilteredRoutes(bool? marked)
        {
            foreach (var route in FilteredRoutes.ToList())
            {
                // Only true marks; null unmarks just like false.
                route.MarkedForAction = marked == true;
            }
            RoutesStateChanged?.Invoke(this, EventArgs.Empty);
        }

        public void UpdateCanExecuteCommands()
        {
            EditRouteCommand?.RaiseCanExecuteChanged();
            FindNextCommand?.RaiseCanExecuteChanged();
            ReplaceAllCommand?.RaiseCanExecuteChanged();
        }

        /// <summary>Opens the selected route in the edit window; applied changes show in the list and on the map.</summary>
        public void EditSelectedRoute()
        {
            // The route is captured here so the Closed handler refers to the route that was
            // edited, even if the selection changes while the window is open.
            var route = SelectedRoute;
            if (route == null)
            {
                return;
            }
            // A new edit model is built for each edit, with an aircraft list freshly produced by
            // the stored factory.
            EditRoute = new EditRouteViewModel(Aircrafts(), route);
            EditRoute.Closed += (sender, applied) =>
            {
                EditRouteWindowState = WindowState.Closed;
                // Cancel only closes the window. An applied edit makes the list refresh and the
                // map redraw the changed route.
                if (applied)
                {
                    RoutesStateChanged?.Invoke(this, EventArgs.Empty);
                    SelectedRouteChanged?.Invoke(this, new SelectedRouteChangedEventArgs(route));
                }
            };
            EditRouteWindowState = WindowState.Open;
        }

        public void ShowSearchAndReplaceView()
        {
            SearchAndReplaceWindowState = WindowState.Open;
        }

        /// <summary>The next route shown after the selected one (wrapping round) whose name, airports or ATC route hold the search text.</summary>
        public void FindNext()
        {
            var routes = FilteredRoutes.ToList();
            // IndexOf gives -1 when nothing is selected or the selection is not shown, so the
            // search then starts at the first route.
            int start = routes.IndexOf(SelectedRoute);
            // Running i from 1 to Count visits every route once, with the selected one last.
            // Example: with three routes and the second selected (start 1), it checks indexes 2, 0
            // and then 1. An empty list skips the loop, so % never divides by zero.
            for (int i = 1; i <= routes.Count; i++)
            {
                var route = routes[(start + i) % routes.Count];
                // Matches substrings regardless of case and skips null fields. If nothing matches,
                // no event is raised.
                if (new[] { route.Name, route.Adep, route.Dest, route.AtcRoute }.Any(t => t != null && t.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0))
                {
                    SearchItemFound?.Invoke(this, new SearchItemFoundEventArgs(route));
                    return;
                }
            }
        }

        /// <summary>Replaces the search text (any case) in the ATC routes shown; gives how many routes changed.</summary>
        public int ReplaceAll()
        {
            int changed = 0;
            foreach (var route in FilteredRoutes.ToList())
            {
                string atcRoute = route.AtcRoute ?? string.Empty;
                // Regex.Escape makes the search text literal, and doubling $ keeps the replacement
                // literal too, so "$1" is inserted as written. Example: search "ul601" with
                // replacement "UN601" turns "DCT UL601 DCT" into "DCT UN601 DCT". SearchText must
                // be non-empty, as the command requires: an empty pattern matches between every
                // character, and null throws.
                string replaced = System.Text.RegularExpressions.Regex.Replace(atcRoute, System.Text.RegularExpressions.Regex.Escape(SearchText),
                    (ReplaceText ?? string.Empty).Replace("$", "$$"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                // A null ATC route is compared as "", so with nothing replaced it stays null. Only
                // routes that actually changed are counted.
                if (replaced != atcRoute)
                {
                    route.AtcRoute = replaced;
                    changed++;
                }
            }
            // Raised even when no route changed.
            RoutesStateChanged?.Invoke(this, EventArgs.Empty);
            return changed;
        }
    }
}
