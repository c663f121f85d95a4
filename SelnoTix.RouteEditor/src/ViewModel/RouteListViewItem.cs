/*
 * Wraps a stored route for display and editing in a route list, raising property-change
 * notifications so bound views refresh. Reads and edits go straight through to the wrapped
 * clsStoredRoute, while IsValid and MarkedForAction live only in this view item. The two
 * event-argument classes carry a selected row and a map setting to event handlers.
 */
using GalaSoft.MvvmLight;
using PPSData;

namespace SelnoTix.RouteEditor.ViewModel
{
    /// <summary>
    /// A stored route as a row of the route list: its departure, destination, name and ATC route,
    /// whether its route resolves (IsValid) and whether it is marked for an action.
    /// </summary>
    public class RouteListViewItem : ObservableObject
    {
        private bool m_IsValid;
        private bool m_MarkedForAction;

        /// <summary>
        /// The stored route is kept by reference, so edits made through this item change the
        /// caller's object.
        /// </summary>
        public RouteListViewItem(clsStoredRoute storedRoute)
        {
            StoredRoute = storedRoute;
            // IsValid starts from the route's Failed flag only once; later changes to Failed are
            // not reflected here.
            m_IsValid = !storedRoute.Failed;
        }

        public clsStoredRoute StoredRoute { get; private set; }

        public string Name { get { return StoredRoute.Name; } }

        public string Adep
        {
            get { return StoredRoute.Adep; }
            // Writes the new value into the stored route first, then notifies, so a handler
            // reading Adep already sees the new value.
            set { StoredRoute.Adep = value; RaisePropertyChanged(() => Adep); }
        }

        public string Dest
        {
            get { return StoredRoute.Dest; }
            set { StoredRoute.Dest = value; RaisePropertyChanged(() => Dest); }
        }

        public string AtcRoute
        {
            get { return StoredRoute.Route; }
            // Editing the ATC route does not recompute IsValid; a caller must set IsValid itself
            // after re-resolving the route.
            set { StoredRoute.Route = value; RaisePropertyChanged(() => AtcRoute); }
        }

        public string Remarks
        {
            get { return StoredRoute.Remarks; }
            set { StoredRoute.Remarks = value; RaisePropertyChanged(() => Remarks); }
        }

        public string ValidForNAVCycle { get { return StoredRoute.ValidForNAVCycle; } }

        public bool IsValid
        {
            get { return m_IsValid; }
            // MvvmLight's Set notifies only when the value actually changes.
            set { Set(() => IsValid, ref m_IsValid, value); }
        }

        public bool MarkedForAction
        {
            get { return m_MarkedForAction; }
            set { Set(() => MarkedForAction, ref m_MarkedForAction, value); }
        }
    }

    /// <summary>
    /// Event data naming the list row that became selected; it may be whatever the raiser passes,
    /// including null.
    /// </summary>
    public class SelectedRouteChangedEventArgs : System.EventArgs
    {
        public SelectedRouteChangedEventArgs(RouteListViewItem selectedRoute)
        {
            SelectedRoute = selectedRoute;
        }

        public RouteListViewItem SelectedRoute { get; private set; }
    }

    /// <summary>
    /// Event data telling map listeners whether FIR borders should be drawn.
    /// </summary>
    public class MapPropertiesEventArgs : System.EventArgs
    {
        public MapPropertiesEventArgs(bool shouldShowFIRBorders)
        {
            ShouldShowFIRBorders = shouldShowFIRBorders;
        }

        public bool ShouldShowFIRBorders { get; private set; }
    }
}
