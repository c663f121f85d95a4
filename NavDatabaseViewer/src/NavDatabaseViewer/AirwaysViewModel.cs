/*
 * Holds the data for the airway browser. At construction it loads every airway and the
 * repository's waypoint list; selecting an airway fills its segments and turns them into map
 * elements. A second path picks two points and lists the airways that cross both, and choosing one
 * of those also draws it. Both paths end in AfterSelectedAirwayChanged, which rebuilds AirwayLines
 * and DirectionList and raises AirwaysBestViewChanged with a rectangle that fits the new lines, so
 * the view can move its map.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIUtilities;
using GalaSoft.MvvmLight;
using NavigationDatabase.Route;
using Telerik.Windows.Controls.Map;

namespace NavDatabaseViewer
{
    public class AirwaysViewModel : NavDataViewModelBase
    {
        /// <summary>
        /// Backs every query here: the airway list, the waypoint list, the per-point airway text
        /// and the common-airway search.
        /// </summary>
        private NavigationRepository m_NAVRepo;
        private ObservableCollection<EAirway> m_Airways;
        private ObservableCollection<EAirwaySegment> m_AirwaySegments;
        private EAirway m_SelectedAirway;
        private List<IPoint> m_AllPoints;
        private IPoint m_SelectedFirstNavaid;
        private IPoint m_SelectedSecondNavaid;
        private ObservableCollection<EAirway> m_CommonAirways;
        private ObservableCollection<EAirwaySegment> m_CommonAirwaySegments;
        private EAirway m_SelectedCommonAirway;
        private IEnumerable<FrameworkElement> m_AirwayLines;
        private ObservableCollection<TransmissionLink> m_DirectionList;

        #region constructors

        public AirwaysViewModel(NavDatabasesViewModel parent, NavigationRepository navRepo) : base(parent)
        {
            AirwayLines = new ObservableCollection<FrameworkElement>();
            DirectionList = new ObservableCollection<TransmissionLink>();

            m_NAVRepo = navRepo;

            // The collection is a copy of the repository's airways made once, so reassigning
            // Airways is the only way to refresh it.
            Airways = new ObservableCollection<EAirway>(m_NAVRepo.Airways);
            AllPoints = m_NAVRepo.GetAllWaypoints(true);
        }

        #endregion


        #region public properties

        public ObservableCollection<EAirway> Airways
        {
            get { return m_Airways; }
            set
            {
                // This is a reference comparison, so assigning the same collection raises no
                // notification, while a new collection with equal contents does.
                if (Airways != value)
                {
                    m_Airways = value;
                    RaisePropertyChanged(() => Airways);
                }
            }
        }

        public ObservableCollection<EAirwaySegment> AirwaySegments
        {
            get { return m_AirwaySegments; }
            set
            {
                m_AirwaySegments = value;
                RaisePropertyChanged(() => AirwaySegments);
            }
        }

        public EAirway SelectedAirway
        {
            get { return m_SelectedAirway; }
            set
            {
                // Null is ignored, so this selection cannot be cleared, and re-selecting the
                // current airway does not rebuild the map. Segments are emptied before the
                // selection notification and refilled after it, so anything reacting to
                // SelectedAirway sees none of the previous airway's segments.
                if (value != null && SelectedAirway != value)
                {
                    AirwaySegments = new ObservableCollection<EAirwaySegment>();
                    m_SelectedAirway = value;
                    RaisePropertyChanged(() => SelectedAirway);
                    AirwaySegments = new ObservableCollection<EAirwaySegment>(SelectedAirway.Segments);

                    AfterSelectedAirwayChanged(SelectedAirway);
                }
            }
        }

        public List<IPoint> AllPoints
        {
            get { return m_AllPoints; }
            set
            {
                m_AllPoints = value;
                RaisePropertyChanged("AllPoints");
            }
        }

        public IPoint SelectedFirstNavaid
        {
            get { return m_SelectedFirstNavaid; }
            set
            {
                m_SelectedFirstNavaid = value;
                RaisePropertyChanged("SelectedFirstNavaid");

                // Every assignment, even of the same point, refreshes that point's airway text and
                // recomputes CommonAirways.
                RaisePropertyChanged(() => SelectedFirstNavaidAirways);
                UpdateCommonAirwaysSource();
            }
        }

        public string SelectedFirstNavaidAirways
        {
            get { return GetWaypointAirways(SelectedFirstNavaid); }
        }

        public IPoint SelectedSecondNavaid
        {
            get { return m_SelectedSecondNavaid; }
            set
            {
                m_SelectedSecondNavaid = value;
                RaisePropertyChanged("SelectedSecondNavaid");

                RaisePropertyChanged(() => SelectedSecondNavaidAirways);
                UpdateCommonAirwaysSource();
            }
        }

        public string SelectedSecondNavaidAirways
        {
            get { return GetWaypointAirways(SelectedSecondNavaid); }
        }

        /// <summary>
        /// Returns the text the repository builds for the point's id; a null point yields an empty
        /// string without a repository call.
        /// </summary>
        private string GetWaypointAirways(IPoint selectedNavaid)
        {
            if (selectedNavaid == null)
            {
                return string.Empty;
            }

            var result = m_NAVRepo.GetAirwaysFromPointId(selectedNavaid.PointId);
            return result;
        }

        private void UpdateCommonAirwaysSource()
        {
            // A new collection is built on every call, so the reference check in CommonAirways
            // always lets the notification through.
            CommonAirways = new ObservableCollection<EAirway>(GetCommonAirways(SelectedFirstNavaid, SelectedSecondNavaid));
        }

        private List<EAirway> GetCommonAirways(IPoint selectedFirstNavaid, IPoint selectedSecondNavaid)
        {
            List<EAirway> commonAirways = new List<EAirway>();

            // For example, if the first point is chosen and the second is still null, the result
            // is empty and no airways are scanned.
            if (selectedFirstNavaid == null || selectedSecondNavaid == null)
            {
                return commonAirways;
            }
            // Scans every repository airway each time either point changes.
            commonAirways = m_NAVRepo.Airways.Where(a => a.DoesAirwayCrossBothWaypoints(selectedFirstNavaid, selectedSecondNavaid))
                                      .ToList();
            return commonAirways;
        }

        public ObservableCollection<EAirway> CommonAirways
        {
            get { return m_CommonAirways; }
            set
            {
                if (CommonAirways != value)
                {
                    m_CommonAirways = value;
                    RaisePropertyChanged(() => CommonAirways);
                }
            }
        }

        public ObservableCollection<EAirwaySegment> CommonAirwaySegments
        {
            get { return m_CommonAirwaySegments; }
            set
            {
                m_CommonAirwaySegments = value;
                RaisePropertyChanged(() => CommonAirwaySegments);
            }
        }

        public EAirway SelectedCommonAirway
        {
            get { return m_SelectedCommonAirway; }
            set
            {
                // Unlike SelectedAirway, null is accepted here: segments stay empty, and
                // AfterSelectedAirwayChanged(null) clears the map lines and direction links and
                // raises a best view computed from no lines.
                if (SelectedCommonAirway != value)
                {
                    CommonAirwaySegments = new ObservableCollection<EAirwaySegment>();
                    m_SelectedCommonAirway = value;
                    RaisePropertyChanged(() => SelectedCommonAirway);
                    if (SelectedCommonAirway != null)
                    {
                        CommonAirwaySegments = new ObservableCollection<EAirwaySegment>(SelectedCommonAirway.Segments);
                    }

                    AfterSelectedAirwayChanged(SelectedCommonAirway);
                }
            }
        }

        #endregion


        #region map

        /// <summary>
        /// Raised after every airway selection change with the rectangle to show; the control
        /// subscribes to it to set the map view.
        /// </summary>
        public event System.EventHandler<BestViewEventArgs> AirwaysBestViewChanged;

        private void AfterSelectedAirwayChanged(EAirway airway)
        {
            // Clearing must come first because UpdateAirwayLines appends to DirectionList instead
            // of returning new links; without the clear, links from the previous airway would
            // remain.
            DirectionList.Clear();
            // Starting from an empty list means that a null airway clears the map and the best
            // view is computed from no elements.
            AirwayLines = new List<FrameworkElement>();
            if (airway != null)
            {
                AirwayLines = UpdateAirwayLines(airway);
            }

            // Uses AirwayLines as just assigned, so the rectangle fits the new airway, or no lines
            // when the airway is null.
            LocationRect bestView = GetBestView(new Size(0.01, 0.01), AirwayLines);
            this.RaiseAirwaysBestViewChanged(bestView);
        }

        public IEnumerable<FrameworkElement> AirwayLines
        {
            get { return m_AirwayLines; }
            set
            {
                if (AirwayLines != value)
                {
                    m_AirwayLines = value;
                    RaisePropertyChanged(() => AirwayLines);
                }
            }
        }

        public ObservableCollection<TransmissionLink> DirectionList
        {
            get { return m_DirectionList; }
            set
            {
                if (DirectionList != value)
                {
                    m_DirectionList = value;
                    RaisePropertyChanged(() => DirectionList);
                }
            }
        }

        /// <summary>
        /// Builds three elements per segment in this order: a label at the from point, a label at
        /// the to point, and a blue polyline of thickness 1 between them. Two segments meeting at a
        /// point each add a label there. For example, an airway of 4 segments yields 12 elements.
        /// As a side effect, it adds direction links to DirectionList.
        /// </summary>
        private IEnumerable<FrameworkElement> UpdateAirwayLines(EAirway airway)
        {
            List<FrameworkElement> airwayLines = new List<FrameworkElement>();
            if (airway != null)
            {
                foreach (EAirwaySegment segment in airway.Segments)
                {
                    MapPolyline polyline = new MapPolyline()
                                                 {
                                                     FlowDirection = FlowDirection.LeftToRight, Points = new LocationCollection(),
                                                 };
                    polyline.StrokeThickness = 1;

                    polyline.Stroke = new SolidColorBrush(Colors.Blue);

                    Location fromLocation = new Location() 
                                             {
                                                 Longitude = segment.From.Position.Longitude, Latitude = segment.From.Position.Latitude
                                             };
                    polyline.Points.Add(fromLocation);

                    System.Windows.Controls.TextBlock fromIdentifier = new System.Windows.Controls.TextBlock() { Text = segment.From.Identifier };
                    MapLayer.SetLocation(fromIdentifier, fromLocation);
                    airwayLines.Add(fromIdentifier);

                    Location toLocation = new Location()
                                          {
                                              Longitude = segment.To.Position.Longitude,
                                              Latitude = segment.To.Position.Latitude
                                          };
                    polyline.Points.Add(toLocation);

                    System.Windows.Controls.TextBlock toIdentifier = new System.Windows.Controls.TextBlock() { Text = segment.To.Identifier };
                    MapLayer.SetLocation(toIdentifier, toLocation);
                    airwayLines.Add(toIdentifier);
                    
                    
                    // From links run to→from and To links run from→to; a direction that is neither
                    // adds no link, so DirectionList can hold fewer entries than there are
                    // segments.
                    if (segment.Direction == EAirwaySegment.DirectionType.From)
                    {
                        DirectionList.Add(new TransmissionLink(toLocation, fromLocation));
                    }

                    if (segment.Direction == EAirwaySegment.DirectionType.To)
                    {
                        DirectionList.Add(new TransmissionLink(fromLocation, toLocation));
                    }

                    airwayLines.Add(polyline);
                }
            }

            return airwayLines;
        }

        private void RaiseAirwaysBestViewChanged(LocationRect bestView)
        {
            // The handler is copied to a local before the null test, so an unsubscription between
            // the test and the call cannot make the call hit null.
            System.EventHandler<BestViewEventArgs> handler = this.AirwaysBestViewChanged;

            BestViewEventArgs e = null;
            {
                // The arguments are built even when nothing is subscribed; they carry only the
                // rectangle.
                e = new BestViewEventArgs() { BestView = bestView };
            };

            // Raise the event
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion //map
    }

    /// <summary>
    /// Carries the map rectangle that fits the selected airway's elements.
    /// </summary>
    public class BestViewEventArgs : System.EventArgs
    {
        public LocationRect BestView { get; set; }
    }
}
