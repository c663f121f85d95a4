/*
 * Hosts a flight's docked panes and opens the runway-analysis and risk-assessment web dialogs when
 * the messenger asks for them, answering each request with a Save or Cancel result. Each handler
 * first checks that the request concerns the flight data controller shown by this view. Pane
 * layouts go out as XML text to an injected layout handler and come back from it the same way.
 * Zoom levels are gathered from the child views into user settings when a save-zoom message
 * arrives. Insert must supply the layout handler before OnWindowLoaded or Dispose run, since both
 * dereference it without a null check.
 */
using SelnoTix.FlightPlanning.Layout;
using SelnoTix.FlightPlanning.Properties;
using SelnoTix.FlightPlanning.View.RunwayAnalysis;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanning.ViewModel.RunwayAnalysis;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.ASMass;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace SelnoTix.FlightPlanning.View
{
    /// <summary>
    /// Interaction logic for FlightView.xaml
    /// </summary>
    public partial class FlightView : UserControl, IDisposable
    {
        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(FlightView));

        /// <summary>
        /// Supplied through Insert; the capture and apply handlers are attached to its events in
        /// OnWindowLoaded and detached in Dispose.
        /// </summary>
        private ILayoutHandler _layoutHandler;
        /// <summary>
        /// Ensures SetInitialLayout and the initial map tab choice happen only on the first load
        /// that has a flight spec, not on later reloads.
        /// </summary>
        private bool _initialLayoutHasBeenSet;

        #region Constructors
        public FlightView()
        {
            InitializeComponent();

            LostFocus += FlightView_LostFocus;
            Loaded += FlightView_Loaded;
            DataContextChanged += FlightView_DataContextChanged;

            // The handlers registered here are class handlers, so they fire for every TextBox and
            // Slider in the application, not only those inside this view.
            initClassHandler();

            // The messenger broadcasts to every registered view, so each message handler below
            // filters by flight data controller before acting.
            Messenger.Default.Register<SelnoTix.FlightPlanningViewBaseClasses.Messages.FlightPlanningSaveViewZoomMessage>(this, SaveZoomLevels);
            Messenger.Default.Register<NotificationMessageAction<SelnoTix.FlightPlanningViewBaseClasses.Messages.OpenRunwayAnalysisWebMessage>>(this, OpenRunwayAnalysisWeb);
            Messenger.Default.Register<NotificationMessageAction<SelnoTix.FlightPlanningViewBaseClasses.Messages.OpenRiskAssessmentMessage>>(this, OpenRiskAssessment);

            // Starts the guide-items zoom from the persisted setting that SaveZoomLevels writes
            // back.
            GuideItemsZoomExtension = new ZoomExtension(ZoomGridGuideItems, Properties.Settings.Default.GuideItemsViewZoom);
        }

        /// <summary>
        /// Builds the runway-analysis request from the sender's flight, shows it modally and
        /// answers through the message callback. Any exception, including a failed cast of Sender
        /// or DataContext, is only logged at debug level and the callback is not executed.
        /// </summary>
        private void OpenRunwayAnalysisWeb(NotificationMessageAction<SelnoTix.FlightPlanningViewBaseClasses.Messages.OpenRunwayAnalysisWebMessage> messageAction)
        {
            try
            {
                // Only the view bound to the same flight data controller as the sending view model
                // handles the request; other open flight views return here.
                if (((RunwayAnalysisViewModel)messageAction.Sender).FlightDataController != ((FlightViewModel)DataContext).FlightDataController)
                    return;

                // A fresh GUID key makes the container create a separate view model instance for
                // this dialog.
                string uniqueKey = Guid.NewGuid().ToString();
                var viewModel = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<RunwayAnalysisWebViewModel>(uniqueKey);

                var flightSpec = ((RunwayAnalysisViewModel)messageAction.Sender).FlightDataController.FlightSpec;
                var flightDataController = ((RunwayAnalysisViewModel)messageAction.Sender).FlightDataController;
                // Every mass below is converted into the aircraft type's own weight unit, whose
                // abbreviation is also sent as WeightUnit.
                IMassUnit currentWeightUnit = flightSpec.Aircraft.Type.WeightUnit;

                double alt1Fuel = flightDataController.FlightLog.TripPackage.FuelPackage.Alt1Fuel.In(currentWeightUnit);
                double alt2Fuel = flightDataController.FlightLog.TripPackage.FuelPackage.Alt2Fuel.In(currentWeightUnit);
                // With the non-JAR calculation, alternate 2 fuel includes alternate 1 fuel.
                // Example: landing mass 60000, alt1 fuel 2000 and alt2 fuel 1500 give alt2
                // estimate 60000 - 3500 = 56500 instead of 58500.
                if (flightSpec.UseNONJARCalculation)
                {
                    alt2Fuel += alt1Fuel;
                }
                // Missing airports become empty strings; masses are rounded with Math.Round's
                // default to-even rule (e.g. 58499.5 becomes 58500, 58498.5 becomes 58498) and
                // sent as integer strings; the departure time is sent to the minute as twelve
                // digits.
                RunwayAnalysisWebViewModel.OpenRunWayAnalysisParameters param = new RunwayAnalysisWebViewModel.OpenRunWayAnalysisParameters()
                {
                    Gufi = flightSpec.Gufi.ToString(),
                    Account = flightSpec.User.CurrentAccount.Name,
                    Username = flightSpec.User.UserName.UserName,

                    AirCraftId = flightSpec.Aircraft.ATCInfo.Ident,
                    AirCraftRegNumber = flightSpec.Aircraft.TailNumber,
                    Std = flightSpec.DepartureTime.ToString("yyyyMMddHHmm"),
                    Dep = (flightSpec.DepartureAirport != null) ? flightSpec.DepartureAirport.Identifier : String.Empty,
                    Dest = (flightSpec.DestinationAirport != null) ? flightSpec.DestinationAirport.Identifier : String.Empty,
                    Alt1 = (flightSpec.ALT1 != null) ? flightSpec.ALT1.Identifier : String.Empty,
                    Alt2 = (flightSpec.ALT2 != null) ? flightSpec.ALT2.Identifier : String.Empty,
                    AltTakeOff = (flightSpec.DALT != null) ? flightSpec.DALT.Identifier : String.Empty,

                    WeightUnit = flightSpec.Aircraft.Type.WeightUnit.Abrevation,

                    MaximumLandingWeight = ((int)Math.Round(flightSpec.LandingMassLimit.In(currentWeightUnit))).ToString(),
                    MaximumTakeoffWeight = ((int)Math.Round(flightSpec.TakeOffMassLimit.In(currentWeightUnit))).ToString(),
                    EstimatedLandingWeight = ((int)Math.Round(flightDataController.AircraftLandingMass.In(currentWeightUnit))).ToString(),
                    EstimatedLandingWeightAlt1 = (flightSpec.ALT1 != null) ? ((int)Math.Round(flightDataController.AircraftLandingMass.In(currentWeightUnit) - alt1Fuel)).ToString() : String.Empty,
                    EstimatedLandingWeightAlt2 = (flightSpec.ALT2 != null) ? ((int)Math.Round(flightDataController.AircraftLandingMass.In(currentWeightUnit) - alt2Fuel)).ToString() : String.Empty,
                    ZeroFuelMass = ((int)Math.Round(flightDataController.AircraftZeroFuelMass.In(currentWeightUnit))).ToString(),
                    ActualTakeoffWeight = ((int)Math.Round(flightDataController.AircraftTakeOffMass.In(currentWeightUnit))).ToString()
                };

                viewModel.OpenRunwayAnalysis(param);

                RunwayAnalysisWebView RunwayAnalysisWebView = new RunwayAnalysisWebView(viewModel);
                RunwayAnalysisWebView.Closed += (sender, args) =>
                {
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Unregister<String>(uniqueKey);
                };
                bool? dialogResult = RunwayAnalysisWebView.ShowModal();
                // Only an explicit true dialog result counts as Save; false or null both reply
                // Cancel.
                if (dialogResult != null && (bool)dialogResult)
                {
                    messageAction.Execute(new SelnoTix.FlightPlanningViewBaseClasses.Messages.OpenRunwayAnalysisWebMessage()
                    {
                        Result = SelnoTix.FlightPlanningViewBaseClasses.Messages.MessageResult.Save
                    });
                }
                else
                {
                    messageAction.Execute(new SelnoTix.FlightPlanningViewBaseClasses.Messages.OpenRunwayAnalysisWebMessage()
                    {
                        Result = SelnoTix.FlightPlanningViewBaseClasses.Messages.MessageResult.Cancel
                    });
                }
            }
            catch (Exception ex)
            {
                s_Log.Debug("Error on Open OpenRunwayAnalysisWeb.", ex);
            }
        }

        /// <summary>
        /// Same flow as the runway-analysis handler, but for risk assessment. Here a failure is
        /// logged as critical and still answered with Cancel, so the sender always gets a reply
        /// once the try block is entered.
        /// </summary>
        private void OpenRiskAssessment(NotificationMessageAction<SelnoTix.FlightPlanningViewBaseClasses.Messages.OpenRiskAssessmentMessage> messageAction)
        {
            try
            {
                // The sender must be a SpecificRouteTypeModel whose Parent carries the flight data
                // controller; an invalid cast goes to the catch below.
                if (((SpecificRouteTypeModel)messageAction.Sender).Parent.FlightDataController != ((FlightViewModel)DataContext).FlightDataController)
                    return;

                var flightDataController = ((SpecificRouteTypeModel)messageAction.Sender).Parent.FlightDataController;

                if (flightDataController == null)
                    return;

                // A flight spec, a selected route and its waypoint list are required; without them
                // the handler returns without executing the callback.
                if (flightDataController.FlightSpec == null
                    || flightDataController.SelectedRoute == null
                    || flightDataController.SelectedRoute.RouteWaypoints == null)
                    return;

                string uniqueKey = Guid.NewGuid().ToString();
                var viewModel = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<RiskAssessmentWebViewModel>(uniqueKey);
                viewModel.OpenRiskAssessment(flightDataController);

                RiskAssessmentWebView RiskAssessmentWebView = new RiskAssessmentWebView() { DataContext = viewModel };

                RiskAssessmentWebView.Closed += (sender, args) =>
                {
                    GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.Unregister<String>(uniqueKey);
                };
                bool? dialogResult = RiskAssessmentWebView.ShowModal();
                if (dialogResult != null && (bool)dialogResult)
                {
                    messageAction.Execute(new SelnoTix.FlightPlanningViewBaseClasses.Messages.OpenRiskAssessmentMessage()
                    {
                        Result = SelnoTix.FlightPlanningViewBaseClasses.Messages.MessageResult.Save
                    });
                }
                else
                {
                    messageAction.Execute(new SelnoTix.FlightPlanningViewBaseClasses.Messages.OpenRiskAssessmentMessage()
                    {
                        Result = SelnoTix.FlightPlanningViewBaseClasses.Messages.MessageResult.Cancel
                    });
                }
            }
            catch (Exception ex)
            {
                s_Log.CriticalError("Error on opening Risk Assessment.", ex);
                messageAction.Execute(new SelnoTix.FlightPlanningViewBaseClasses.Messages.OpenRiskAssessmentMessage()
                {
                    Result = SelnoTix.FlightPlanningViewBaseClasses.Messages.MessageResult.Cancel
                });
            }
        }

        /// <summary>
        /// Passing true as the last argument makes the handlers run even for events already marked
        /// handled by other controls.
        /// </summary>
        private static void initClassHandler()
        {
            //EventManager registration
            EventManager.RegisterClassHandler(typeof(TextBox), TextBox.GotKeyboardFocusEvent, new RoutedEventHandler(HandleGotFocusEvent), true);
            // Mouse capture is included so that clicking into a box also selects its text, not
            // only tabbing into it.
            EventManager.RegisterClassHandler(typeof(TextBox), TextBox.GotMouseCaptureEvent, new RoutedEventHandler(HandleGotFocusEvent), true);
            EventManager.RegisterClassHandler(typeof(Slider), Slider.ValueChangedEvent, new RoutedPropertyChangedEventHandler<double>(HandleZoomSliderEver), true);
        }

        #endregion


        #region Events

        internal ZoomExtension GuideItemsZoomExtension { get; private set; }

        private void FlightView_LostFocus(Object sender, RoutedEventArgs e)
        {
        }

        private void FlightView_DataContextChanged(Object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void FlightView_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public void Dispose()
        {
            RemoveLayoutHandlers();

            try
            {
                Messenger.Default.Unregister(this);
                s_Log.Info("Unregistered messages");

                LostFocus -= FlightView_LostFocus;
                Loaded -= FlightView_Loaded;
                DataContextChanged -= FlightView_DataContextChanged;
                s_Log.Info("Events unsubscribed");

                BindingOperations.ClearAllBindings(this);
                s_Log.Info("Bindings cleared");

                RouteView.Dispose();
            }
            catch (Exception ex)
            {
                s_Log.Debug("Error when disposing flight view", ex);
            }
        }

        #endregion

        /// <summary>
        /// Selects all text whenever a TextBox gets keyboard focus or mouse capture, so typing
        /// replaces the current value.
        /// </summary>
        private static void HandleGotFocusEvent(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox)
            {
                (sender as TextBox).SelectAll();
            }
        }

        /// <summary>
        /// Applies a pane-header slider value as zoom on the view in the selected tab. Example:
        /// slider value 150 sets ZoomLevel 1.5.
        /// </summary>
        private static void HandleZoomSliderEver(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (sender is Slider && ((Slider)sender).TemplatedParent is Telerik.Windows.Controls.Docking.PaneHeader)
            {
                var header = (Telerik.Windows.Controls.Docking.PaneHeader)((Slider)sender).TemplatedParent;
                if (header.SelectedPane != null)
                {
                    //Check if this header belongs to which pane
                    string paneName = ((FrameworkElement)header.SelectedPane).Name;
                    // Only these two named panes are zoomed this way; their content is assumed to
                    // be a TabControl, and other content makes the cast throw.
                    if (paneName == "FlightInputPanel" || paneName == "SummaryPanel")
                    {
                        var tabItem = ((TabControl)((ContentControl)header.SelectedPane).Content).SelectedItem as TabItem;
                        if (tabItem != null && tabItem.Content is FlightViewBase)
                        {
                            (tabItem.Content as FlightViewBase).ZoomExtension.ZoomLevel = e.NewValue / 100;
                        }
                    }
                }
                // Marked handled for any slider templated in a pane header, whether or not a zoom
                // was applied.
                e.Handled = true;
            }
        }

        #region Layout

        internal void Insert(ILayoutHandler layoutHandler)
        {
            _layoutHandler = layoutHandler;
        }

        /// <summary>
        /// Attached in OnWindowLoaded after a remove, so repeated loads never leave duplicate
        /// subscriptions.
        /// </summary>
        private void AddLayoutHandlers()
        {
            _layoutHandler.LayoutReadyToCapture += CaptureLayout;
            _layoutHandler.LayoutReadyToApply += ApplyLayout;
        }

        private void RemoveLayoutHandlers()
        {
            _layoutHandler.LayoutReadyToCapture -= CaptureLayout;
            _layoutHandler.LayoutReadyToApply -= ApplyLayout;
        }

        /// <summary>
        /// Serialises the docking layout to XML text and hands it to the layout handler under the
        /// given name.
        /// </summary>
        private void CaptureLayout(string name)
        {
            using (var m = new MemoryStream())
            {
                this.LayoutControl.SaveLayout(m);

                // UTF8.GetString keeps a leading byte-order mark as U+FEFF, so it is stripped to
                // make the string start with the XML itself.
                string layoutXml = System.Text.Encoding.UTF8.GetString(m.ToArray()).TrimStart(new[] { '\uFEFF' });

                _layoutHandler.SaveCapturedLayout(layoutXml, name);
            }
        }

        /// <summary>
        /// Reverses CaptureLayout: UTF8.GetBytes writes no byte-order mark, and the stream is
        /// handed to the docking control's LoadLayout.
        /// </summary>
        private void ApplyLayout(string layoutXml)
        {
            using (var m = new MemoryStream(Encoding.UTF8.GetBytes(layoutXml)))
            {
                this.LayoutControl.LoadLayout(m);
            }
        }
        #endregion

        /// <summary>
        /// Persists the zoom of every child view and the guide-items list in one settings save;
        /// messages from any sender other than a FlightViewModel are ignored.
        /// </summary>
        private void SaveZoomLevels(SelnoTix.FlightPlanningViewBaseClasses.Messages.FlightPlanningSaveViewZoomMessage message)
        {
            if (message.Sender is FlightViewModel == false)
                return;

            Properties.Settings.Default.SummaryViewZoom = SummaryView.ZoomExtension.ZoomLevel;
            Properties.Settings.Default.BasicViewDataZoom = this.BasicDataView.ZoomExtension.ZoomLevel;
            Properties.Settings.Default.RouteViewZoom = this.RouteView.ZoomExtension.ZoomLevel;
            Properties.Settings.Default.CrewViewZoom = this.CrewView.ZoomExtension.ZoomLevel;
            Properties.Settings.Default.FuelViewZoom = this.FuelView.ZoomExtension.ZoomLevel;
            Properties.Settings.Default.MassAndBalanceViewZoom = this.MassAndBalanceView.ZoomExtension.ZoomLevel;
            Properties.Settings.Default.BorderIntersectionViewZoom = this.BorderIntersectionView.ZoomExtension.ZoomLevel;
            Properties.Settings.Default.DispatchViewZoom = this.DispatchView.ZoomExtension.ZoomLevel;
            Properties.Settings.Default.GuideItemsViewZoom = GuideItemsZoomExtension.ZoomLevel;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// When SelectedItem and the item at SelectedIndex are different objects, SelectedItem is
        /// reset to the indexed item so both point at the same entry; the count check keeps the
        /// index inside the list.
        /// </summary>
        private void GuideItemsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GuideItemsList.SelectedItem != null)
            {
                if (GuideItemsList.Items.Count > 0 && GuideItemsList.Items.Count > GuideItemsList.SelectedIndex)
                {
                    if ((GuideItem)GuideItemsList.SelectedItem != (GuideItem)GuideItemsList.Items[GuideItemsList.SelectedIndex])
                    {
                        GuideItemsList.SelectedItem = GuideItemsList.Items[GuideItemsList.SelectedIndex];
                    }
                }
            }
        }

        /// <summary>
        /// Queues the delegate on this control's UI dispatcher and returns at once; Invoke below
        /// waits for it and returns its result.
        /// </summary>
        public System.Windows.Threading.DispatcherOperation BeginInvoke(Delegate del, object[] args = null)
        {
            return Dispatcher.BeginInvoke(del, args);
        }

        public object Invoke(Delegate del, object[] args = null)
        {
            return Dispatcher.Invoke(del, args);
        }

        /// <summary>
        /// An unpinned pane shown from an auto-hide area gets a one-shot MouseUp hook that pins it.
        /// Afterwards, the toggle button in the active pane's tool window is shown only when the
        /// source pane has a context menu template.
        /// </summary>
        private void LayoutControl_PaneStateChange(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            Telerik.Windows.Controls.RadPane object_RadPane = (Telerik.Windows.Controls.RadPane)e.OriginalSource;

            if (object_RadPane != null)
            {
                if (!object_RadPane.IsPinned)
                {
                    var auto_hide_area = object_RadPane.Parent as Telerik.Windows.Controls.Docking.AutoHideArea;
                    if (auto_hide_area != null)
                    {
                        if (auto_hide_area.HasItems)
                        {
                            Telerik.Windows.Controls.RadPane selected_pane = auto_hide_area.SelectedPane;
                            if (selected_pane != null)
                            {
                                // The handler detaches itself after firing, so a single click pins
                                // the pane once.
                                selected_pane.MouseUp += SelectedPane_MouseUp;
                            }
                        }
                    }
                }
            }

            // A null result means the active pane is not floating in a tool window, and the button
            // visibility is left unchanged.
            Telerik.Windows.Controls.Docking.ToolWindow object_ToolWindow = Telerik.Windows.Controls.Docking.DockingLogicalTreeHelper.GetParentToolWindow(LayoutControl.ActivePane);
            if (object_ToolWindow != null)
            {
                object_ToolWindow.FindChildByType<Telerik.Windows.Controls.RadToggleButton>().Visibility = ((Telerik.Windows.Controls.RadPane)e.OriginalSource).ContextMenuTemplate != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private static void SelectedPane_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Telerik.Windows.Controls.RadPane object_RadPane = sender as Telerik.Windows.Controls.RadPane;
            if (object_RadPane != null)
            {
                object_RadPane.IsPinned = true;
                object_RadPane.MouseUp -= SelectedPane_MouseUp;
            }
        }

        /// <summary>
        /// Runs only once the bound flight has a flight spec; the layout handlers are wired here
        /// rather than in the constructor.
        /// </summary>
        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            var flightDataController = ((FlightViewModel)DataContext).FlightDataController;

            if (flightDataController?.FlightSpec == null)
                return;

            // Removing before adding keeps exactly one subscription per event when this load
            // handler fires more than once; removing an unattached handler does nothing.
            RemoveLayoutHandlers();
            AddLayoutHandlers();
            if (!_initialLayoutHasBeenSet)
            {
                _layoutHandler.SetInitialLayout(ActualHeight, ActualWidth);
                _initialLayoutHasBeenSet = true;

                // Like SetInitialLayout, this tab choice is applied on the first qualifying load
                // only and not on later reloads.
                MapPanelTabControl.SelectedIndex = 11;
            }
            // Records the view-loaded step of this flight's telemetry time sequence and then ends
            // the sequence, so later loads track into a sequence that has already been stopped.
            TelemetryController.Telemetry.TrackTimeSequence(flightDataController.FlightSpec.TelemetryIdentifier, "FlightViewLoaded", flightDataController.User, DateTime.Now);
            TelemetryController.Telemetry.StopTimeSequence(flightDataController.FlightSpec.TelemetryIdentifier);
        }
    }
}
