/*
 * Backs the airports tab. Choosing an airport rebuilds the SID and STAR list from the navigation
 * repository and reloads that airport's extra procedure distances. Choosing a procedure rebuilds
 * the map elements for its paths and raises SIDSTARBestViewChanged with a view fitted to them.
 * Deleting an extra distance goes through the provider and then reloads the whole list from it, so
 * the grid shows what the provider returns after the delete.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GalaSoft.MvvmLight.Command;
using NavigationDatabase.Route;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.AirportProcedure;
using SelnoTix.NavigationDatabase.Entity;
using Telerik.Windows.Controls.Map;

namespace NavDatabaseViewer
{
    /// <summary>
    /// The airports tab: the airports with their runways, the SIDs and STARs of the selected
    /// airport with the selected one drawn on the map, and the extra distances added to the
    /// airport's procedures (listed and deleted).
    /// </summary>
    public class AirportsViewModel : NavDataViewModelBase
    {
        private readonly NavigationRepository m_NAVRepo;
        /// <summary>
        /// May be null; ReloadAdditionalDistances and the delete command's guard both check it, so
        /// without a provider the tab lists no distances and deletion stays disabled.
        /// </summary>
        private readonly AdditionalProcedureDistanceDataProvider m_Distances;
        private EAirport m_SelectedAirport;
        private ObservableCollection<ESIDSTAR> m_SIDSTARs = new ObservableCollection<ESIDSTAR>();
        private ESIDSTAR m_SelectedSIDSTAR;
        /// <summary>
        /// Replaced by a new list on every procedure change and never edited in place, so each
        /// change is a new reference and raises a property notification for the map.
        /// </summary>
        private IEnumerable<FrameworkElement> m_SIDSTARLines = new List<FrameworkElement>();
        private ObservableCollection<IAdditionalProcedureDistance> m_AdditionalDistances = new ObservableCollection<IAdditionalProcedureDistance>();
        private IAdditionalProcedureDistance m_SelectedAdditionalDistance;

        public AirportsViewModel(NavDatabasesViewModel parent, NavigationRepository navRepo, AdditionalProcedureDistanceDataProvider distances) : base(parent)
        {
            m_NAVRepo = navRepo;
            m_Distances = distances;
            // A snapshot sorted by identifier, taken once at construction.
            Airports = new ObservableCollection<EAirport>(navRepo.Airports.OrderBy(a => a.Identifier));
            // Deletion is enabled only with a provider and a selected row;
            // DeleteAdditionalDistance relies on this guard and checks neither itself.
            DeleteAdditionalDistanceCommand = new RelayCommand(DeleteAdditionalDistance, () => m_Distances != null && SelectedAdditionalDistance != null);
        }

        /// <summary>
        /// Raised after each procedure selection, including a cleared one, so the view can move the
        /// map to the fitted area.
        /// </summary>
        public event System.EventHandler<BestViewEventArgs> SIDSTARBestViewChanged;

        public ObservableCollection<EAirport> Airports { get; private set; }

        public EAirport SelectedAirport
        {
            get { return m_SelectedAirport; }
            set
            {
                if (Set(() => SelectedAirport, ref m_SelectedAirport, value))
                {
                    // SIDs come first, then STARs; clearing the airport gives an empty collection
                    // rather than null, so bindings still have a list.
                    SIDSTARs = value == null ? new ObservableCollection<ESIDSTAR>()
                        : new ObservableCollection<ESIDSTAR>(m_NAVRepo.GetSIDListForAirport(value.Identifier).Concat(m_NAVRepo.GetSTARListForAirport(value.Identifier)));
                    ReloadAdditionalDistances();
                }
            }
        }

        public ObservableCollection<ESIDSTAR> SIDSTARs
        {
            get { return m_SIDSTARs; }
            private set { Set(() => SIDSTARs, ref m_SIDSTARs, value); }
        }

        public ESIDSTAR SelectedSIDSTAR
        {
            get { return m_SelectedSIDSTAR; }
            set
            {
                if (Set(() => SelectedSIDSTAR, ref m_SelectedSIDSTAR, value))
                {
                    SIDSTARLines = CreateSIDSTARLines(value);
                    // When the selection is cleared, the lines are an empty list and the event is
                    // still raised.
                    SIDSTARBestViewChanged?.Invoke(this, new BestViewEventArgs { BestView = GetBestView(new Size(0.01, 0.01), SIDSTARLines) });
                }
            }
        }

        public IEnumerable<FrameworkElement> SIDSTARLines
        {
            get { return m_SIDSTARLines; }
            private set { Set(() => SIDSTARLines, ref m_SIDSTARLines, value); }
        }

        public ObservableCollection<IAdditionalProcedureDistance> AdditionalDistances
        {
            get { return m_AdditionalDistances; }
            private set { Set(() => AdditionalDistances, ref m_AdditionalDistances, value); }
        }

        public IAdditionalProcedureDistance SelectedAdditionalDistance
        {
            get { return m_SelectedAdditionalDistance; }
            set
            {
                Set(() => SelectedAdditionalDistance, ref m_SelectedAdditionalDistance, value);
                // Called on every assignment, even an unchanged one, so the delete button re-reads
                // its enable condition each time.
                DeleteAdditionalDistanceCommand.RaiseCanExecuteChanged();
            }
        }

        public RelayCommand DeleteAdditionalDistanceCommand { get; private set; }

        private void DeleteAdditionalDistance()
        {
            m_Distances.DeleteAdditionalDistance(SelectedAdditionalDistance);
            // Reloads from the provider rather than removing the row locally, so the list matches
            // what the provider now holds.
            ReloadAdditionalDistances();
        }

        private void ReloadAdditionalDistances()
        {
            // An empty collection, not null, when there is no provider or no airport.
            AdditionalDistances = m_Distances == null || m_SelectedAirport == null ? new ObservableCollection<IAdditionalProcedureDistance>()
                : new ObservableCollection<IAdditionalProcedureDistance>(m_Distances.GetAdditionalProcedureDistancesForAirport(m_SelectedAirport));
        }

        /// <summary>One polyline per path of the procedure, with a label at each of its points.</summary>
        private static IEnumerable<FrameworkElement> CreateSIDSTARLines(ESIDSTAR procedure)
        {
            var lines = new List<FrameworkElement>();
            if (procedure == null)
            {
                return lines;
            }
            // Each path gets its own polyline, so separate paths of one procedure are not joined
            // into a single line.
            foreach (ESIDSTARPath path in procedure.Parts)
            {
                var polyline = new MapPolyline { Points = new LocationCollection(), StrokeThickness = 1, Stroke = new SolidColorBrush(Colors.Blue) };
                // Points without a position are skipped: for a path A, B, C where B has none, the
                // line runs straight from A to C and only A and C get labels.
                foreach (ESIDSTARPoint point in path.Points.Where(p => p.Position != null))
                {
                    var location = new Location(point.Position.Latitude, point.Position.Longitude);
                    polyline.Points.Add(location);
                    var label = new TextBlock { Text = point.Identifier };
                    MapLayer.SetLocation(label, location);
                    // Labels are added before their path's polyline, so for that example the list
                    // holds label A, label C, then the polyline.
                    lines.Add(label);
                }
                lines.Add(polyline);
            }
            return lines;
        }
    }
}
