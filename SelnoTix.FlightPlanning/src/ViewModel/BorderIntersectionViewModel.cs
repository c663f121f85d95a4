/*
 * Computes and shows border and FIR intersections for the current flight's calculated ATC route,
 * and links them to STS permits and ATC remarks. Calculation events from the flight data
 * controller start a computation on a background worker, and results are cached per route string.
 * Each result passes through Filter, which applies the waypoint and FIR toggles and the distance
 * order on another worker, then assigns CalculatedCollection, whose setter moves the item event
 * handlers to the new items. Picking an STS in the ribbon combo writes matching permit texts onto
 * airport and country-entry items and rebuilds the Item 18 STS and RMK entries. Marked waypoints
 * make up a route text for the clipboard, and the export command writes marked items, or else all
 * shown items, to PDF, CSV or KML.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.BorderIntersection;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Country;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.BorderIntersection.Entity;
using SelnoTix.Domain.BorderIntersection.Managers;
using SelnoTix.Domain.BorderIntersection.Managers.PermitManager;
using Selnotix.Domain.Item18.Entries;
using SelnoTix.FlightPlanning.BorderIntersection;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASErrorHandling;
using ASInterfaces.UserInterfaces;
using GalaSoft.MvvmLight.Command;
using Microsoft.Win32;
using FlightRoutePoint = SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.FlightRoutePoint;
using FlightRoutePointType = SelnoTix.Foundation.BeldeZa.BorderIntersectionServiceReference.FlightRoutePointType;
using User = SelnoTix.Domain.BorderIntersection.User;
using System.IO;
using System.Windows.Media;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIUtilities.ASMessageBox;

#endregion

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Guide page view model that also builds its own contextual ribbon group; the ribbon controls
    /// bind back to this instance.
    /// </summary>
    public class BorderIntersectionViewModel : ASViewModelBase, IGuideEnabledViewModel
    {
        /// <summary>
        /// One logger shared by all instances; the background calculation and the intersection
        /// service callback both write to it.
        /// </summary>
        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(BorderIntersectionViewModel));

        /// <summary>
        /// Source of FlightLog, FlightSpec and User for every calculation and Item 18 update;
        /// Cleanup detaches its events and then sets it to null.
        /// </summary>
        private CFlightDataController _controller;

        /// <summary>
        /// Cache keyed by the exact calculated ATC route string, holding a copy of the unfiltered
        /// result; DCT routes are never stored.
        /// </summary>
        private Dictionary<string, ObservableCollection<BorderIntersectionItem>> _calculatedRoutes = new Dictionary<string, ObservableCollection<BorderIntersectionItem>>();

        /// <summary>
        /// Unfiltered items of the latest calculation or cache hit. The view toggles refilter from
        /// it, and the CalculatedCollection setter keeps only the marks found in it.
        /// </summary>
        private ObservableCollection<BorderIntersectionItem> _calculatedBorderIntersectionItems;
        /// <summary>
        /// Filtered, distance-ordered items that the view shows and that permits, Item 18 remarks
        /// and export read.
        /// </summary>
        private ObservableCollection<BorderIntersectionItem> _calculatedCollection;

        private RelayCommand _exportCommand;

        private bool _exportIsEnabled;

        private bool _isCalculating;

        /// <summary>
        /// When set, StartCalculateBorderIntersection defers and records in the next field that a
        /// calculation is still owed.
        /// </summary>
        private bool controllerIsCalculating;
        private bool calculateOnControllerCalculatingEnded;
        private string _message;
        private string _SelectedRoute;
        private string _AtcRoutePoints;
        private bool _showFirIntersections;
        private bool _showWayPoints;
        private bool _ShouldShowMessage;
        private bool _ShouldShowSelectedRoute;
        /// <summary>
        /// Guide item last reported to SelectedGuideItemChanged, used to detect leaving the border
        /// intersection page.
        /// </summary>
        private GuideItemTypes lastGuideItem;
        private readonly BorderIntersectionPermitsManager _permitsManager;
        private RelayCommand m_CopyMarkedRouteTextCommand;
        private RelayCommand m_CopyMarkedRouteATCRouteCommand;
        /// <summary>
        /// Backing field of the STS chosen in the ribbon combo; the permit handler also reads it to
        /// rebuild Item 18.
        /// </summary>
        private string stsSelectionChanged;
        /// <summary>
        /// The ribbon combo is given this instance, so PopulatePermitCombo clears and refills it in
        /// place rather than replacing it.
        /// </summary>
        private ObservableCollection<string> stsList = new ObservableCollection<string>();
        /// <summary>
        /// Replaced on each PopulatePermitCombo; ApplySTSChange searches it for permits that carry
        /// a chosen STS.
        /// </summary>
        private ObservableCollection<IBorderIntersectionPermit> _permitList = new ObservableCollection<IBorderIntersectionPermit>();
        /// <summary>
        /// Static and volatile, so it is shared by every instance and across threads; while false,
        /// PermitChanged from items is ignored.
        /// </summary>
        private static volatile bool _reactToPermitChange = true;
        /// <summary>
        /// Static lock around clearing and replacing the flight spec's Item 18 object.
        /// </summary>
        private static readonly object remarkLock = new object();

        public BorderIntersectionViewModel(CFlightDataController controller)
        {
            _controller = controller;
            _controller.FlightSpecificationChanged += OnFlightSpecificationChanged;
            _controller.CalculationEnded += OnCalculationEnded;
            _controller.CalculationStarted += OnCalculationStarted;

            MarkedBorderIntersectionItems = new List<BorderIntersectionItem>();

            ExportCommand = new RelayCommand(ExecuteExport);
            // The STS list file name comes from the BorderIntersection.STSListFileName app setting
            // and falls back to stsList.xml when the key is absent.
            _permitsManager = new BorderIntersectionPermitsManager(_controller.User, ConfigurationManager.AppSettings["BorderIntersection.STSListFileName"] ?? "stsList.xml");
            // The combo is queued for filling on the dispatcher before DataChanged is hooked, so
            // the first fill does not depend on that event.
            PopulatePermitCombo();
            _permitsManager.DataChanged += OnPermitsDataChanged;
        }

        /// <summary>
        /// Shows the wait message when a calculated ATC route already exists, or else the prompt to
        /// select a route, and hides the route panel until the results arrive.
        /// </summary>
        private void OnCalculationStarted(object sender, EventArgs args)
        {
            if(string.IsNullOrWhiteSpace(_controller?.FlightLog?.CalculatedATCRoute))
            {
                Message = Strings.BorderIntersection_PleaseSelectRoute;
            }
            else
            {
                Message = Strings.BorderIntersection_WaitingForFlightCalculationToFinish;
            }
            ShouldShowMessage = true;
            ShouldShowSelectedRoute = false;
        }
        /// <summary>
        /// An empty or DCT route only changes the message and starts nothing. Any other route
        /// starts the border intersection run.
        /// </summary>
        private void OnCalculationEnded(object sender, EventArgs args)
        {
            if (string.IsNullOrWhiteSpace(_controller?.FlightLog?.CalculatedATCRoute) || _controller?.FlightLog?.CalculatedATCRoute == EFlightRoute.DCTString)
            {
                Message = Strings.BorderIntersection_PleaseSelectRoute;
                return;
            }

            var isCalculating = _controller.IsAwaitingFlightCalculation;
            Message = Strings.BorderIntersection_WaitingForFlightCalculationToFinish;
            ShouldShowMessage = true;
            ShouldShowSelectedRoute = false;
            StartCalculateBorderIntersection();
        }
        // data of background sts reading has changed
        private void OnPermitsDataChanged(object sender, EventArgs e)
        {
            PopulatePermitCombo();
        }
        /// <summary>
        /// Runs on the dispatcher because stsList is bound to the ribbon and this is also called
        /// from the background Calculate. The static STS names come first, then the STS names of
        /// all permits. Each Where is evaluated while adding, so duplicates are skipped even within
        /// one source: static A,B plus permit STS B,C,C give A,B,C.
        /// </summary>
        private void PopulatePermitCombo()
        {
            Application.Current.Dispatcher.BeginInvoke((Action)delegate{
                stsList.Clear();

                var staticSTSList = _permitsManager.GetStaticSTSList().Where(sts => !stsList.Contains(sts));
                foreach (var item in staticSTSList)
                {
                    stsList.Add(item);
                }

                // This list is replaced here and not in the constructor, so ApplySTSChange uses
                // the permits as of the last refill.
                _permitList = new ObservableCollection<IBorderIntersectionPermit>(_permitsManager.GetAllPermits());

                var intersectionSTSList = _permitList.SelectMany(permit => permit.STS).ToList().Where(sts => !stsList.Contains(sts));
                foreach (var item in intersectionSTSList)
                {
                    stsList.Add(item);
                }
            }, null);
        }
        private void OnFlightSpecificationChanged(object sender, EventArgs e)
        {
            if (_controller == null)
            {
                return;
            }
            var flightSpec = _controller.FlightSpec;
        }

        /// <summary>
        /// The handlers are removed before _controller is cleared, because the unsubscription needs
        /// the controller instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            _controller.FlightSpecificationChanged -= OnFlightSpecificationChanged;
            _controller.CalculationStarted -= OnCalculationStarted;
            _controller.CalculationEnded -= OnCalculationEnded;
            _controller = null;
            _permitsManager.DataChanged -= OnPermitsDataChanged;
            _calculatedCollection = null;
        }

        public bool ExportIsEnabled
        {
            get
            {
                return _exportIsEnabled;
            }
            set
            {
                if (_exportIsEnabled == value)
                    return;
                _exportIsEnabled = value;
                RaisePropertyChanged("ExportIsEnabled");
            }
        }

        /// <summary>
        /// Replacing the collection keeps only the marked waypoints that belong to the current
        /// calculation and moves the event handlers from
        /// the old items to the new ones, so old items no longer change marks or remarks. Permit
        /// reactions are switched off while this runs. The finally block switches them back on and
        /// raises the change even on the early returns.
        /// </summary>
        public ObservableCollection<BorderIntersectionItem> CalculatedCollection
        {
            get {
                return _calculatedCollection;
            }
            set
            {
                try
                {
                    if (value != null)
                    {
                        // The unfiltered items are captured first so the lambda below tests
                        // against one fixed list.
                        var currentItems = _calculatedBorderIntersectionItems;
                        // Drops every mark that is not in the current unfiltered result, and drops
                        // all marks when there is none. For example, marks X,Y with a result
                        // holding only X leave X. The route text is then rebuilt from what
                        // remains.
                        MarkedBorderIntersectionItems.RemoveAll(item => currentItems == null || !currentItems.Contains(item));
                        AtcRoutePoints = GenerateAtcRoutePointsString();
                    }
                    _reactToPermitChange = false;
                    // Setting the same instance does nothing more, but the marks are still checked
                    // and a change is still raised from the finally block.
                    if (_calculatedCollection == value) { return; }

                    // The handlers are removed from the outgoing items, so edits on old items no
                    // longer reach Item 18 or the marks.
                    if (_calculatedCollection != null)
                    {
                        foreach (var item in _calculatedCollection)
                        {
                            item.PermitChanged -= eBorderIntersectionItem_PermitChanged;
                            item.IsSelectedChanged -= eBorderIntersectionItem_IsSelectedChanged;
                        }
                    }

                    _calculatedCollection = value;

                    if (_calculatedCollection == null)
                    {
                        return;
                    }

                    foreach (var item in _calculatedCollection)
                    {
                        item.PermitChanged += eBorderIntersectionItem_PermitChanged;
                        item.IsSelectedChanged += eBorderIntersectionItem_IsSelectedChanged;
                    }

                    // Export is switched on only on this path; setting null returns above and
                    // leaves the flag as it was.
                    ExportIsEnabled = (value != null);
                }
                finally
                {
                    _reactToPermitChange = true;
                    RaisePropertyChanged(() => CalculatedCollection);
                }
            }
        }

        /// <summary>
        /// While the flag is on, any item permit change rebuilds Item 18 from the STS currently
        /// chosen in the combo.
        /// </summary>
        private void eBorderIntersectionItem_PermitChanged(object sender, EventArgs e)
        {
            if(_reactToPermitChange && sender != null)
            {
                var changedItem = (BorderIntersectionItem)sender;
                ApplyItem18Changes(new List<string> { STSSelectionChanged });
            }
        }

        /// <summary>
        /// Only waypoint items count as marks. Selecting one appends it and deselecting removes it,
        /// so the marks keep the order in which they were selected.
        /// </summary>
        private void eBorderIntersectionItem_IsSelectedChanged(object sender, EventArgs e)
        {
            var changedItem = (BorderIntersectionItem)sender;
            if (changedItem == null)
            {
                return;
            }
            if (changedItem.BorderIntersectionItemType != BorderIntersectionItemType.WayPoint)
            {
                return;
            }
            if (changedItem.IsSelected)
            {
                AddMarkedBorderIntersectionItem(changedItem);
            }
            else
            {
                RemoveMarkedBorderIntersectionItem(changedItem);
            }
        }

        /// <summary>
        /// Refreshes the route text and the marked-route visibility; the copy commands' CanExecute
        /// is not raised here.
        /// </summary>
        private void RemoveMarkedBorderIntersectionItem(BorderIntersectionItem item)
        {
            MarkedBorderIntersectionItems.Remove(item);
            AtcRoutePoints = GenerateAtcRoutePointsString();
            RaisePropertyChanged(() => ShouldShowMarkedRoute);
        }

        /// <summary>
        /// Joins the marks in selection order, using the waypoint name or else the position as an
        /// ICAO string, with each item's connection before the next one. Marks A (UL1), B (DCT), C
        /// give "A UL1 B DCT C". The last mark's connection is left out, and no marks give an empty
        /// string.
        /// </summary>
        private string GenerateAtcRoutePointsString()
        {
            var returnValue = string.Empty;
            for (int i = 0; i < MarkedBorderIntersectionItems.Count; i++)
            {
                var item = MarkedBorderIntersectionItems[i];
                string point = item.WayPoint;
                if (string.IsNullOrEmpty(point))
                {
                    point = item.Position.ToIcaoString();
                }

                string connection = point;
                if (i < (MarkedBorderIntersectionItems.Count - 1))
                {
                    connection += (" " + GetConnectionToNextWayPoint(item) + " ");
                }

                returnValue += connection;
            }

            return returnValue.TrimEnd();
        }

        /// <summary>
        /// A null item falls back to the DCT connection string.
        /// </summary>
        private string GetConnectionToNextWayPoint(BorderIntersectionItem borderIntersectionItem)
        {
            return borderIntersectionItem != null ? borderIntersectionItem.ConnectionToNextItem : EFlightRoute.DCTString;
        }

        /// <summary>
        /// Besides the route text, both copy commands are told to recheck CanExecute, because the
        /// first mark enables them.
        /// </summary>
        private void AddMarkedBorderIntersectionItem(BorderIntersectionItem item)
        {
            MarkedBorderIntersectionItems.Add(item);
            AtcRoutePoints = GenerateAtcRoutePointsString();
            RaisePropertyChanged(() => ShouldShowMarkedRoute);
            CopyMarkedRouteTextCommand.RaiseCanExecuteChanged();
            CopyMarkedRouteATCRouteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Marked waypoints in selection order; they live through collection changes only while
        /// still part of the current result.
        /// </summary>
        private List<BorderIntersectionItem> MarkedBorderIntersectionItems { get; set; }

        public bool IsCalculating
        {
            get
            {
                return _isCalculating;
            }
            set
            {
                if (_isCalculating == value)
                    return;
                _isCalculating = value;
                RaisePropertyChanged("IsCalculating");
            }
        }

        public RelayCommand ExportCommand
        {
            get
            {
                return _exportCommand;
            }
            set
            {
                if (_exportCommand == value)
                    return;
                _exportCommand = value;
                RaisePropertyChanged("ExportCommand");
            }
        }

        /// <summary>
        /// Created on first use; both copy commands can run only while at least one waypoint is
        /// marked.
        /// </summary>
        public RelayCommand CopyMarkedRouteTextCommand
        {
            get
            {
                if (m_CopyMarkedRouteTextCommand == null)
                {
                    m_CopyMarkedRouteTextCommand = new RelayCommand(CopyMarkedRouteTextToClipboard, CopyMarkedRouteTextToClipboard_CanExecute);
                }
                return m_CopyMarkedRouteTextCommand;
            }
        }

        public RelayCommand CopyMarkedRouteATCRouteCommand
        {
            get
            {
                if (m_CopyMarkedRouteATCRouteCommand == null)
                {
                    m_CopyMarkedRouteATCRouteCommand = new RelayCommand(CopyMarkedRouteATCRouteToClipboard, CopyMarkedRouteATCRouteToClipboard_CanExecute);
                }
                return m_CopyMarkedRouteATCRouteCommand;
            }
        }

        /// <summary>
        /// Copies the route text exactly as shown, without merging repeated airways.
        /// </summary>
        private void CopyMarkedRouteTextToClipboard()
        {
            Clipboard.SetData(DataFormats.Text, AtcRoutePoints);
        }

        private bool CopyMarkedRouteTextToClipboard_CanExecute()
        {
            return MarkedBorderIntersectionItems != null && MarkedBorderIntersectionItems.Any();
        }

        /// <summary>
        /// Reads the route text as alternating point, connection, point tokens and drops an inner
        /// point when the connection after it repeats the one before, unless that connection is
        /// DCT. "A UL1 B UL1 C" becomes "A UL1 C", while "A UL1 B DCT C" stays whole. The input is
        /// upper-cased first, and text with no space comes back as it is.
        /// </summary>
        private string CreateATCRouteFromAtcRoutePoints(string atcRoutePoints)
        {
            string fixedString = atcRoutePoints.ToUpperInvariant().Trim();
            if(string.IsNullOrEmpty(fixedString))
            {
                return fixedString;
            }
            int intPos = fixedString.IndexOf(" ", StringComparison.Ordinal);
            if (intPos <= 0)
            {
                return fixedString;
            }

            string originalString = fixedString;
            string lastFoundPoint = string.Empty;
            string secondLastFoundPoint = string.Empty;
            string resultString = string.Empty;
            fixedString = string.Empty;

            int counter = 0;
            bool hasEnteredForceMode = false;
            // Even counter values are points and odd ones are connections; a point is written only
            // when the next connection is added, or at the end.
            while (intPos > 0)
            {
                if (counter == 0 || counter % 2 == 0)
                {
                    // 0,2,4, ... are points
                    lastFoundPoint = originalString.Substring(0, intPos);
                    if (counter == 0)
                    {
                        fixedString = lastFoundPoint;
                        lastFoundPoint = string.Empty;
                    }
                }
                else
                {
                    // 1,3,5, ... are connections
                    secondLastFoundPoint = resultString;
                    resultString = originalString.Substring(0, intPos);
                    if (string.IsNullOrEmpty(secondLastFoundPoint))
                    {
                        fixedString += (" " + resultString);
                    }
                    else
                    {
                        if ((resultString == EFlightRoute.DCTString) || (secondLastFoundPoint != resultString))
                        {
                            fixedString += (" " + lastFoundPoint + " " + resultString);
                        }
                    }
                }

                originalString = originalString.Substring(intPos).Trim();
                intPos = originalString.IndexOf(" ", StringComparison.Ordinal);
                // After the last space the remaining token is forced through once by using its
                // full length; the flag stops this from happening again.
                if ((intPos < 0) && (counter > 0) && (!hasEnteredForceMode))
                {
                    intPos = originalString.Length;
                    hasEnteredForceMode = true;
                }
                counter++;
            }

            // The last point read is always appended, so the final point survives even when its
            // airway is merged.
            fixedString += (" " + lastFoundPoint);

            return fixedString;
        }

        private bool CopyMarkedRouteATCRouteToClipboard_CanExecute()
        {
            return MarkedBorderIntersectionItems != null && MarkedBorderIntersectionItems.Any();
        }

        /// <summary>
        /// Copies the merged form of the same marked route text.
        /// </summary>
        private void CopyMarkedRouteATCRouteToClipboard()
        {
            string fixedString = CreateATCRouteFromAtcRoutePoints(AtcRoutePoints);
            Clipboard.SetData(DataFormats.Text, fixedString);
        }

        /// <summary>
        /// Changing a toggle refilters the stored unfiltered items; when there are none, Filter
        /// does nothing.
        /// </summary>
        public bool ShowFirIntersections
        {
            get
            {
                return _showFirIntersections;
            }
            set
            {
                if (_showFirIntersections == value)
                {
                    return;
                }

                _showFirIntersections = value;
                RaisePropertyChanged("ShowFirIntersections");
                Filter(_calculatedBorderIntersectionItems);
            }
        }

        public bool ShowWayPoints
        {
            get
            {
                return _showWayPoints;
            }
            set
            {
                if (_showWayPoints == value)
                {
                    return;
                }

                _showWayPoints = value;
                RaisePropertyChanged("ShowWayPoints");
                Filter(_calculatedBorderIntersectionItems);
            }
        }

        /// <summary>
        /// A non-blank choice applies the matching permits and Item 18 entries before the change is
        /// raised; a null or blank choice is only stored.
        /// </summary>
        public string STSSelectionChanged
        {
            get => stsSelectionChanged;
            set
            {
                if (stsSelectionChanged == value) { return; }
                stsSelectionChanged = value;

                if (!string.IsNullOrWhiteSpace(stsSelectionChanged))
                {
                    ApplySTSChange(new List<string> { stsSelectionChanged });
                }
                RaisePropertyChanged(nameof(STSSelectionChanged));
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                if (_message == value)
                    return;
                _message = value;
                RaisePropertyChanged("Message");
            }
        }

        /// <summary>
        /// Keeps the message and the selected-route panel opposite to each other.
        /// </summary>
        private void SetShowMessage(bool shouldShowMessage)
        {
            ShouldShowMessage = shouldShowMessage;
            ShouldShowSelectedRoute = !shouldShowMessage;
        }

        /// <summary>
        /// Raises a change even when the value is the same.
        /// </summary>
        public bool ShouldShowMessage
        {
            get
            {
                return _ShouldShowMessage;
            }
            set
            {
                _ShouldShowMessage = value;
                RaisePropertyChanged("ShouldShowMessage");
            }
        }

        public bool ShouldShowSelectedRoute
        {
            get
            {
                return _ShouldShowSelectedRoute;
            }
            set
            {
                _ShouldShowSelectedRoute = value;
                RaisePropertyChanged("ShouldShowSelectedRoute");
            }
        }

        /// <summary>
        /// Computed only. It is raised when the route text or the marks change, and is true only
        /// with no message, waypoints shown and at least one mark.
        /// </summary>
        public bool ShouldShowMarkedRoute
        {
            get
            {
                return (!ShouldShowMessage && ShowWayPoints && MarkedBorderIntersectionItems != null && MarkedBorderIntersectionItems.Any());
            }
        }

        public string AtcRoutePoints
        {
            get
            {
                return _AtcRoutePoints;
            }
            private set
            {
                if (_AtcRoutePoints == value)
                    return;
                _AtcRoutePoints = value;
                RaisePropertyChanged("AtcRoutePoints");
                RaisePropertyChanged(() => ShouldShowMarkedRoute);
            }
        }

        public string SelectedRoute
        {
            get
            {
                return _SelectedRoute;
            }
            private set
            {
                if (_SelectedRoute == value)
                    return;
                _SelectedRoute = value;
                RaisePropertyChanged("SelectedRoute");
            }
        }

        public bool CanAcceptGuideChange(GuideItemChange guideChange)
        {
            return true;
        }

        /// <summary>
        /// Reports an error until there is a flight log with a calculated ATC route and a shown
        /// collection; StartCalculateBorderIntersection clears that collection, so the page is in
        /// error until Filter finishes.
        /// </summary>
        public ValidationState GetValidationState()
        {
            if (_controller.FlightLog == null)
            {
                return ValidationState.Error;
            }
            if (string.IsNullOrEmpty(_controller.FlightLog.CalculatedATCRoute))
            {
                return ValidationState.Error;
            }
            if (CalculatedCollection == null)
            {
                return ValidationState.Error;
            }
            return ValidationState.Ok;
        }

        /// <summary>
        /// Recalculates when the previous guide item was this page, that is when the user moves
        /// away from it, whatever the new item is. Entering the page only records the new item.
        /// </summary>
        public void SelectedGuideItemChanged(GuideItemTypes selectedGuideType)
        {
            if (lastGuideItem == GuideItemTypes.BorderIntersection)
            {
                lastGuideItem = selectedGuideType;
                StartCalculateBorderIntersection();
                return;
            }
            lastGuideItem = selectedGuideType;
        }

        /// <summary>
        /// Clearing the collection unhooks the old items and leaves the marks as they are, since
        /// the pruning runs only for non-null values.
        /// </summary>
        private void StartCalculateBorderIntersection()
        {
            SetShowMessage(true);
            CalculatedCollection = null;

            if (controllerIsCalculating)
            {
                Message = "Waiting for flight plan calculations to finish";
                calculateOnControllerCalculatingEnded = true;
                return;
            }
            FinishCalculateBorderIntersection();
        }

        /// <summary>
        /// A missing flight log, an empty route or an unresolved ATC route returns silently with
        /// the message still shown; DCT gets its own prompt. Otherwise the route is shown and
        /// Calculate runs on a new BackgroundWorker.
        /// </summary>
        private void FinishCalculateBorderIntersection()
        {
            if ((_controller.FlightLog == null) || (string.IsNullOrEmpty(_controller.FlightLog.CalculatedATCRoute)))
            {
                return;
            }

            if ((_controller.FlightSpec.FlightRoute.ResolvedAtcRoute == null))
            {
                return;
            }

            if (_controller.FlightLog.CalculatedATCRoute == EFlightRoute.DCTString)
            {
                Message = "Please select route";
                s_Log.Debug("CalculatedATCRoute == 'DCT'");
                return;
            }

            SelectedRoute = _controller.FlightLog.CalculatedATCRoute;
            SetShowMessage(false);

            var w = new BackgroundWorker();
            w.DoWork += (s, e) =>
            {
                Calculate(e);
            };
            w.RunWorkerAsync();
        }

        /// <summary>
        /// Builds a contextual group that starts hidden, with two-way bindings to this view model
        /// for the toggles, the STS choice and the export button's enabled state.
        /// </summary>
        public ASRibbonContextPageGroup CreateRibbon()
        {
            var ribbonItem = new ASRibbonContextPageGroup()
            {
                Header = "Border Intersection",
                ContextColor = Colors.LightBlue,
                Visibility = Visibility.Hidden,
            };
            var pageTabitem = new ARibbonPage("Border Intersection", false);
            var ekspertGroup = new ARibbonGroup("View");

            var firIntersections = new ASRibbonCheckBoxItem("FIR Intersections",
                new Binding("ShowFirIntersections")
                {
                    Mode = BindingMode.TwoWay,
                    Source = this
                },
                new Binding()
            );
            var wayPoints = new ASRibbonCheckBoxItem("Way Points",
                new Binding("ShowWayPoints")
                {
                    Mode = BindingMode.TwoWay,
                    Source = this
                },
                new Binding()
            );
            ekspertGroup.Items.Add(firIntersections);
            ekspertGroup.Items.Add(wayPoints);
            pageTabitem.Groups.Add(ekspertGroup);

            var sharedGroup = new ARibbonGroup("Permits");
            // The combo's items are the stsList instance itself, and its selection writes through
            // STSSelectionChanged as soon as it changes.
            var tilstand = new ASRibbonComboBox
            {
                Items = stsList,
                Text = "Choose STS",
                SelectedItemBinding = new Binding("STSSelectionChanged")
                {
                    Mode = BindingMode.TwoWay,
                    Source = this,
                    UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                }
            };
            sharedGroup.Items.Add(tilstand);
            pageTabitem.Groups.Add(sharedGroup);

            var exportGroup = new ARibbonGroup("Export");
            var coverage = Application.Current.FindResource("IconGoogleMapsPDForCSV") as ImageSource;
            var exportToFile = new ARibbonBigButtonItem("Export to PDF, CSV or Google",
                ExportCommand, coverage)
            {
                IsEnabledBinding = new Binding("ExportIsEnabled")
                {
                    Mode = BindingMode.TwoWay,
                    Source = this
                }
            };
            exportGroup.Items.Add(exportToFile);
            pageTabitem.Groups.Add(exportGroup);

            ribbonItem.Pages.Add(pageTabitem);
            return ribbonItem;
        }

        /// <summary>
        /// Passed to the intersection service as its error callback, so errors there are logged and
        /// not thrown.
        /// </summary>
        private void OnCalculateBorderIntersectionException(Exception ex)
        {
            s_Log.CriticalError("Error during calculating border intersections", ex);
        }

        /// <summary>
        /// Runs on the worker thread. If the license is missing, it stops after clearing the
        /// collection. A cached route reuses its stored items; otherwise it calls the intersection
        /// manager, refreshes the combo and caches a copy. In both cases the filtering is queued on
        /// the dispatcher, and Filter sets IsCalculating to true again until it finishes.
        /// </summary>
        private void Calculate(DoWorkEventArgs args)
        {
            IsCalculating = true;
            CalculatedCollection = null;
            if (!BorderIntersectionManager.IsLicensed(_controller.User))
            {
                IsCalculating = false;
                s_Log.Debug("BorderIntersection license not present, skipping calculations.");
                return;
            }

            _calculatedBorderIntersectionItems = null;
            var calculatedATCRoute = _controller.FlightLog.CalculatedATCRoute;
            // The key is the exact route string, so the same route spelled with different spacing
            // is calculated again.
            if (_calculatedRoutes.ContainsKey(calculatedATCRoute))
            {
                _calculatedBorderIntersectionItems = _calculatedRoutes[calculatedATCRoute];

                // A local copy is captured so the queued filter uses this run's items even if a
                // later run replaces the field.
                var cachedItems = _calculatedBorderIntersectionItems;
                Application.Current.Dispatcher.BeginInvoke((Action)(() => Filter(cachedItems)));

                IsCalculating = false;
                s_Log.Debug("Calculation already found for current route, using cache");
                return;
            }
            try
            {
                User user = CreateUser(_controller.User);
                EFlightSpecification flightSpec = _controller.FlightSpec;
                EFlightLog flightLog = _controller.FlightLog;
                var parameters = CreateBorderIntersectionParameters(flightSpec.FlightRoute.ResolvedAtcRoute);

                var result = BorderIntersectionManager.CalculateBorderIntersectionsForRoute(user, flightSpec, flightLog, parameters, OnCalculateBorderIntersectionException);
                if (result != null)
                {
                    _calculatedBorderIntersectionItems = result.Items;
                    PopulatePermitCombo();

                    var resultItems = _calculatedBorderIntersectionItems;
                    Application.Current.Dispatcher.BeginInvoke((Action)(() => Filter(resultItems)));
                    // Cached as a new collection, so the cache entry is not the same instance as
                    // result.Items.
                    if (calculatedATCRoute != EFlightRoute.DCTString)
                    {
                        _calculatedRoutes.Add(calculatedATCRoute,
                            new ObservableCollection<BorderIntersectionItem>(_calculatedBorderIntersectionItems));
                    }
                }
                args.Result = CalculatedCollection;
            }
            catch (Exception exception)
            {
                s_Log.CriticalError("Unknown error while calculating border intersection", exception);
            }

            IsCalculating = false;
        }

        /// <summary>
        /// All FIR and country border intersections are always requested; the FIR toggle only hides
        /// them later in Filter.
        /// </summary>
        private BorderIntersectionParameters CreateBorderIntersectionParameters(global::SelnoTix.Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoute resolvedAtcRoute)
        {
            return new BorderIntersectionParameters
            {
                CalculateAllFIRIntersections = true,
                CalculateCountryBorderIntersections = true,
                RouteSpecification = CreateRouteSpecification(resolvedAtcRoute),
            };
        }

        /// <summary>
        /// Elevation and Conversion points are removed before indexing, so each connection comes
        /// from the next kept point: with P0, P1 (Elevation), P2, the connection of P0 is P2's
        /// ConnectionFromPrevious. Every point is sent as MidRoute.
        /// </summary>
        private FlightRouteSpecification CreateRouteSpecification(global::SelnoTix.Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoute resolvedAtcRoute)
        {
            var points = new List<FlightRoutePoint>();
            int index = 0;
            var resolvedAtcRoutePoints = resolvedAtcRoute.Route.Where(r => r.Source != Domain.ASInterfaces.EntityInterfaces.NavPointSource.Elevation && r.Source != Domain.ASInterfaces.EntityInterfaces.NavPointSource.Conversion).ToList();
            foreach (var point in resolvedAtcRoutePoints)
            {
                FlightRoutePoint routePoint = new FlightRoutePoint
                {
                    Identifier = point.Identifier,
                    PointType = FlightRoutePointType.MidRoute,
                    Latitude = point.Lat,
                    Longitude = point.Lon,
                    ConnectionToNext = GetConnectionToNext(index, resolvedAtcRoutePoints),
                    AccumulatedDistance = point.Distance_accumulated,
                };
                points.Add(routePoint);
                index++;
            }
            return new FlightRouteSpecification
            {
                Points = points.ToArray(),
            };
        }

        /// <summary>
        /// The last point, and any index out of range, gets an empty connection.
        /// </summary>
        private string GetConnectionToNext(int index, List<global::SelnoTix.Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoutePoint> routePoints)
        {
            string retVal = string.Empty;
            if (index >= 0 && index < routePoints.Count - 1)
            {
                retVal = routePoints[index + 1].ConnectionFromPrevious;
            }
            return retVal;
        }

        /// <summary>
        /// Maps the current account name and user name into the intersection service's user type.
        /// </summary>
        private User CreateUser(IUser user)
        {
            return new User
            {
                PPSName = user.CurrentAccount.Name,
                PPSUserName = user.UserName.UserName,
            };
        }

        /// <summary>
        /// Empties every item's permit text; a null sequence does nothing.
        /// </summary>
        private static void ClearPermitsIn(IEnumerable<BorderIntersectionItem> intersections)
        {
            if (intersections == null)
            {
                return;
            }
            foreach (BorderIntersectionItem item in intersections)
            {
                item.Permit = string.Empty;
            }
        }

        /// <summary>
        /// ATC Remark Item 18
        /// </summary>
        private void ApplyItem18Changes(IEnumerable<string> selectedList)
        {
            if (_controller.FlightSpec == null || _controller.FlightSpec.ATCOtherInfoItem18 == null || selectedList == null)
            {
                return;
            }

            // Clearing happens first, so GetCombinedATCRemarks is handed a spec whose Item 18 is
            // already empty.
            lock (remarkLock)
            {
                _controller.FlightSpec.ATCOtherInfoItem18.ClearAll();
                _controller.FlightSpec.ATCOtherInfoItem18 = _controller.GetCombinedATCRemarks(_controller.FlightSpec);
            }

            foreach (var item in selectedList)
            {
                _controller.FlightSpec.ATCOtherInfoItem18.AddEntry(STS.Create(item, Selnotix.Domain.Item18.Item18Sources.User));
            }

            List<string> permitsListAdded = new List<string>();
            foreach (var i in (CalculatedCollection ?? Enumerable.Empty<BorderIntersectionItem>()).Where(x => !string.IsNullOrWhiteSpace(x.Permit)))
            {
                bool contains = permitsListAdded.Contains(i.Permit);
                if (!contains)
                {
                    _controller.FlightSpec.ATCOtherInfoItem18.Remarks.AddEntry(new RMK(i.Permit, Selnotix.Domain.Item18.Item18Sources.User));
                }
                permitsListAdded.Add(i.Permit);
            }
            _controller.RaiseFlightLogChangedEvent();

        }

        // only called when change triggered by combobox selection
        private void ApplySTSChange(List<string> selectedList)
        {
            // property update disables all notationchange to other viewmodels for faster update in permits
            try
            {
                _reactToPermitChange = false;
                var list = new List<IBorderIntersectionPermit>();
                if (selectedList != null)
                {
                    foreach (var sts in selectedList)
                    {
                        list.AddRange(_permitList.Where(ePermit => ePermit.STS != null && ePermit.STS.Contains(sts)));
                    }
                }

                ApplyPermits(list, CalculatedCollection);
                ApplyItem18Changes(selectedList);
            }
            finally
            {
                _reactToPermitChange = true;
            }
        }

        /// <summary>
        /// Clears all permit texts before matching, so an empty permit list leaves every item
        /// without a permit. Only country-entry and airport items are considered, and every permit
        /// that matches is appended with a space: two permits X1 and X2 give "X1 X2".
        /// </summary>
        private void ApplyPermits(List<IBorderIntersectionPermit> from, IList<BorderIntersectionItem> to)
        {
            if (to == null || !to.Any())
            {
                return;
            }

            ClearPermitsIn(to);

            if (from == null || !from.Any())
            {
                return;
            }

            for (int index = 0, maxIndex = to.Count() - 1; index <= maxIndex; index++)
            {
                //If it is not one of these types  then it doesn't need permit
                if (to[index].BorderIntersectionItemType != BorderIntersectionItemType.CountryEntry &&
                    to[index].BorderIntersectionItemType != BorderIntersectionItemType.DepartureAirport &&
                    to[index].BorderIntersectionItemType != BorderIntersectionItemType.DestinationAirport)
                {
                    continue;
                }

                BorderIntersectionItem thisItem = to[index];

                foreach (IBorderIntersectionPermit permit in from)
                {
                    //Set permit for departure airport
                    if (index == 0)
                    {
                        if (permit.DepartureCountryCode == null || string.IsNullOrWhiteSpace(permit.DepartureCountryCode.Code)) continue;
                        if (!permit.DepartureCountryCode.Code.Equals(thisItem.CountryISO)) continue;
                    }
                    //Set permit for destination airport
                    else if (index == maxIndex)
                    {
                        if (permit.DestinationCountryCode == null || string.IsNullOrWhiteSpace(permit.DestinationCountryCode.Code)) continue;
                        if (!permit.DestinationCountryCode.Code.Equals(thisItem.CountryISO)) continue;
                    }
                    else
                    {
                        if (permit.CountryCode == null || thisItem.CountryEntryArea == null || string.IsNullOrWhiteSpace(permit.CountryCode.Code) || !permit.CountryCode.Code.Equals(thisItem.CountryEntryArea.Code)) continue;
                    }

                    thisItem.Permit = string.IsNullOrEmpty(thisItem.Permit) ? permit.Permit : thisItem.Permit + " " + permit.Permit;
                }
            }
        }

        /// <summary>
        /// Sets the busy flag, then lets a worker apply the waypoint and FIR toggles and order by
        /// DistanceFromStart. The completion handler replaces CalculatedCollection with a new
        /// collection, empty if no result came back.
        /// </summary>
        private void Filter(IEnumerable<BorderIntersectionItem> input)
        {
            if (input == null)
            {
                return;
            }
            IsCalculating = true;

            //Direct execution is so fast that binding is not updated.
            BackgroundWorker w = new BackgroundWorker();
            w.DoWork += (sender, args) =>
            {
                IEnumerable<BorderIntersectionItem> big = input;
                if (!ShowWayPoints)
                {
                    big = big.Where(r => r.BorderIntersectionItemType != BorderIntersectionItemType.WayPoint);
                }
                if (!ShowFirIntersections)
                {
                    big = big.Where(r => r.BorderIntersectionItemType != BorderIntersectionItemType.FirEntry);
                }
                args.Result = big.OrderBy(p => p.DistanceFromStart);
            };
            // Callers run on the dispatcher thread, so BackgroundWorker raises this completion
            // there and the bound collection is assigned on the UI thread.
            w.RunWorkerCompleted += (sender, args) =>
            {
                var result = args.Result as IOrderedEnumerable<BorderIntersectionItem>;
                CalculatedCollection = result != null ? new ObservableCollection<BorderIntersectionItem>(result) : new ObservableCollection<BorderIntersectionItem>();
                IsCalculating = false;
            };
            w.RunWorkerAsync();
        }

        // update stslist after each calculation to free UI Thread
        public void UpdateSTSObservableCollection(IEnumerable<String> list)
        {
            BackgroundWorker w = new BackgroundWorker();
            w.DoWork += (sender, args) =>
            {
                args.Result = list;
            };
            w.RunWorkerCompleted += (sender, args) =>
            {
                var result = args.Result as IEnumerable<String>;
                stsList = result != null ? new ObservableCollection<string>(result) : new ObservableCollection<string>();
            };
            w.RunWorkerAsync();
        }

        /// <summary>
        /// Exports the marked waypoints if there are any, or else every shown item, in the format
        /// given by the chosen file's extension; the default name comes from the flight spec. An
        /// extension other than .csv, .kml or .pdf writes nothing, and a failure is shown in a
        /// message box. The busy flag stays on during the write.
        /// </summary>
        private void ExecuteExport()
        {
            var saveDialog = new SaveFileDialog
            {
                Filter = "PDF file (*.pdf)|*.pdf|Comma seperated file - UTF8 (*.csv)|*.csv|Google maps file (*.kml)|*.kml",
                FileName = _controller.FlightSpec.CreateDefaultFilename()
            };
            if (saveDialog.ShowDialog() == true)
            {
                IsCalculating = true;
                try
                {
                    var marked = MarkedBorderIntersectionItems != null && MarkedBorderIntersectionItems.Any() ? MarkedBorderIntersectionItems : CalculatedCollection.ToList();
                    switch (Path.GetExtension(saveDialog.FileName))
                    {
                        case ".csv":
                            {
                                CsvFileWriter.WriteCsvFile(saveDialog.FileName, marked);
                                break;
                            }
                        case ".kml":
                            {
                                KmlFileWriter.WriteKMLFile(saveDialog.FileName, marked);
                                break;
                            }
                        case ".pdf":
                            {
                                PdfFileWriter.WritePdfFile(saveDialog.FileName, marked);
                                break;
                            }
                    }

                }
                catch (Exception ex)
                {
                    WpfMessageBox.Show(ex.Message);
                }
                IsCalculating = false;
            }
        }
    }
}
