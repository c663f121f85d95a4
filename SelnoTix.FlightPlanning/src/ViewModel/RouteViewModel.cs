/*
 * This partial class tears down the route view, builds the "Routing" ribbon and passes route
 * events between five route models and the shared flight data controller. The five models are
 * destination, alternate 1, alternate 2, departure alternate and PDP. Route controllers report
 * their work through OnUpdatingRoutes, OnRoutesUpdated and OnRouteUpdateCompleted. The first and
 * last of these share one "loading routes" progress item, guarded by m_ProgressLock and the
 * m_HasStartedRouteProgressItem flag. OnSelectRoute copies the user's choice onto the matching
 * selected-route property of the flight data controller. The ribbon buttons bind through
 * ActiveViewModel, which is picked from the view-active flags, and OnClose leaves the models and
 * controllers null for every member that uses them.
 */
using SelnoTix.Controller.DataController;
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using Infrastructure.Utility;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities;
using SelnoTix.UIUtilities.ASMessageBox;
using SelnoTix.UIUtilities.ASMultiProgressBar;
using SelnoTix.UIUtilities.Preview_Control;
using SelnoTix.Utility.ASPerformanceReport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Telerik.Windows.Controls.Map;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASRoute.Entity;
using System.Windows.Controls;
using SelnoTix.Domain.ASRoute.Route_entities;
using CErrorController;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class RouteViewModel : ASViewModelBase, IGuideEnabledViewModel, IDisposable, IPreviewEnabledViewModel
    {
        #region RouteView Details

        /// <summary>
        /// Closes the base first, then releases the preview element and detaches from the flight
        /// data controller's events. It then disposes the route controllers, closes and drops the
        /// five models, clears the map collections, hides the ribbon group and disposes the map
        /// view.
        /// </summary>
        public override void OnClose()
        {
            base.OnClose();
            // The preview element is disposed only when it implements IDisposable, and the
            // null-conditional keeps a missing preview item from throwing.
            if (m_PreviewItem?.UIElement != null && m_PreviewItem.UIElement is IDisposable)
            {
                ((IDisposable)m_PreviewItem.UIElement).Dispose();
            }

            m_PreviewItem = null;
            // Removing these named handlers stops the flight data controller, which outlives this
            // view, from calling back into the closed view model and from keeping it reachable.
            m_FlightDataController.FlightSpecificationChanged -= OnFlightSpecChanged;
            m_FlightDataController.CalculationStarted -= m_FlightDataController_CalculationStarted;
            m_FlightDataController.CalculationEnded -= m_FlightDataController_CalculationEnded;
            m_FlightDataController.FlightLogChanged -= m_flightDataController_FlightLogChanged;
            m_FlightDataController.ShowRouteOnMapChanged -= m_flightDataController_ShowRouteOnMapChanged;
            m_FlightDataController.TemporaryMapItemsCollectionChanged -= m_FlightDataController_TemporaryMapItemsCollectionChanged;

            // Each route controller is null-checked on its own before its handlers are detached
            // and it is disposed.
            if (m_DestinationRouteController != null)
            {
                m_DestinationRouteController.UpdatingRoutes -= (r) => OnUpdatingRoutes(DestinationModel, r);
                m_DestinationRouteController.RouteUpdateCompleted -= (o, e) => OnRouteUpdateCompleted(DestinationModel);
                m_DestinationRouteController.VerticalProfileOptimizationEnded -= m_DestinationRouteController_VerticalProfileOptimizationEnded;
                m_DestinationRouteController.VerticalProfileOptimizationFailed -= m_DestinationRouteController_VerticalProfileOptimizationFailed;
                m_DestinationRouteController.VerticalProfileOptimizationStarted -= m_DestinationRouteController_VerticalProfileOptimizationStarted;
                // The controller is disposed only after its handlers have been detached.
                m_DestinationRouteController.Dispose();
            }

            if (m_Alternate1RouteDataController != null)
            {
                m_Alternate1RouteDataController.RoutesAvailable -= (routes) => OnRoutesUpdated(Alternate1Model, routes);
                m_Alternate1RouteDataController.UpdatingRoutes -= (r) => OnUpdatingRoutes(Alternate1Model, r);
                m_Alternate1RouteDataController.RouteUpdateCompleted -= (o, e) => OnRouteUpdateCompleted(Alternate1Model);
                m_Alternate1RouteDataController.Dispose();
            }

            if (m_Alternate2RouteDataController != null)
            {
                m_Alternate2RouteDataController.RoutesAvailable -= (routes) => OnRoutesUpdated(Alternate2Model, routes);
                m_Alternate2RouteDataController.UpdatingRoutes -= (r) => OnUpdatingRoutes(Alternate2Model, r);
                m_Alternate2RouteDataController.RouteUpdateCompleted -= (o, e) => OnRouteUpdateCompleted(Alternate2Model);
                m_Alternate2RouteDataController.Dispose();
            }

            if (m_DeparturealternateRouteDataController != null)
            {
                m_DeparturealternateRouteDataController.RoutesAvailable -= (routes) => OnRoutesUpdated(DepartureAlternateModel, routes);
                m_DeparturealternateRouteDataController.UpdatingRoutes -= (r) => OnUpdatingRoutes(DepartureAlternateModel, r);
                m_DeparturealternateRouteDataController.RouteUpdateCompleted -= (o, e) => OnRouteUpdateCompleted(DepartureAlternateModel);
                m_DeparturealternateRouteDataController.Dispose();
            }

            if (m_PDPRouteDataController != null)
            {
                m_PDPRouteDataController.RoutesAvailable -= (routes) => OnRoutesUpdated(PDPModel, routes);
                m_PDPRouteDataController.UpdatingRoutes -= (r) => OnUpdatingRoutes(PDPModel, r);
                m_PDPRouteDataController.RouteUpdateCompleted -= (o, e) => OnRouteUpdateCompleted(PDPModel);
                m_PDPRouteDataController.Dispose();
            }

            // The fields are cleared after disposal, so the disposed controllers cannot be reached
            // through them afterwards.
            m_DeparturealternateRouteDataController = null;
            m_DestinationRouteController = null;
            m_Alternate1RouteDataController = null;
            m_Alternate2RouteDataController = null;
            m_PDPRouteDataController = null;

            // The models are dereferenced here without null checks, so all five must exist when
            // OnClose runs. Each is closed before its reference is dropped.
            DestinationModel.OnClose();
            Alternate1Model.OnClose();
            Alternate2Model.OnClose();
            DepartureAlternateModel.OnClose();
            PDPModel.OnClose();

            DestinationModel = null;
            Alternate1Model = null;
            Alternate2Model = null;
            DepartureAlternateModel = null;
            PDPModel = null;

            // Dropping the map item collections releases the airport, route-line, waypoint and
            // ellipse items held for the map.
            m_AirportPoints = null;
            m_RouteLines = null;
            m_Waypoints = null;
            m_MapEllipses = null;

            // The ribbon group is only hidden, not removed, so whatever holds it still sees it.
            if (m_RouteRibbonGroup != null)
            {
                m_RouteRibbonGroup.Visibility = Visibility.Hidden;
            }

            // The map view is disposed and nulled, and the null check lets this step pass when no
            // map view was created.
            if (m_MapView != null)
            {
                m_MapView.Dispose();
                m_MapView = null;
            }
        }

        /// <summary>
        /// Opens the application busy box through the MVVM Light messenger. The Ended and Failed
        /// handlers below close it by sending ShouldShow = false.
        /// </summary>
        private void m_DestinationRouteController_VerticalProfileOptimizationStarted(object sender, EventArgs e)
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new FlightPlanningSystem.Messages.BusyBoxMessage
            {
                ShouldShow = true,
                Message = "Optimizing vertical profile. \nThis may take a while. Please wait.",
                Title = "Vertical  optimizer"
            });
        }

        /// <summary>
        /// The busy box is closed before the modal message box opens, so the two are not on screen
        /// together.
        /// </summary>
        private void m_DestinationRouteController_VerticalProfileOptimizationFailed(object sender, EventArgs e)
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new FlightPlanningSystem.Messages.BusyBoxMessage { ShouldShow = false });
            WpfMessageBox.Show("Vertical profile optimization failed", "Vertical optimier", System.Windows.MessageBoxButton.OK, SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Exclamation);
        }

        private void m_DestinationRouteController_VerticalProfileOptimizationEnded(object sender, EventArgs e)
        {
            GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new FlightPlanningSystem.Messages.BusyBoxMessage { ShouldShow = false });

            // The flag is set through the UI dispatcher, queued asynchronously instead of being
            // set on the thread that raised the event.
            GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                m_FlightDataController.VerticalProfileOptimizationEnabled = true;
            }));
        }

        /// <summary>
        /// Builds the contextual "Routing" tab with a single "Route" page. The page holds the Route
        /// group (fast routing, fetch, compare, create, save) and the "Auto route" group, then the
        /// caller's flight plan and charts groups when they are given.
        /// </summary>
        public ASRibbonContextPageGroup CreateRibbon(ARibbonGroup flightPlanGroup = null, ARibbonGroup chartsGroup = null)
        {
            // The tab starts Collapsed; this method never makes it visible.
            var group = new ASRibbonContextPageGroup
            {
                Header = "Routing",
                ContextColor = System.Windows.Media.Colors.LightBlue,
                Visibility = Visibility.Collapsed
            };

            var routePage = new ARibbonPage("Route");
            var routePageGroup = new ARibbonGroup("Route");

            // FindResource throws when the key is absent, and the as-cast yields null when the
            // resource is not an ImageSource.
            var fastRoutingIcon = Application.Current.FindResource("IconLauchFastRouting") as System.Windows.Media.ImageSource;
            // With Source = this, the path "ActiveViewModel.<command>" follows whichever route
            // model is active. The binding resolves again whenever PropertyChanged is raised for
            // ActiveViewModel, and it has no command while ActiveViewModel is null.
            var launchFastRouteButton = new ARibbonBigButtonItem
            {
                Text = "Launch\nFast Routing",
                LargeImage = fastRoutingIcon,
                CommandBinding = new System.Windows.Data.Binding(nameof(ActiveViewModel) + "." + nameof(SpecificRouteTypeModel.ActivateFastRoutingRouteCommand)) { Source = this }
            };
            // This tooltip only shows the shortcut text; the key handling for it is not done here.
            launchFastRouteButton.ToolTip = "CTRL + SHIFT + W";

            var routeUpdateIconSource = Application.Current.FindResource("IconRefreshFastRouting") as System.Windows.Media.ImageSource;
            var fetchRoutesButton = new ARibbonBigButtonItem
            {
                Text = "Fetch\nRoutes",
                LargeImage = routeUpdateIconSource,
                CommandBinding = new System.Windows.Data.Binding(nameof(ActiveViewModel) + "." + nameof(SpecificRouteTypeModel.FetchRoutesCommand)) { Source = this }
            };
            // The tooltip is the shortcut on one line, followed by the description on the next.
            fetchRoutesButton.ToolTip = $"{Strings.FetchRoutesCommand_Shortcut}{Environment.NewLine}{Strings.FetchRoutesCommand_Tooltip}";

            var routeCompareIconSource = Application.Current.FindResource("IconRefreshRouteCompare") as System.Windows.Media.ImageSource;
            var routeCompareButton = new ARibbonBigButtonItem
            {
                Text = Strings.RouteCompareCommand_Title,
                LargeImage = routeCompareIconSource,
                CommandBinding = new System.Windows.Data.Binding(nameof(ActiveViewModel) + "." + nameof(SpecificRouteTypeModel.StartRouteCompareCommand)) { Source = this }
            };
            routeCompareButton.ToolTip = $"{Strings.RouteCompareCommand_Tooltip}";

            var createRouteIconSource = Application.Current.FindResource("IconNewRoute") as System.Windows.Media.ImageSource;
            // The command parameter is the active model itself, so the command gets the model it
            // belongs to.
            var createNewRouteButton = new ARibbonBigButtonItem
            {
                Text = "Create\nNew Route",
                LargeImage = createRouteIconSource,
                CommandBinding = new System.Windows.Data.Binding(nameof(ActiveViewModel) + "." + nameof(SpecificRouteTypeModel.CreateNewRouteCommand)) { Source = this },
                CommandParameterBinding = new System.Windows.Data.Binding("ActiveViewModel") { Source = this }
            };
            createNewRouteButton.ToolTip = "CTRL + N";

            var saveRouteIconSource = Application.Current.FindResource("IconSaveRoute") as System.Windows.Media.ImageSource;
            // Save receives the active model's FlightSelectedRoute as its parameter, read at the
            // moment the binding is evaluated.
            var saveRouteButton = new ARibbonBigButtonItem
            {
                Text = "Save\nRoute",
                LargeImage = saveRouteIconSource,
                CommandBinding = new System.Windows.Data.Binding(nameof(ActiveViewModel) + "." + nameof(SpecificRouteTypeModel.SaveRouteCommand)) { Source = this },
                CommandParameterBinding = new System.Windows.Data.Binding(nameof(ActiveViewModel) + "." + nameof(SpecificRouteTypeModel.FlightSelectedRoute)) { Source = this }
            };
            saveRouteButton.ToolTip = "CTRL + S";

            // Buttons appear in the order they are added: fast routing, fetch, compare, create,
            // save.
            routePageGroup.Items.Add(launchFastRouteButton);
            routePageGroup.Items.Add(fetchRoutesButton);
            routePageGroup.Items.Add(routeCompareButton);
            routePageGroup.Items.Add(createNewRouteButton);
            routePageGroup.Items.Add(saveRouteButton);

            var specialPageGroup = new ARibbonGroup("Auto route");

            var generateAutorouteIconSource = Application.Current.FindResource("IconCustomAutoRoute") as System.Windows.Media.ImageSource;
            var generateAutorouteButton = new ARibbonBigButtonItem
            {
                Text = "Custom\nAuto Route",
                LargeImage = generateAutorouteIconSource,
                CommandBinding = new System.Windows.Data.Binding(nameof(ActiveViewModel) + "." + nameof(SpecificRouteTypeModel.GenerateAutoRouteCommand)) { Source = this },
                CommandParameterBinding = new System.Windows.Data.Binding("ActiveViewModel") { Source = this }
            };

            generateAutorouteButton.ToolTip = "CTRL + G";

            // The risk assessment button is added only for a licensed user, and it comes before
            // the auto-route button. The licence is checked once, while the ribbon is being built.
            if (EnableRiskAssessment())
            {
                var riskAssesmentIcon = Application.Current.FindResource("IconRiskAssesment") as System.Windows.Media.ImageSource;
                var riskAssessmentButton = new ARibbonBigButtonItem
                {
                    Text = "Risk\nAssessment",
                    LargeImage = riskAssesmentIcon,
                    CommandBinding = new System.Windows.Data.Binding(nameof(ActiveViewModel) + "." + nameof(SpecificRouteTypeModel.LaunchRiskAssessment)) { Source = this },
                };
                specialPageGroup.Items.Add(riskAssessmentButton);
            }

            specialPageGroup.Items.Add(generateAutorouteButton);

            routePage.Groups.Add(routePageGroup);
            routePage.Groups.Add(specialPageGroup);

            // The caller's optional groups go after the two built-in groups, with flight plan
            // before charts.
            if (flightPlanGroup != null)
            {
                routePage.Groups.Add(flightPlanGroup);
            }

            if (chartsGroup != null)
            {
                routePage.Groups.Add(chartsGroup);
            }

            group.Pages.Add(routePage);
            return group;
        }

        /// <summary>
        /// Returns true only when the controller and its user exist, the licence manager gives a
        /// licence with LicensedModules, and RiskAssessment equals true. Every other case returns
        /// false, including a missing licence.
        /// </summary>
        private bool EnableRiskAssessment()
        {
            if (m_FlightDataController == null || m_FlightDataController.User == null)
            {
                return false;
            }

            var userLicense = ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(m_FlightDataController.User);
            if (userLicense != null && userLicense.LicensedModules != null && userLicense.LicensedModules.RiskAssessment == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Marks the model as done, refreshes its fetch command and ends the progress entries for
        /// its manual and auto routes. It ends the shared "loading routes" item once no tracked
        /// controller is still generating. It holds m_ProgressLock together with OnUpdatingRoutes,
        /// so the started flag and the progress item are never changed by both at once.
        /// </summary>
        public void OnRouteUpdateCompleted(SpecificRouteTypeModel model)
        {
            lock (m_ProgressLock)
            {
                // A null model returns at once, while the lock is held; it ends no progress
                // entries.
                if (model == null) return;
                model.IsRouteDownloadInProgress = false;
                // CanExecute for Fetch depends on IsRouteDownloadInProgress, which was just
                // cleared. The refresh is queued to the UI dispatcher so that WPF queries it again
                // there.
                GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    model.FetchRoutesCommand?.RaiseCanExecuteChanged();
                }));

                // Each manual route load entry is keyed by MANUAL_ROUTE_LOAD_TEMPLATE formatted
                // with the item's description, plus the flight Gufi. The same key must be used to
                // end it.
                var invocationItems = model.RouteDataController.GetManualRouteInvocationItems();
                foreach (var invocationItem in invocationItems)
                {
                    ASLoadHelper.LoadEnded(string.Format(SpecificRouteTypeModel.MANUAL_ROUTE_LOAD_TEMPLATE, invocationItem.Description), m_FlightDataController.FlightSpec.Gufi);
                }
                ASLoadHelper.LoadEnded("AUTO_ROUTE_LOAD", m_FlightDataController.FlightSpec.Gufi);

                // Suppose the destination finishes while Alternate1 is still generating: the item
                // stays open. When Alternate1 completes and the destination, both alternate
                // controllers and the departure alternate controller are all idle, the item ends.
                // The flag is then reset, so the next OnUpdatingRoutes starts a new item.
                if (m_HasStartedRouteProgressItem
                    && !m_DestinationRouteController.IsRouteGenerationInProgress()
                    && !m_Alternate1RouteDataController.IsRouteGenerationInProgress()
                    && !m_Alternate2RouteDataController.IsRouteGenerationInProgress()
                    && !m_DeparturealternateRouteDataController.IsRouteGenerationInProgress())
                {
                    ASLoadHelper.LoadEnded(LOADING_ROUTES_STRING_IDENTIFIER, m_FlightDataController.FlightSpec.Gufi);
                    m_HasStartedRouteProgressItem = false;
                }
            }
        }

        /// <summary>
        /// Passes a selection from one route model to the matching selected-route property of the
        /// flight data controller. Nothing is copied when the sender has IgnoreRouteSelection set,
        /// or when the route is already the selected one. UpdateAdditionalSidStarDistances runs on
        /// every call, including those cases.
        /// </summary>
        public void OnSelectRoute(EFlightRoute route, SpecificRouteTypeModel sender)
        {
            if (!sender.IgnoreRouteSelection)
            {
                // The sender is matched by reference against the five model properties, and a
                // sender that matches none of them changes nothing.
                if (sender == DestinationModel)
                {
                    if (route != m_FlightDataController.SelectedRoute)
                    {
                        sender.UpdateFlightRulesForRoute(route);
                        // Applies only to a PDP planning flight that has a PDP en-route alternate,
                        // when the destination route changes from one non-null route to another.
                        // In that case the PDP result is invalidated, a warning is set, PDP routes
                        // are cleared including custom ones, and PDPPointName is refreshed. A
                        // first selection or a cleared route skips this step.
                        if (m_FlightDataController.FlightSpec.IsPDPPlanningFlight 
                            && m_FlightDataController.FlightSpec.PDPEnrouteAlternateAirport != null
                            && route != null 
                            && m_FlightDataController.SelectedRoute != null)
                        {
                            // Invalidate previous PDP calculation
                            m_FlightDataController.FlightSpec.NeedPDPPlanningReset = true;
                            m_FlightDataController.SetPDPWarning("Destination Route changed");
                            PDPModel.ClearRoutes(clearCustoms: true);
                            RaisePropertyChanged(() => PDPPointName);
                        }
                        // The new route is stored only after the PDP invalidation, so the
                        // invalidation runs while the old selection is still in place.
                        m_FlightDataController.SelectedRoute = route;
                        if (route != null && !string.IsNullOrEmpty(value: route.ATCRoute))
                        {
                            PerformanceReportLogger.Start(this.m_FlightDataController.FlightSpec.Gufi, PerformanceActionType.Action, $"Select route - '{route.ATCRoute}'");
                        }

                        // Only company-source routes copy their UseSpecifiedATCRoutingForFiling
                        // flag to the flight spec, with a warning when it is on. Routes from other
                        // sources leave the spec's flag unchanged.
                        if (route != null && route.RouteSource != null && route.RouteSource.Equals(ERouteSource.CompanyRouteSource))
                        {
                            m_FlightDataController.FlightSpec.UseSpecifiedATCRoutingForFiling = route.UseSpecifiedATCRoutingForFiling;
                            if (route.UseSpecifiedATCRoutingForFiling)
                            {
                                CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Warning, $"Company routing selected has been fetched with <Use specified ATC ROUTING for Filing> option ticked ON", m_FlightDataController?.FlightSpec?.UniqueId);
                            }
                        }

                        // A new destination route clears HasInitialFlightLevelBeenSet.
                        m_FlightDataController.HasInitialFlightLevelBeenSet = false;
                    }
                }
                else if (sender == Alternate1Model)
                {
                    if (route != m_FlightDataController.SelectedRouteToAlternate1)
                    {
                        sender.UpdateFlightRulesForRoute(route);
                        m_FlightDataController.SelectedRouteToAlternate1 = route;
                        if (route != null && !string.IsNullOrEmpty(route.ATCRoute))
                        {
                            PerformanceReportLogger.Start(this.m_FlightDataController.FlightSpec.Gufi, PerformanceActionType.Action, $"Select ALT1 route - '{route.ATCRoute}'");
                        }
                    }
                }
                else if (sender == Alternate2Model)
                {
                    if (route != m_FlightDataController.SelectedRouteToAlternate2)
                    {
                        sender.UpdateFlightRulesForRoute(route);
                        m_FlightDataController.SelectedRouteToAlternate2 = route;
                        if (route != null && !string.IsNullOrEmpty(route.ATCRoute))
                        {
                            PerformanceReportLogger.Start(this.m_FlightDataController.FlightSpec.Gufi, PerformanceActionType.Action, $"Select ALT2 route - '{route.ATCRoute}'");
                        }
                    }
                }
                else if (sender == DepartureAlternateModel)
                {
                    if (route != m_FlightDataController.SelectedRouteToDAlternate)
                    {
                        sender.UpdateFlightRulesForRoute(route);
                        m_FlightDataController.SelectedRouteToDAlternate = route;
                        if (route != null && !string.IsNullOrEmpty(route.ATCRoute))
                        {
                            PerformanceReportLogger.Start(this.m_FlightDataController.FlightSpec.Gufi, PerformanceActionType.Action, $"Select DALT route - '{route.ATCRoute}'");
                        }
                    }
                }
                else if (sender == PDPModel)
                {
                    if (route != m_FlightDataController.SelectedRouteToPDPEnrouteAlternate)
                    {
                        sender.UpdateFlightRulesForRoute(route);
                        // The property takes an EPDPRoute, so the as-cast stores null when the
                        // route is some other EFlightRoute type.
                        m_FlightDataController.SelectedRouteToPDPEnrouteAlternate= route as EPDPRoute;
                    }
                    
                }
            }
            // This runs whatever branch was taken above, including when the selection was ignored.
            m_FlightDataController.UpdateAdditionalSidStarDistances();
        }

        /// <summary>
        /// Called when a controller begins updating routes. The first call since the last
        /// completion starts the indeterminate "loading routes" item, and the flag stops later
        /// calls from starting another one.
        /// </summary>
        public void OnUpdatingRoutes(SpecificRouteTypeModel model, RouteTypeFlags routeTypeFlags)
        {
            lock (m_ProgressLock)
            {
                if (!m_HasStartedRouteProgressItem)
                {
                    m_HasStartedRouteProgressItem = true;
                    ASLoadHelper.StartManualIndeterminateLoad(LOADING_ROUTES_STRING_IDENTIFIER, LOADING_ROUTES_STRING, m_FlightDataController.FlightSpec.Gufi);
                }


                // A null model still starts the progress item but marks nothing and removes
                // nothing.
                if (model != null)
                {
                    model.IsRouteDownloadInProgress = true;
                    // Only routes matching routeTypeFlags are removed, and the replacements come
                    // later through OnRoutesUpdated.
                    model.RemoveRoutes(routeTypeFlags);
                }
            }
        }

        /// <summary>
        /// The routes are added on the UI dispatcher, so the model's collections change on the UI
        /// thread. Change notifications are raised only when the updated model is the active one
        /// and has at least one route.
        /// </summary>
        public void OnRoutesUpdated(SpecificRouteTypeModel model, IEnumerable<EFlightRoute> routes)
        {
            GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.BeginInvoke(new System.Action(() =>
            {
                model.AddRoutes(routes);
                if (this.ActiveViewModel == model && this.ActiveViewModel.AvailableRoutes.Any())
                {
                    // Only raise this if we are downloading the routes for the active model
                    RaisePropertyChanged(() => ActiveViewModel);
                    RaisePropertyChanged(() => DestinationModel);
                    RaisePropertyChanged(() => Alternate1Model);
                    RaisePropertyChanged(() => Alternate2Model);
                    RaisePropertyChanged(() => TOAlternateViewActive);
                }
            }));
        }

        /// <summary>
        /// Shows a wait cursor until validation returns; the using block restores it, also on the
        /// early return for a null route. The check itself is done by the sender's route data
        /// controller.
        /// </summary>
        public void ValidateRoute(EFlightRoute route, SpecificRouteTypeModel sender)
        {
            using (new WindowWaitCursor())
            {
                if (route == null) return;

                sender.RouteDataController.ValidateRoute(route);
            }
        }

        /// <summary>
        /// These flags show each alternate's routes only when the flight data controller has the
        /// matching alternate set.
        /// </summary>
        public bool ShowAlternate1Routes => m_FlightDataController.ALT1 != null;

        public bool ShowAlternate2Routes => m_FlightDataController.ALT2 != null;

        public bool ShowDepartureAlternateRoutes => m_FlightDataController.DALT != null;

        /// <summary>
        /// The view flags are checked in a fixed order: destination, alternate 1, alternate 2,
        /// departure alternate, PDP. The first true flag wins, so if DestinationViewActive and
        /// AlternateViewActive are both true, DestinationModel is returned. When all flags are
        /// false the result is null and the ribbon bindings have no command.
        /// </summary>
        public SpecificRouteTypeModel ActiveViewModel
        {
            get
            {
                if (DestinationViewActive)
                    return DestinationModel;
                if (AlternateViewActive)
                    return Alternate1Model;
                if (Alternate2ViewActive)
                    return Alternate2Model;
                if (TOAlternateViewActive)
                    return DepartureAlternateModel;
                if (PDPAlternateViewActive)
                    return PDPModel;

                return null;
            }
        }

        /// <summary>
        /// The setter raises DestinationModel instead of its own name, then ActiveViewModel so that
        /// the ribbon bindings resolve again. It then registers the newly active model with the
        /// keyboard listener for this module.
        /// </summary>
        public bool DestinationViewActive
        {
            get { return m_DestinationActive; }
            set
            {
                m_DestinationActive = value;
                RaisePropertyChanged(() => DestinationModel);
                RaisePropertyChanged("ActiveViewModel");
                KeyboardEventListener.Instance.SetFocusedUiObject(m_module, ActiveViewModel);
            }
        }
        public bool AlternateViewActive
        {
            get { return m_AlternateViewActive; }
            set
            {
                m_AlternateViewActive = value;
                RaisePropertyChanged(() => AlternateViewActive);
                RaisePropertyChanged(() => Alternate1Model);
                RaisePropertyChanged("ActiveViewModel");
                KeyboardEventListener.Instance.SetFocusedUiObject(m_module, ActiveViewModel);
            }
        }
        public bool Alternate2ViewActive
        {
            get { return m_Alternate2ViewActive; }
            set
            {
                m_Alternate2ViewActive = value;
                RaisePropertyChanged(() => Alternate2ViewActive);
                RaisePropertyChanged("ActiveViewModel");
                KeyboardEventListener.Instance.SetFocusedUiObject(m_module, ActiveViewModel);
            }
        }
        /// <summary>
        /// This setter and the PDP setter below do not update the keyboard listener, unlike the
        /// destination and alternate setters.
        /// </summary>
        public bool TOAlternateViewActive
        {
            get { return m_TOAlternativeViewActive; }
            set
            {
                m_TOAlternativeViewActive = value;
                RaisePropertyChanged(() => TOAlternateViewActive);
                RaisePropertyChanged("ActiveViewModel");
            }
        }

        /// <summary>
        /// Changing this flag raises ActiveViewModel, so the ribbon bindings move to PDPModel once
        /// no higher-priority flag is set.
        /// </summary>
        public bool PDPAlternateViewActive
        {
            get { return m_PDPAlternateViewActive; }
            set
            {
                m_PDPAlternateViewActive = value;
                RaisePropertyChanged(() => PDPAlternateViewActive);
                RaisePropertyChanged("ActiveViewModel");
            }
        }
        #region View Specific Properties
        /// <summary>
        /// The setter raises PropertyChanged even when the new value equals the old one.
        /// </summary>
        public Location MapCenter
        {
            get { return m_MapCenter; }
            set
            {
                m_MapCenter = value;
                RaisePropertyChanged("MapCenter");
            }
        }
        /// <summary>
        /// The zoom level is stored as given, without any range check, and change notification is
        /// raised each time.
        /// </summary>
        public int MapZoomLevel
        {
            get { return m_MapZoomLevel; }
            set
            {
                m_MapZoomLevel = value;
                RaisePropertyChanged("MapZoomLevel");
            }
        }

        /// <summary>
        /// The window's Visibility is stored and change notification is raised on every set.
        /// </summary>
        public Visibility SelectItemsWindowVisibility
        {
            get { return this.m_SelectItemsWindowVisibility; }
            set { this.m_SelectItemsWindowVisibility = value; RaisePropertyChanged(() => this.SelectItemsWindowVisibility); }
        }
        #endregion
        #endregion
    }
}
