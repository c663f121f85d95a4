/*
 * Drives a step-by-step flight planning guide whose pages (flight data, route, crew, fuel, mass
 * and balance, border intersection, dispatch) are shown as guide items with icons and validation
 * states. Page view models register with GuideViewModel under a guide item type, and every page
 * change goes through the SelectedGuideItemIndex setter. That setter asks the current page whether
 * it may be left, runs the compulsory alternate prompts, triggers controller recalculations, and
 * activates a page on its first visit. Controller events call Update, which re-reads validation
 * states from registered view models. GuideViewModelProxy defers creating a page view model until
 * the guide first queries it.
 */
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.BorderIntersection.Managers;
using SelnoTix.FlightPlanning.Exceptions;
using SelnoTix.FlightPlanningViewBaseClasses.Enums;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.FlightPlanningViewBaseClasses.Validation;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASMessageBox;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASPerformanceReport;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// Observes the flight data controller and holds the guide state: which page is selected, which
    /// pages were visited, and the validation state shown on each page's guide item.
    /// </summary>
    public class GuideViewModel : ASViewModelBase, IDisposable, IGuideItemViewModel, IObserver
    {
        /// <summary>
        /// Bound used by the Next command. The command increments only while the index is below
        /// this value and is disabled when the index equals it.
        /// </summary>
        private static int NUMBER_OF_GUIDE_ITEMS = 6;

        private CFlightDataController controller;

        /// <summary>
        /// Page view models keyed by guide item type. Navigation to a type only happens when it has
        /// an entry here.
        /// </summary>
        private Dictionary<GuideItemTypes, IGuideEnabledViewModel> guideViewModels;
        private Dictionary<GuideItemTypes, GuideItem> guideItems;
        /// <summary>
        /// A page is marked true the first time it is entered. Update and
        /// ValidateAllVisitedGuideItems only query pages that are marked true here or listed in
        /// forceChecks.
        /// </summary>
        private Dictionary<GuideItemTypes, bool> visitedItems;
        /// <summary>
        /// Types registered through the factory overload. These are validated on every refresh even
        /// if never visited, which forces their proxy to create the real view model.
        /// </summary>
        private ISet<GuideItemTypes> forceChecks;

        /// <summary>
        /// Optional callbacks run once, on a page's first visit, before its validation state is
        /// read.
        /// </summary>
        private Dictionary<GuideItemTypes, Action> viewActivators;

        private GuideItemTypes m_SelectedGuideItem;

        private RelayCommand nextGuideItemCommand;
        private RelayCommand prevGuideItemCommand;
        private RelayCommand<GuideItemTypes> guideNavigationCommand;

        private ASLog m_log = ASLogManager.Instance.GetLogger(typeof(GuideViewModel));

        private SelnoTix.UIInfrastructure.Interfaces.IModule m_module;

        /// <summary>
        /// Fields are assigned before InitializeGuideItems runs, because it reads controller.User
        /// and passes m_module to the keyboard listener.
        /// </summary>
        public GuideViewModel(CFlightDataController controller, IModule module)
        {
            this.m_module = module;

            this.forceChecks = new HashSet<GuideItemTypes>();
            this.guideViewModels = new Dictionary<GuideItemTypes, IGuideEnabledViewModel>();
            this.controller = controller;
            // These three events all arrive in Update. Dispose removes the subscription.
            this.controller.Subscribe(this, CFlightDataController.FlightSpecificationChangedEvent);
            this.controller.Subscribe(this, CFlightDataController.FlightLogChangedEvent);
            this.controller.Subscribe(this, CFlightDataController.RequestGuideItemValidation);

            this.viewActivators = new Dictionary<GuideItemTypes, Action>();
            // The visited dictionary must exist before initializeFirstSelected, which overwrites
            // the FlightData entry in it.
            initializeVisistedDictionary();
            InitializeGuideItems();
            initializeFirstSelected();

            // Gives initial keyboard focus to the flight data page, which matches the initial
            // selection.
            Infrastructure.Utility.KeyboardEventListener.Instance.SetFocusedUiObject(module, GuideItemTypes.FlightData);
        }

        /// <summary>
        /// Starts the guide on FlightData and marks it visited with an Ok state. This happens
        /// without going through the SelectedGuideItemIndex setter, so no CanAcceptGuideChange or
        /// activator runs for it.
        /// </summary>
        private void initializeFirstSelected()
        {
            this.m_SelectedGuideItem = GuideItemTypes.FlightData;
            this.guideItems[GuideItemTypes.FlightData].ValidationState = ValidationState.Ok;
            // Removing and then adding the key is the same as setting its value to true.
            visitedItems.Remove(GuideItemTypes.FlightData);
            visitedItems.Add(GuideItemTypes.FlightData, true);
        }

        /// <summary>
        /// Builds one image from two drawings. DrawingGroup renders its children in order, so
        /// secondImage is drawn over firstImage.
        /// </summary>
        private ImageSource MergeTwoImages(DrawingImage firstImage, DrawingImage secondImage)
        {
            return new DrawingImage(new DrawingGroup
            {
                Children = { firstImage.Drawing, secondImage.Drawing }
            });
        }

        /// <summary>
        /// Creates one GuideItem per page, sharing the status icons across all of them, and
        /// registers Ctrl+digit shortcuts for each item.
        /// </summary>
        private void InitializeGuideItems()
        {
            guideItems = new Dictionary<GuideItemTypes, GuideItem>();

            // FindResource throws if a key is missing. The as cast gives null if the resource is
            // not a DrawingImage.
            DrawingImage warningIcon = Application.Current.FindResource("IconGuideWarning") as DrawingImage;
            DrawingImage errorIcon = Application.Current.FindResource("IconGuideError") as DrawingImage;
            DrawingImage validatedIcon = Application.Current.FindResource("IconGuideValidated") as DrawingImage;
            DrawingImage emptyIcon = Application.Current.FindResource("IconGuideEmpty") as DrawingImage;

            DrawingImage flightInfoIcon = Application.Current.FindResource("IconGuideFlightInfo") as DrawingImage;
            DrawingImage flightInfoIconSelected = Application.Current.FindResource("IconGuideFlightInfoSelected") as DrawingImage;
            DrawingImage flightInfoIconDark = Application.Current.FindResource("IconGuideFlightInfoDark") as DrawingImage;

            // The shortcut number shown in the tooltip is the count of items already added plus
            // one. Trace: FlightData gets 1, Route 2, Crew 3, Fuel 4, Mass & Balance 5, Border
            // Intersection 6, Dispatch 7. Adding or reordering items shifts these numbers.
            this.guideItems.Add(GuideItemTypes.FlightData, new GuideItem("Flight Data", string.Format("Input Flight Data (CTRL + {0})", (guideItems.Count + 1)), flightInfoIcon, emptyIcon, warningIcon, errorIcon, validatedIcon, flightInfoIconSelected, flightInfoIconDark));

            DrawingImage routeIcon = Application.Current.FindResource("IconGuideRoute") as DrawingImage;
            DrawingImage routeIconSelected = Application.Current.FindResource("IconGuideRouteSelected") as DrawingImage;
            DrawingImage routeIconDark = Application.Current.FindResource("IconGuideRouteDark") as DrawingImage;

            this.guideItems.Add(GuideItemTypes.Route, new GuideItem("Route", string.Format("Select or Create Route Data (CTRL + {0})", (guideItems.Count + 1)), routeIcon, emptyIcon, warningIcon, errorIcon, validatedIcon, routeIconSelected, routeIconDark));

            DrawingImage crewIcon = Application.Current.FindResource("IconGuideCrew") as DrawingImage;
            DrawingImage crewIconSelected = Application.Current.FindResource("IconGuideCrewSelected") as DrawingImage;
            DrawingImage crewIconDark = Application.Current.FindResource("IconGuideCrewDark") as DrawingImage;

            this.guideItems.Add(GuideItemTypes.Crew, new GuideItem("Crew", string.Format("Input Crew Data (CTRL + {0})", (guideItems.Count + 1)), crewIcon, emptyIcon, warningIcon, errorIcon, validatedIcon, crewIconSelected, crewIconDark));

            DrawingImage fuelIcon = Application.Current.FindResource("IconGuideFuel") as DrawingImage;
            DrawingImage fuelIconSelected = Application.Current.FindResource("IconGuideFuelSelected") as DrawingImage;
            DrawingImage fuelIconDark = Application.Current.FindResource("IconGuideFuelDark") as DrawingImage;

            this.guideItems.Add(GuideItemTypes.Fuel, new GuideItem("Fuel", string.Format("Input Fuel Data (CTRL + {0})", (guideItems.Count + 1)), fuelIcon, emptyIcon, warningIcon, errorIcon, validatedIcon, fuelIconSelected, fuelIconDark));

            DrawingImage massAndBalanceIcon = Application.Current.FindResource("IconGuideMassAndBalance") as DrawingImage;
            DrawingImage massAndBalanceIconDark = Application.Current.FindResource("IconGuideMassAndBalanceDark") as DrawingImage;
            DrawingImage massAndBalanceIconSeleted = Application.Current.FindResource("IconGuideMassAndBalanceSelected") as DrawingImage;

            this.guideItems.Add(GuideItemTypes.MassAndBalance, new GuideItem("Mass &\nBalance", string.Format("Mass & Balance (CTRL + {0})", (guideItems.Count + 1)), massAndBalanceIcon, emptyIcon, warningIcon, errorIcon, validatedIcon, massAndBalanceIconSeleted, massAndBalanceIconDark));

            DrawingImage borderIconInter = Application.Current.FindResource("IconGuideBorderIntersection") as DrawingImage;
            DrawingImage borderIconInterSelected = Application.Current.FindResource("IconGuideBorderIntersectionSelected") as DrawingImage;
            DrawingImage borderIconInterDark = Application.Current.FindResource("IconGuideBorderIntersectionDark") as DrawingImage;

            // The border intersection item is always added, even when hidden, so Dispatch keeps
            // shortcut 7 whether or not the user is licensed.
            GuideItem borderInter = new GuideItem("Border\nIntersection", string.Format("Border Intersection (CTRL + {0})", (guideItems.Count + 1)), borderIconInter, emptyIcon, warningIcon, errorIcon, validatedIcon, borderIconInterSelected, borderIconInterDark);

            if (!BorderIntersectionManager.IsLicensed(controller.User))
            {
                borderInter.Visible = false;
            }
            this.guideItems.Add(GuideItemTypes.BorderIntersection, borderInter);

            DrawingImage dispatchIconn = Application.Current.FindResource("IconGuideDispatch") as DrawingImage;
            DrawingImage dispatchIconInterSelected = Application.Current.FindResource("IconGuideDispatchSelected") as DrawingImage;
            DrawingImage dispatchIconInterDark = Application.Current.FindResource("IconGuideDispatchDark") as DrawingImage;

            this.guideItems.Add(GuideItemTypes.Dispatch, new GuideItem("Dispatch", string.Format("Dispatch (CTRL + {0})", (guideItems.Count + 1)), dispatchIconn, emptyIcon, warningIcon, errorIcon, validatedIcon, dispatchIconInterSelected, dispatchIconInterDark));

            // Builds one key character per guide item, the first character of the 1-based index.
            // With seven items this gives the keys '1' to '7'.
            List<char> keys = new List<char>();
            for (int i = 0; i < guideItems.Count; i++)
            {
                keys.Add((i + 1).ToString()[0]);
            }

            // Ctrl plus any of these keys calls CtrlKeyPressed while the module is focused.
            Infrastructure.Utility.KeyboardEventListener.Instance.BeginListening(keys.ToArray(), true, CtrlKeyPressed, m_module, m_module);
        }

        /// <summary>
        /// Turns a shortcut digit into a selection request. It goes through the same setter as the
        /// buttons, so all page-change checks still apply.
        /// </summary>
        private void CtrlKeyPressed(object sender, Infrastructure.Utility.KeyDownEventArgs e)
        {
            // The pressed key's text is parsed as a number and reduced by one. A key whose text is
            // "3" gives index 2, which is then cast to a guide item type by the setter.
            int index = Convert.ToInt16(e.Key.ToString()) - 1;
            this.SelectedGuideItemIndex = index;
        }

        /// <summary>
        /// Every guide item type starts unvisited. Update indexes this dictionary with each
        /// registered type, so every type that can be registered needs an entry here.
        /// </summary>
        private void initializeVisistedDictionary()
        {
            visitedItems = new Dictionary<GuideItemTypes, bool>();
            visitedItems.Add(GuideItemTypes.FlightData, false);
            visitedItems.Add(GuideItemTypes.Crew, false);
            visitedItems.Add(GuideItemTypes.Route, false);
            visitedItems.Add(GuideItemTypes.Fuel, false);
            visitedItems.Add(GuideItemTypes.MassAndBalance, false);
            visitedItems.Add(GuideItemTypes.BorderIntersection, false);
            visitedItems.Add(GuideItemTypes.Dispatch, false);
        }

        /*
         * COMMANDS
         */

        public ICommand NextGuideItemCommand
        {
            get
            {
                // Created lazily on first read. The setter calls RaiseCanExecuteChanged on this
                // field.
                if (nextGuideItemCommand == null)
                {
                    // The increment runs through the SelectedGuideItemIndex setter. If the next
                    // type has no registered view model, the selection stays where it is.
                    nextGuideItemCommand = new RelayCommand(
                        () =>
                        {
                            if (SelectedGuideItemIndex < NUMBER_OF_GUIDE_ITEMS)
                            {
                                SelectedGuideItemIndex++;
                            }
                        },
                        () => !(SelectedGuideItemIndex == NUMBER_OF_GUIDE_ITEMS)
                     );
                }
                return nextGuideItemCommand;
            }
        }

        public ICommand PrevGuideItemCommand
        {
            get
            {
                if (prevGuideItemCommand == null)
                {
                    // Enabled for any index above 0. The decrement is subject to the same setter
                    // checks.
                    prevGuideItemCommand = new RelayCommand(
                        () =>
                        {
                            SelectedGuideItemIndex--;
                        },
                        () => SelectedGuideItemIndex > 0
                    );
                }
                return prevGuideItemCommand;
            }
        }

        public ICommand GuideNavigationCommand
        {
            get
            {
                if (guideNavigationCommand == null)
                {
                    // Jumps straight to the given type by its enum value. The setter decides
                    // whether the jump happens.
                    guideNavigationCommand = new RelayCommand<GuideItemTypes>((item) => { SelectedGuideItemIndex = (int)item; });
                }
                return guideNavigationCommand;
            }
        }

        /// <summary>
        /// True when the given type is the current selection, compared by enum value.
        /// </summary>
        public bool IsActive(GuideItemTypes guideItem)
        {
            return SelectedGuideItemIndex == (int)guideItem;
        }

        public GuideItemTypes SelectedGuideItem { get { return this.m_SelectedGuideItem; } }

        /// <summary>
        /// The numeric form of the selected guide item, used by bindings, commands and keyboard
        /// shortcuts. Assigning it is the only path that changes pages after construction.
        /// </summary>
        public int SelectedGuideItemIndex
        {
            get
            {
                return (int)m_SelectedGuideItem;
            }
            set
            {
                // The request is ignored when the value equals the current one, is -1, or maps to
                // a type with no registered view model.
                if ((value != SelectedGuideItemIndex) && (value != -1) && (guideViewModels.ContainsKey((GuideItemTypes)value)))
                {
                    // Direction is decided by comparing the new value with this index. Trace:
                    // moving from 3 to 1 asks for Previous, and moving from 1 to 4 asks for Next.
                    int currentItemIndex = (int)m_SelectedGuideItem;
                    bool allowChange = true;

                    try
                    {
                        // Direction is judged by enum order: a lower value is Previous, anything
                        // higher is Next.
                        if (value < currentItemIndex)
                        {
                            allowChange = guideViewModels[m_SelectedGuideItem].CanAcceptGuideChange(GuideItemChange.Previous);
                        }
                        else
                        {
                            allowChange = guideViewModels[m_SelectedGuideItem].CanAcceptGuideChange(GuideItemChange.Next);
                        }

                        // Always allow user to navigate when the masses are not within limits
                        if (!controller.AreAircraftMassesWithinLimits())
                        {
                            allowChange = true;
                        }
                    }
                    catch (Exception e)
                    {
                        // If CanAcceptGuideChange throws, allowChange keeps its initial true. If
                        // only the mass limit check throws, allowChange keeps the page's answer.
                        m_log.Warning("Exception while asking viewmodel to allow guide change. Will allow guide change", e);
                    }

                    // When the page refuses to be left, its guide item is set to Error instead, in
                    // the else branch.
                    if (allowChange)
                    {
                        // The page being left has its current validation state stored before any
                        // further check. This happens even if a prompt below then stops the
                        // change.
                        guideItems[m_SelectedGuideItem].ValidationState = guideViewModels[m_SelectedGuideItem].GetValidationState();

                        GuideItemTypes guideItemType = (GuideItemTypes)value;
                        
                        // The two prompts run in order, and the route prompt is skipped once the
                        // alternate prompt blocks. A No answer in either prompt keeps the user on
                        // the current page.
                        bool allowPageChanged = PerformCompulsaryAlternateCheck(m_SelectedGuideItem, guideItemType);
                        if (allowPageChanged)
                        {
                            allowPageChanged = PerformCompulsaryAlternateRouteCheck(m_SelectedGuideItem, guideItemType);
                        }
                        if (allowPageChanged)
                        {

                            // Mark local flight as invalid due to route changes
                            if (m_SelectedGuideItem == GuideItemTypes.Route)
                            {
                                // Leaving the route page with an invalid local flight turns on the
                                // missing-route warning and recalculates.
                                if (!controller.FlightSpec.IsLocalFlightValid)
                                {
                                    controller.ShowValidateLocalFlightMissingRouteWarning = true;
                                    controller.PerformCalculation();
                                }
                            }

                            // recalculate aircraft masses when user leaves crew page
                            if (m_SelectedGuideItem == GuideItemTypes.Crew)
                            {
                                // Leaving the crew page always recalculates, whatever page comes
                                // next.
                                controller.PerformCalculation();
                            }

                            // Mass and balance can only be entered when the selected load type has
                            // TypeId 1. Otherwise this block is skipped, nothing changes and no
                            // notification is raised.
                            if ((controller.FlightSpec.SelectedLoadType != null && controller.FlightSpec.SelectedLoadType.TypeId == 1) || (guideItemType != GuideItemTypes.MassAndBalance))
                            {
                                m_SelectedGuideItem = guideItemType;

                                // First visit only: mark the page visited, run its activator if
                                // one is registered, and then read its validation state. The
                                // activator runs before the state is read, so the page has been
                                // set up by the time it is asked.
                                if (!visitedItems[m_SelectedGuideItem])
                                {
                                    visitedItems.Remove(m_SelectedGuideItem);
                                    visitedItems.Add(m_SelectedGuideItem, true);

                                    if (viewActivators.ContainsKey(m_SelectedGuideItem))
                                    {
                                        viewActivators[m_SelectedGuideItem].Invoke();
                                    }

                                    guideItems[m_SelectedGuideItem].ValidationState = guideViewModels[m_SelectedGuideItem].GetValidationState();
                                }

                                // Every registered page is told which page is now selected. For
                                // proxy-registered pages this call creates their real view model.
                                foreach (var views in guideViewModels.Values)
                                {
                                    views.SelectedGuideItemChanged(m_SelectedGuideItem);
                                }

                                // Raised only after the selection actually changes, so refused or
                                // blocked requests leave the bound index where it was.
                                this.RaisePropertyChanged(() => SelectedGuideItemIndex);
                                prevGuideItemCommand.RaiseCanExecuteChanged();
                                nextGuideItemCommand.RaiseCanExecuteChanged();

                                // Moves keyboard focus to the new page's view model.
                                Infrastructure.Utility.KeyboardEventListener.Instance.SetFocusedUiObject(m_module, guideViewModels[m_SelectedGuideItem]);

                                PerformanceReportLogger.Start(controller.FlightSpec.Gufi, PerformanceActionType.UserAction, string.Format("Go to {0}View", m_SelectedGuideItem.ToString()), "");
                            }
                        }
                    }
                    else
                    {
                        // The page refused to be left, so its guide item shows an error.
                        guideItems[m_SelectedGuideItem].ValidationState = ValidationState.Error;
                    }
                }                
            }
        }

        /// <summary>
        /// Prompts once per controller session when leaving flight data for the route page while
        /// compulsory alternates are on and no first alternate is set. Yes stops the prompt from
        /// showing again by setting CompulsaryAltWarningDisplayed.
        /// </summary>
        private bool PerformCompulsaryAlternateCheck(GuideItemTypes selectedGuideItem, GuideItemTypes newSelectedGuideItem)
        {
            // The prompt applies only to the FlightData to Route move. Trace: from FlightData to
            // Crew, or from Route to Fuel, returns true without a dialog.
            if ((controller.CompulsaryAltWarningDisplayed == false) &&
                    (m_SelectedGuideItem == GuideItemTypes.FlightData) &&
                    (newSelectedGuideItem == GuideItemTypes.Route) &&
                    (controller.UseCompulsaryAlternate) && (controller.FlightSpec.ALT1 == null))
            {
                // Answering No sets the current item to AwatingInput and blocks the page change.
                if (WpfMessageBox.Show("No destination alternate(s) airport selected in flight plan.\r\rWould you like to proceed?", "Alternate compulsory in flight planning", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    guideItems[m_SelectedGuideItem].ValidationState = ValidationState.AwatingInput;
                    return false;
                }
                // Only a Yes answer reaches this line, so after a No the prompt shows again on the
                // next attempt.
                controller.CompulsaryAltWarningDisplayed = true;
            }
            return true;
        }

        /// <summary>
        /// Prompts when leaving the route page, with compulsory alternate routes on, for each
        /// alternate airport that is set but has no route or only a direct route.
        /// </summary>
        private bool PerformCompulsaryAlternateRouteCheck(GuideItemTypes selectedGuideItem, GuideItemTypes newSelectedGuideItem)
        {
            if ((controller.CompulsaryAltRouteWarningDisplayed == false) &&
                    (selectedGuideItem == GuideItemTypes.Route) &&
                    (controller.UseCompulsaryAlternateRoute))
            {
                // The message is built from one fragment per alternate that lacks a proper route,
                // joined by commas. Trace: if ALT1 has a direct route and DALT has no route, the
                // text reads "No route selected for destination alternate airport (ALTN1), takeoff
                // alternate airport (T/O ALTN) - DCT will be used."
                bool directDetected = false;
                string message = "No route selected for ";
                // An alternate that is not set adds nothing. If no alternate qualifies, no dialog
                // appears and the change is allowed.
                if (controller.FlightSpec.ALT1 != null)
                {
                    if ((controller.FlightSpec.ALT1Route == null) || (controller.FlightSpec.ALT1Route.IsDirectRoute))
                    {

                        message += "destination alternate airport (ALTN1)";
                        directDetected = true;
                    }
                }
                if (controller.FlightSpec.ALT2 != null)
                {
                    if ((controller.FlightSpec.ALT2Route == null) || (controller.FlightSpec.ALT2Route.IsDirectRoute))
                    {
                        if (directDetected)
                        {
                            message += ", ";
                        }
                        message += "2nd destination alternate airport (ALTN2)";
                        directDetected = true;
                    }
                }
                if (controller.FlightSpec.DALT != null)
                {
                    if ((controller.FlightSpec.DALTRoute == null) || (controller.FlightSpec.DALTRoute.IsDirectRoute))
                    {
                        if (directDetected)
                        {
                            message += ", ";
                        }
                        message += "takeoff alternate airport (T/O ALTN)";
                        directDetected = true;
                    }
                }

                if (directDetected)
                {
                    message += " - DCT will be used.\r\rWould you like to proceed?";
                    // As in the alternate check, No sets the item to AwatingInput and blocks the
                    // change.
                    if (WpfMessageBox.Show(message, "Alternate route compulsory in flight planning", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    {
                        guideItems[m_SelectedGuideItem].ValidationState = ValidationState.AwatingInput;
                        return false;
                    }
                    // Yes suppresses this prompt for the rest of the controller's session.
                    controller.CompulsaryAltRouteWarningDisplayed = true;
                }
            }
            return true;
        }

        /// <summary>
        /// A new collection is built on each read, in the dictionary's enumeration order. The
        /// GuideItem objects are shared, so changes to their state show through, but the collection
        /// itself is not kept up to date.
        /// </summary>
        public ObservableCollection<GuideItem> GuideItems
        {
            get
            {
                ObservableCollection<GuideItem> items = new ObservableCollection<GuideItem>();
                foreach (var value in guideItems.Values)
                {
                    items.Add(value);
                }

                return items;
            }
        }

        /// <summary>
        /// Throws ASFlightPlanningException when the view model is not registered. Its visited flag
        /// and forceChecks entry are left in place.
        /// </summary>
        public void UnregisterViewModel(IGuideEnabledViewModel viewModel)
        {
            if (!guideViewModels.ContainsValue(viewModel))
            {
                throw new ASFlightPlanningException("Cannot remove viewmodel, view model not registered!");
            }

            // Finds the type by value equality. If the same view model were registered under
            // several types, only the first match is removed.
            GuideItemTypes type = guideViewModels.Where(kv => kv.Value == viewModel).First().Key;

            guideViewModels.Remove(type);
            viewActivators.Remove(type);
        }

        /// <summary>
        /// Throws when the type already has a view model, so a page must be unregistered before it
        /// is registered again. The activator is stored only when given.
        /// </summary>
        public void RegisterViewModel(IGuideEnabledViewModel viewModel, GuideItemTypes type, Action viewActivator = null)
        {
            if (guideViewModels.ContainsKey(type))
            {
                throw new ASFlightPlanningException(String.Format("Already contains viewmodel for guide type: {0}", type));
            }

            this.guideViewModels.Add(type, viewModel);
            if (viewActivator != null)
            {
                this.viewActivators.Add(type, viewActivator);
            }
        }

        /// <summary>
        /// Registers a factory behind a GuideViewModelProxy, so the real view model is built on
        /// first use. The type is also added to forceChecks, so later validation refreshes query
        /// it, and so create it, even before the page is visited.
        /// </summary>
        public void RegisterViewModel(Func<IGuideEnabledViewModel> viewModel, GuideItemTypes type, bool forceRefresh = false, Action viewActivator = null)
        {
            RegisterViewModel(new GuideViewModelProxy(viewModel), type, viewActivator);
            // forceChecks is a set, but the registration above throws on a duplicate type before
            // this line is reached.
            forceChecks.Add(type);
        }

        /// <summary>
        /// Observer callback for the controller's three subscribed events. It always returns true.
        /// </summary>
        public bool Update(ISubject source, IEvent raisedEvent, System.EventArgs args = null)
        {
            // Returns early after Dispose, when guideViewModels has been set to null.
            if (raisedEvent == null || guideViewModels == null)
            {
                return true;
            }

            // Runs for every event before the event-specific handling.
            UpdateMassAndBalanceGuideItem();

            // Refreshes the validation state of visited and force-checked pages. The two events
            // below repeat the same refresh through ValidateAllVisitedGuideItems.
            if (raisedEvent.Equals(CFlightDataController.FlightLogChangedEvent))
            {
                foreach (var gV in guideViewModels)
                {
                    if (visitedItems[gV.Key] || forceChecks.Contains(gV.Key))
                    {
                        try
                        {
                            var newValidationState = gV.Value.GetValidationState();
                            // An Error already shown is not replaced by Ok. Trace: a page left
                            // while refusing shows Error, and a later Ok from that page keeps
                            // Error. Any other new state, such as Warning, replaces it.
                            if (newValidationState == ValidationState.Ok && guideItems[gV.Key].ValidationState == ValidationState.Error)
                            {
                                guideItems[gV.Key].ValidationState = ValidationState.Error;
                            }
                            else
                            {
                                guideItems[gV.Key].ValidationState = newValidationState;
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing page is logged and skipped, so the other pages are still
                            // refreshed.
                            m_log.Warning("Error while trying to get validation state for viewmodel", ex);
                        }
                    }
                }
            }

            // Both events run the same full refresh of visited and force-checked pages.
            if (raisedEvent.Equals(CFlightDataController.RequestGuideItemValidation))
            {
                ValidateAllVisitedGuideItems();
            }
            else if (raisedEvent.Equals(CFlightDataController.FlightSpecificationChangedEvent))
            {
                ValidateAllVisitedGuideItems();
            }
            return true;
        }

        /// <summary>
        /// Keeps the mass and balance guide item in line with the load type. TypeId 1 makes the
        /// item visible. Any other load type, including none, resets its validation state to NotSet
        /// but leaves its visibility unchanged.
        /// </summary>
        private void UpdateMassAndBalanceGuideItem()
        {
            // guideItems is null after Dispose, and in that case this method does nothing.
            GuideItem massAndBalanceGuideItem = guideItems != null && guideItems.ContainsKey(GuideItemTypes.MassAndBalance) ? guideItems[GuideItemTypes.MassAndBalance] : null;

            if (massAndBalanceGuideItem == null)
            {
                return;
            }

            if (controller.FlightSpec.SelectedLoadType != null && controller.FlightSpec.SelectedLoadType.TypeId == 1)
            {
                if (!massAndBalanceGuideItem.Visible)
                {
                    massAndBalanceGuideItem.Visible = true;
                }
            }
            else
            {
                massAndBalanceGuideItem.ValidationState = ValidationState.NotSet;
            }
        }

        /// <summary>
        /// Same refresh rule as the FlightLogChangedEvent branch of Update: only visited or
        /// force-checked pages are queried, and an existing Error is not turned back to Ok.
        /// </summary>
        private void ValidateAllVisitedGuideItems()
        {
            foreach (var gV in guideViewModels)
            {
                if (visitedItems[gV.Key] || forceChecks.Contains(gV.Key))
                {
                    try
                    {
                        var newValidationState = gV.Value.GetValidationState();
                        // Keeps the Error set when a page refused to be left, until the page
                        // reports something other than Ok.
                        if (newValidationState == ValidationState.Ok && guideItems[gV.Key].ValidationState == ValidationState.Error)
                        {
                            guideItems[gV.Key].ValidationState = ValidationState.Error;
                        }
                        else
                        {
                            guideItems[gV.Key].ValidationState = newValidationState;
                        }
                    }
                    catch (Exception ex)
                    {
                        m_log.Warning("Error while trying to get validation state for viewmodel", ex);
                    }
                }
            }
        }

        public void OnExceptionoccurred(ASException ex)
        {
        }

        private GuideItemTypes ToGuideItemType(int i)
        {
            return (GuideItemTypes)i;
        }

        /// <summary>
        /// Unsubscribes from the controller first so no further Update calls arrive. Nulling the
        /// dictionaries makes the guards in Update and UpdateMassAndBalanceGuideItem return early.
        /// </summary>
        public void Dispose()
        {
            controller.Unsubscribe(this);
            viewActivators = null;
            visitedItems = null;
            forceChecks = null;
            guideItems = null;
            guideViewModels = null;
        }
    }

    /// <summary>
    /// Stands in for a page view model and creates the real one on the first call to any of its
    /// three members.
    /// </summary>
    public class GuideViewModelProxy : IGuideEnabledViewModel
    {
        private Func<IGuideEnabledViewModel> vmCreatorDelegate;
        /// <summary>
        /// Null until the first call. If the creator delegate returns null, the next call invokes
        /// the delegate again.
        /// </summary>
        private IGuideEnabledViewModel realViewmodel;

        public GuideViewModelProxy(Func<IGuideEnabledViewModel> creationDelegate)
        {
            vmCreatorDelegate = creationDelegate;
        }

        /// <summary>
        /// Each forwarding member creates the real view model first if it is missing, then
        /// delegates to it.
        /// </summary>
        public bool CanAcceptGuideChange(GuideItemChange guideChange)
        {
            checkInit();
            return realViewmodel.CanAcceptGuideChange(guideChange);
        }

        public ValidationState GetValidationState()
        {
            checkInit();
            return realViewmodel.GetValidationState();
        }

        public void SelectedGuideItemChanged(GuideItemTypes selectedGuideType)
        {
            checkInit();
            realViewmodel.SelectedGuideItemChanged(selectedGuideType);
        }

        /// <summary>
        /// Lazy creation shared by all forwarding members. The creator runs on whichever of
        /// CanAcceptGuideChange, GetValidationState or SelectedGuideItemChanged is called first.
        /// </summary>
        private void checkInit()
        {
            if (realViewmodel == null)
            {
                realViewmodel = vmCreatorDelegate.Invoke();
            }
        }
    }
}
