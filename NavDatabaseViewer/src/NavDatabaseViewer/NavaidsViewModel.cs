/*
 * Builds the navaids tab's grid collections once from the repository and turns the selected row
 * into a map mark. En-route and terminal NDBs, and en-route and terminal VHF navaids, are each
 * merged into one list sorted by identifier, with terminal items flagged. AllNavaids reuses those
 * same item objects. Setting SelectedNavaid replaces NavaidMarks and raises NavaidBestViewChanged
 * with a view fitted to the marks.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NavigationDatabase.Route;
using NavigationDatabaseEditor.ViewModel.Navaids;
using Telerik.Windows.Controls.Map;

namespace NavDatabaseViewer
{
    /// <summary>
    /// The navaids tab: all navaids, the NDBs, the VHF navaids (en-route and terminal) and the
    /// waypoints, each as grid rows; the selected one is marked on the map.
    /// </summary>
    public class NavaidsViewModel : NavDataViewModelBase
    {
        private NavaidViewItemBaseClass m_SelectedNavaid;
        private IEnumerable<FrameworkElement> m_NavaidMarks = new List<FrameworkElement>();

        public NavaidsViewModel(NavDatabasesViewModel parent, NavigationRepository navRepo) : base(parent)
        {
            // Terminal entries carry IsTerminalPoint = true; both kinds are sorted together, so an
            // en-route and a terminal NDB with the same identifier end up side by side.
            NdbNavaids = new ObservableCollection<NdbNavaidViewItem>(navRepo.NDBNavaids.Values.Select(n => new NdbNavaidViewItem(n))
                .Concat(navRepo.TerminalNDBNavaids.Values.Select(n => new NdbNavaidViewItem(n) { IsTerminalPoint = true })).OrderBy(n => n.Identifier));
            VhfNavaids = new ObservableCollection<VhfNavaidViewItem>(navRepo.VHFNavaids.Values.Select(n => new VhfNavaidViewItem(n))
                .Concat(navRepo.TerminalVHFNavaids.Values.Select(n => new VhfNavaidViewItem(n) { IsTerminalPoint = true })).OrderBy(n => n.Identifier));
            Waypoints = new ObservableCollection<WaypointViewItem>(navRepo.Waypoints.Values.Select(w => new WaypointViewItem(w)).OrderBy(w => w.Identifier));
            // Cast gives Concat a common element type. Waypoints are not in this list, and its
            // items are the same instances as those in NdbNavaids and VhfNavaids, not copies.
            AllNavaids = new ObservableCollection<NavaidViewItemBaseClass>(NdbNavaids.Cast<NavaidViewItemBaseClass>().Concat(VhfNavaids).OrderBy(n => n.Identifier));
        }

        /// <summary>
        /// Raised after every selection change, including one that produces no mark.
        /// </summary>
        public event System.EventHandler<BestViewEventArgs> NavaidBestViewChanged;

        public ObservableCollection<NavaidViewItemBaseClass> AllNavaids { get; private set; }

        public ObservableCollection<NdbNavaidViewItem> NdbNavaids { get; private set; }

        public ObservableCollection<VhfNavaidViewItem> VhfNavaids { get; private set; }

        public ObservableCollection<WaypointViewItem> Waypoints { get; private set; }

        /// <summary>The row selected in any of the grids; it is labelled on the map and the map centred on it.</summary>
        public NavaidViewItemBaseClass SelectedNavaid
        {
            get { return m_SelectedNavaid; }
            set
            {
                if (Set(() => SelectedNavaid, ref m_SelectedNavaid, value))
                {
                    var marks = new List<FrameworkElement>();
                    // A cleared selection, or one without a position, leaves the marks empty,
                    // which removes the mark from the map; the event is still raised.
                    if (value != null && value.Position != null)
                    {
                        var label = new TextBlock { Text = value.Identifier };
                        MapLayer.SetLocation(label, new Location(value.Position.Latitude, value.Position.Longitude));
                        marks.Add(label);
                    }
                    // A new list on each change, so the setter sees a new reference and notifies
                    // the map.
                    NavaidMarks = marks;
                    NavaidBestViewChanged?.Invoke(this, new BestViewEventArgs { BestView = GetBestView(new Size(0.5, 0.5), marks) });
                }
            }
        }

        public IEnumerable<FrameworkElement> NavaidMarks
        {
            get { return m_NavaidMarks; }
            private set { Set(() => NavaidMarks, ref m_NavaidMarks, value); }
        }
    }
}
