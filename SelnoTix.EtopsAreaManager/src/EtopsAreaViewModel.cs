/*
 * View model for a screen that maintains ETOPS areas, which are named lists of airports stored
 * through MEtopsAreaManager, with Add, Delete and Save buttons exposed as a ribbon group.
 * Selecting an area in Areas puts a clone of it into EditArea, and all editing happens on that
 * clone until SaveArea writes it back and swaps it into the list. Every change to the edit area or
 * the selected airport re-raises the command properties, so the Save, Delete and Add Airport
 * buttons re-query their enabled state. An area's airports are fetched on a background worker the
 * first time it is selected. The airport picker searches AirportManagerInstance and sorts the
 * results by match quality.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.EtopsAreas.Entity;
using SelnoTix.Domain.EtopsAreas.Mediator;
using SelnoTix.FlightPlanning;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIUtilities.ASAirportSelector;
using SelnoTix.UIUtilities.ASMessageBox;
using SelnoTix.UIUtilities.ASMultiProgressBar;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits.Length;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace SelnoTix.EtopsAreaManager
{
    public class EtopsAreaViewModel : ASMainViewModelBase
    {
        private SelnoTix.UIInfrastructure.Ribbon.ASRibbonContextPageGroup m_ribbonGroup;
        private ObservableCollection<SelnoTix.UIInfrastructure.Ribbon.ASRibbonContextPageGroup> m_ribbonPageGroups;
        private readonly MEtopsAreaManager m_etopsAreaManager;
        /// <summary>
        /// Sorted list of all stored areas. ReloadAreas fills it with names only, and each area's
        /// airports are loaded when the area is first selected.
        /// </summary>
        private EtopsAreas m_areas;
        /// <summary>
        /// Working copy shown in the editor. It is a clone of m_selectedArea, or a fresh unsaved
        /// area, so edits never touch the list entry until they are saved.
        /// </summary>
        private EtopsArea m_editArea;
        private EtopsArea m_selectedArea;
        private SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem m_selectedAirport;
        private string m_airportSearchString;
        private bool m_ShouldIncludeVFRAirportsInAptList;
        /// <summary>
        /// Set by SaveArea while it talks to the manager and updates Areas. While it is true, the
        /// SelectedArea setter ignores every assignment.
        /// </summary>
        private bool m_BlockAreaSelection;
        private bool m_IsAirportSelectorFocused;
        private bool m_isAreaNameFocused;
        private SelnoTix.Domain.Airport.AirportManager m_AirportManagerInstance;

        private const string SavingAreaString = "Saving Etops area";

        /// <summary>
        /// Derived from m_editArea by the State property and used only to choose EditText.
        /// </summary>
        private enum EditState
        {
            Disabled,
            New,
            Edit
        }

        /// <summary>
        /// The ribbon is built before anything else. The search string starts as an empty string
        /// rather than null, and only area names are read at construction.
        /// </summary>
        public EtopsAreaViewModel(IUserDependentModule module) 
            : base(module)
        {
            CreateRibbon();
            m_etopsAreaManager = new MEtopsAreaManager(module.AssociatedUser);
            AirportSearchString = "";
            ReloadAreas();
        }

        /// <summary>
        /// Each command getter returns a new RelayCommand. RaiseEditStates raises change
        /// notifications for these properties, so bindings fetch a fresh command whose CanExecute
        /// is evaluated again.
        /// </summary>
        public ICommand AddAreaCommand
        {
            get { return new RelayCommand(AddArea); }
        }

        public ICommand DeleteAreaCommand
        {
            get { return new RelayCommand(DeleteArea, DeleteAreaEnabled); }
        }

        public ICommand SaveAreaCommand
        {
            get { return new RelayCommand(() => SaveArea(), SaveAreaEnabled); }
        }

        public ICommand AddAirportCommand
        {
            get { return new RelayCommand(AddAirport, AddAirportEnabled); }
        }

        public EtopsAreas Areas
        {
            get { return m_areas; }
        }

        public EtopsArea SelectedArea
        {
            get { return m_selectedArea; }
            // A change is accepted only if it differs from the current selection, no save is in
            // progress, and AllowFocusOtherArea agrees. AllowFocusOtherArea may prompt the user to
            // save and can refuse on Cancel or on a failed save.
            set
            {
                if (value != m_selectedArea && !m_BlockAreaSelection && AllowFocusOtherArea())
                {
                    m_selectedArea = value;
                    RaisePropertyChanged(() => SelectedArea);

                    if (value != null)
                    {
                        // This starts loading the airports into the list entry itself. The clone
                        // made below has no airports yet; LoadAirportsCompleted copies them into
                        // the clone later, if it is still being edited.
                        if (!value.AirportsLoaded)
                        {
                            StartLoadAirports(value);
                        }

                        EditArea = value.Clone();
                    }
                    else
                    {
                        EditArea = null;
                    }
                }
            }
        }


        public EtopsArea EditArea
        {
            get { return m_editArea; }
            // The handler moves from the old edit area to the new one, so only the current edit
            // area's property changes re-raise the command states.
            set
            {
                if (value != m_editArea)
                {
                    if (m_editArea != null)
                    {
                        m_editArea.PropertyChanged -= AreaPropertyChanged;
                    }
                    m_editArea = value;
                    if (value != null)
                    {
                        m_editArea.PropertyChanged += AreaPropertyChanged;
                    }
                    RaisePropertyChanged(() => EditArea);

                    RaiseEditStates();
                }
            }
        }

        public SelnoTix.UIUtilities.ASAirportSelector.NewAirportDisplayItem SelectedAirport
        {
            get { return m_selectedAirport; }
            set
            {
                if (value != m_selectedAirport)
                {
                    m_selectedAirport = value;
                    RaisePropertyChanged(() => SelectedAirport);
                    RaiseEditStates();
                }
            }
        }

        public Boolean IsAreaNameFocused
        {
            get { return m_isAreaNameFocused; }
            set
            {
                if (value != m_isAreaNameFocused)
                {
                    m_isAreaNameFocused = value;
                    RaisePropertyChanged(() => IsAreaNameFocused);
                }
            }
        }

        public bool ShouldIncludeVFRAirportsInAptList
        {
            get { return m_ShouldIncludeVFRAirportsInAptList; }
            // Toggling VFR airports changes the search results, so the bound airport list is told
            // to fetch them again.
            set
            {
                if (value != m_ShouldIncludeVFRAirportsInAptList)
                {
                    m_ShouldIncludeVFRAirportsInAptList = value;

                    RaisePropertyChanged(() => ShouldIncludeVFRAirportsInAptList);
                    RaisePropertyChanged(() => AirportSearchString);
                    RaisePropertyChanged(() => LazyAirports);
                }
            }
        }

        public Boolean IsAirportSelectorFocused
        {
            get { return m_IsAirportSelectorFocused; }
            set
            {
                if (value != m_IsAirportSelectorFocused)
                {
                    m_IsAirportSelectorFocused = value;
                    RaisePropertyChanged(() => IsAirportSelectorFocused);
                }
            }
        }

        public String AirportSearchString
        {
            get { return m_airportSearchString; }
            set
            {
                if (value != m_airportSearchString)
                {
                    m_airportSearchString = value;
                    RaisePropertyChanged(() => AirportSearchString);
                    RaisePropertyChanged(() => LazyAirports);
                }
            }
        }

        /// <summary>
        /// A new Lazy is returned on every read, so the airport search in Airports runs only when
        /// the binding reads Value. Each change notification for LazyAirports yields fresh results
        /// for the current search string and VFR setting.
        /// </summary>
        public Lazy<ObservableCollection<NewAirportDisplayItem>> LazyAirports
        {
            get { return new Lazy<ObservableCollection<NewAirportDisplayItem>>(() => { return Airports; }); }
        }

        /// <summary>
        /// Runs a full search and conversion on every read. The search uses the current string and
        /// VFR flag, the results are ordered by sortAirports, and then they are wrapped as display
        /// items with no aircraft type, reference coordinate or extra options.
        /// </summary>
        public ObservableCollection<NewAirportDisplayItem> Airports
        {
            get
            {
                ICollection<IAirport> searchedAirports =
                    AirportManagerInstance.GetAirports(AirportSearchString, ShouldIncludeVFRAirportsInAptList).Values;

                var sortedAirportList = sortAirports(AirportSearchString, searchedAirports);
                ASLength minlength = FlightViewModel.GetMinimumRunwayLength(null as IEAircraftType);

                return FlightViewModel.ConvertAirportListToAirportDisplayItems(AssociatedUser,
                                                                               null,
                                                                               sortedAirportList,
                                                                               null,
                                                                               (null as ICoordinate),
                                                                               minlength,
                                                                               false);
            }
        }

        public ObservableCollection<SelnoTix.UIInfrastructure.Ribbon.ASRibbonContextPageGroup> RibbonItems
        {
            get { return m_ribbonPageGroups; }
        }

        public bool EditEnabled
        {
            get { return m_editArea != null; }
        }

        /// <summary>
        /// Disabled when nothing is being edited, New for an area not yet stored, and Edit for a
        /// stored one.
        /// </summary>
        private EditState State
        {
            get
            {
                if (m_editArea == null)
                {
                    return EditState.Disabled;
                }

                return m_editArea.ExistsInDb ? EditState.Edit : EditState.New;
            }
        }

        public string EditText
        {
            get 
            {
                switch (State)
                {
                    case EditState.Disabled:
                        return "Area";
                    case EditState.New:
                        return "Add new area";
                    case EditState.Edit:
                        return "Edit area";
                    default:
                        return "";
                }
            }
        }


        /// <summary>
        /// An airport can be added only when an area is being edited, an airport is selected, and
        /// the area does not already hold that airport's identifier, which prevents duplicate
        /// entries.
        /// </summary>
        public bool AddAirportEnabled()
        {
            return EditArea != null &&
                   m_selectedAirport != null &&
                   !EditArea.Contains(m_selectedAirport.Airport.Identifier);
        }

        /// <summary>
        /// Save requires unsaved changes and a valid name. A changed name must also not match any
        /// area in Areas. For example, renaming "North" to "South" while "South" is listed disables
        /// Save, because AreaNameExists finds it.
        /// </summary>
        public bool SaveAreaEnabled()
        {
            return EditArea != null &&
                   EditArea.IsChanged &&
                   EditArea.NameIsValid &&
                  (!EditArea.NameChanged ||
                   (EditArea.NameChanged && !AreaNameExists(EditArea.Name)));
        }

        public bool DeleteAreaEnabled()
        {
            return EditArea != null;
        }

        /// <summary>
        /// A new worker is used for each load. LoadAirports runs off the UI thread, and the
        /// completion handler runs in the WPF dispatcher context that started the worker.
        /// </summary>
        private void StartLoadAirports(EtopsArea area)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += LoadAirports;
            backgroundWorker.RunWorkerCompleted += LoadAirportsCompleted;
            backgroundWorker.RunWorkerAsync(area);
        }

        /// <summary>
        /// A failed load only shows the generic error. A successful result is applied only if the
        /// area still being edited has the same original name as the loaded area, so results that
        /// arrive after the user has switched areas are dropped.
        /// </summary>
        void LoadAirportsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ShowEtopsError();
                return;
            }
            if (e.Result is EtopsArea)
            {
                EtopsArea area = (EtopsArea)e.Result;
                if (m_editArea != null && m_editArea.OriginalName.Equals(area.Name))
                {
                    m_editArea.SetAirports(area.Airports);
                }
            }
        }

        /// <summary>
        /// Reads the stored airports by the area's original name and sets them on the passed area
        /// on the worker thread. The area is returned through e.Result for the completion handler.
        /// </summary>
        void LoadAirports(object sender, DoWorkEventArgs e)
        {
            EtopsArea area = (EtopsArea)e.Argument;
            area.SetAirports(m_etopsAreaManager.GetEtopsAirports(area.OriginalName, false));
            e.Result = area;
        }

        private void ShowEtopsError()
        {
            WpfMessageBox.Show("An error occurred during read or write of Etops area data.",
                               "Error",
                               MessageBoxButton.OK, SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Error);
        }

        /// <summary>
        /// The comparison uses string.Equals, which is ordinal and case-sensitive, so "south" does
        /// not match an existing "South".
        /// </summary>
        private bool AreaNameExists(string name)
        {
            foreach (EtopsArea area in Areas)
            {
                if (area.Name.Equals(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns whether the editor may switch to another area. When nothing is saveable,
        /// switching is allowed without a prompt. Yes saves and allows the switch only if the save
        /// succeeded. No discards the edits, because the caller replaces EditArea. Cancel or
        /// closing the box keeps the current area.
        /// </summary>
        private bool AllowFocusOtherArea()
        {
            if (!SaveAreaEnabled())
            {
                return true;
            }

            MessageBoxResult changeResult = WpfMessageBox.Show(String.Format("Save changes to '{0}'?", m_editArea.Name), 
                                                               "Save changes",
                                                               MessageBoxButton.YesNoCancel, SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Question);

            switch (changeResult)
            {
                case MessageBoxResult.Cancel: return false;
                case MessageBoxResult.Yes: return SaveArea();
                case MessageBoxResult.No: return true;
                default: return false;
            }
        }

        /// <summary>
        /// Notifies every member whose value depends on EditArea or SelectedAirport, including the
        /// three command properties so their enabled state is rebuilt.
        /// </summary>
        private void RaiseEditStates()
        {
            RaisePropertyChanged(() => EditEnabled);
            RaisePropertyChanged(() => EditText);
            RaisePropertyChanged(() => DeleteAreaCommand);
            RaisePropertyChanged(() => SaveAreaCommand);
            RaisePropertyChanged(() => AddAirportCommand);
        }

        /// <summary>
        /// The user is first given the chance to save pending edits. The new area is not in Areas
        /// until SaveArea inserts it.
        /// </summary>
        private void AddArea()
        {
            if (AllowFocusOtherArea())
            {
                EditArea = new EtopsArea("", true);
                IsAreaNameFocused = true;
            }

        }

        /// <summary>
        /// Only a stored area asks for confirmation. An unsaved new area is simply dropped without
        /// a prompt or a manager call.
        /// </summary>
        private void DeleteArea()
        {
            if (m_editArea.ExistsInDb &&
                WpfMessageBox.Show(
                    String.Format("Do you want to delete area '{0}'", m_editArea.Name),
                    "Confirm", 
                    MessageBoxButton.YesNo,
                    SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.None) == MessageBoxResult.No)
            {
                return;
            }

            // The manager is called only for a stored area, using its original name.
            if (m_editArea.ExistsInDb && !m_etopsAreaManager.DeleteArea(m_editArea.OriginalName))
            {
                ShowEtopsError();
                return;
            }

            // ExistsInDb is captured before EditArea is cleared. Only stored areas are in Areas,
            // so only they are removed from the list before the selection is cleared.
            bool existsInDb = m_editArea.ExistsInDb;
            EditArea = null;
            if (existsInDb)
            {
                m_areas.Remove(m_selectedArea);
            }
            SelectedArea = null;
        }

        /// <summary>
        /// Returns true on success. A manager failure returns false, and the finally block then
        /// shows the error after the progress indicator has ended and selection is unblocked again.
        /// A new area is added and inserted in sorted order. For a stored area, a rename runs
        /// before the airport update, because the update addresses the area by its new name. The
        /// saved clone then replaces the old list entry.
        /// </summary>
        private bool SaveArea()
        {
            bool errMessageNeeded = false;
            Guid id = System.Guid.NewGuid();
            try
            {
                ASLoadHelper.StartManualIndeterminateLoad(SavingAreaString,
                                                  SavingAreaString, id);
                m_BlockAreaSelection = true;

                if (!m_editArea.ExistsInDb)
                {
                    // The assignment inside the condition records the failure, so the finally
                    // block knows to show the error message.
                    if ((errMessageNeeded = !m_etopsAreaManager.AddArea(m_editArea.Name, m_editArea.AirportIcaoCodes)))
                    {
                        return false;
                    }

                    Areas.InsertSorted(m_editArea);
                }
                else
                {
                    if (m_editArea.NameChanged)
                    {
                        if ((errMessageNeeded = !m_etopsAreaManager.RenameArea(m_editArea.OriginalName, m_editArea.Name)))
                        {
                            return false;
                        }
                    }

                    if (m_editArea.AirportsChanged)
                    {
                        if ((errMessageNeeded = !m_etopsAreaManager.UpdateAreaAirports(m_editArea.Name, m_editArea.AirportIcaoCodes)))
                        {
                            return false;
                        }
                    }

                    Areas.ReplaceSorted(m_selectedArea, m_editArea);
                }

                m_editArea.SetSaved();
                // Selection is unblocked before the assignment below, so the saved clone becomes
                // both the selected area and the list entry.
                m_BlockAreaSelection = false;
                SelectedArea = m_editArea;
            }
            finally
            {
                m_BlockAreaSelection = false;
                ASLoadHelper.LoadEnded(SavingAreaString, id);
                if (errMessageNeeded)
                {
                    ShowEtopsError();
                }
            }

            return true;
        }

        /// <summary>
        /// Only the identifiers, IATA code and name of the selected airport are copied into the
        /// area. Clearing the selection and the search string resets the picker for the next entry,
        /// and the states are raised again after the airport list changes.
        /// </summary>
        private void AddAirport()
        {
            m_editArea.Airports.Add(new EEtopsAirport()
            {
                ICAO = m_selectedAirport.Airport.Identifier,
                IATA = m_selectedAirport.Airport.IATA,
                Name = m_selectedAirport.Airport.Name
            });
            SelectedAirport = null;
            AirportSearchString = null;
            RaiseEditStates();
        }

        /// <summary>
        /// Sorts the airports by how well they match the search string and then by identifier;
        /// without a search string they are sorted by identifier only.
        /// </summary>
        private IEnumerable<IAirport> sortAirports(string searchString, IEnumerable<IAirport> airports)
        {
            if (!string.IsNullOrWhiteSpace(searchString))
                return airports.OrderBy(airport => airport.SearchStringMatchWeight(searchString)).ThenBy(airport => airport.Identifier);
            else 
                return airports.OrderBy(airport => airport.Identifier);
        }

        /// <summary>
        /// Any property change on the edit area, such as its name or changed flags, re-evaluates
        /// the enabled states.
        /// </summary>
        private void AreaPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RaiseEditStates();
        }

        /// <summary>
        /// Builds one context page group that holds one page and one group, each titled with the
        /// ETOPS areas resource string. It contains three big buttons bound by property name to the
        /// commands on this instance.
        /// </summary>
        private void CreateRibbon()
        {
            m_ribbonGroup = new ASRibbonContextPageGroup
             { Header = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_DataPage_NavDataGroup_EtopsAreas,
               ContextColor = System.Windows.Media.Colors.Yellow,
               Visibility = Visibility.Visible };
            ARibbonPage m_FPRibbonPage = new ARibbonPage(SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_DataPage_NavDataGroup_EtopsAreas, true);

            ARibbonGroup etopsRibbonGroup = new ARibbonGroup(SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_DataPage_NavDataGroup_EtopsAreas);

            ARibbonBigButtonItem etopsApplyGridChangesButton = new ARibbonBigButtonItem
            {
                Text = "Save",
                LargeImage = Application.Current.FindResource("IconETOPSSave") as System.Windows.Media.ImageSource
            };
            etopsApplyGridChangesButton.CommandBinding = new System.Windows.Data.Binding("SaveAreaCommand") { Source = this };
            // The tooltip text is set here; this method itself binds no key to Save.
            etopsApplyGridChangesButton.ToolTip = "Ctrl + S";

            ARibbonBigButtonItem etopsAddGridChangesButton = new ARibbonBigButtonItem
            {
                Text = "Add",
                LargeImage = Application.Current.FindResource("IconETOPSAdd") as System.Windows.Media.ImageSource
            };
            etopsAddGridChangesButton.CommandBinding = new System.Windows.Data.Binding("AddAreaCommand") { Source = this };

            ARibbonBigButtonItem etopsRemoveGridChangesButton = new ARibbonBigButtonItem
            {
                Text = "Delete",
                LargeImage = Application.Current.FindResource("IconETOPSDelete") as System.Windows.Media.ImageSource
            };
            etopsRemoveGridChangesButton.CommandBinding = new System.Windows.Data.Binding("DeleteAreaCommand") { Source = this };


            // The buttons appear in the order Add, Delete, Save. ChangeRibbonIcons finds them by
            // these Text values, so renaming a button also breaks its icon switching.
            etopsRibbonGroup.Items.Add(etopsAddGridChangesButton);
            etopsRibbonGroup.Items.Add(etopsRemoveGridChangesButton);
            etopsRibbonGroup.Items.Add(etopsApplyGridChangesButton);


            m_FPRibbonPage.Groups.Add(etopsRibbonGroup);
            m_ribbonGroup.Pages.Add(m_FPRibbonPage);

            m_ribbonPageGroups = new ObservableCollection<ASRibbonContextPageGroup>
            {
                m_ribbonGroup
            };
        }

        /// <summary>
        /// Change icons to be displayed correctly in the ribbon.
        /// </summary>
        public void ChangeRibbonIcons(bool isDarkMode)
        {
            // Each icon uses the resource key with a Dark suffix in dark mode and the plain key
            // otherwise, matching the keys used when the ribbon is built.
            System.Windows.Media.ImageSource etopsAddGridChangesButton = isDarkMode ? Application.Current.FindResource("IconETOPSAddDark") as System.Windows.Media.ImageSource : Application.Current.FindResource("IconETOPSAdd") as System.Windows.Media.ImageSource;
            System.Windows.Media.ImageSource etopsRemoveGridChangesButton = isDarkMode ? Application.Current.FindResource("IconETOPSDeleteDark") as System.Windows.Media.ImageSource : Application.Current.FindResource("IconETOPSDelete") as System.Windows.Media.ImageSource;
            System.Windows.Media.ImageSource etopsApplyGridChangesButton = isDarkMode ? Application.Current.FindResource("IconETOPSSaveDark") as System.Windows.Media.ImageSource : Application.Current.FindResource("IconETOPSSave") as System.Windows.Media.ImageSource;

            var pages = from x in m_ribbonGroup.Pages
                        select x;

            // The page and group are found by the literal text "ETOPS Areas", so this depends on
            // the ribbon resource string having that value.
            var page = (from x in pages
                        where x.Text == "ETOPS Areas"
                        select x).First();

            if (page != null)
            {
                var groups = from x in m_ribbonGroup.Pages[0].Groups
                             select x;

                var group = (from x in groups
                             where x.Text == "ETOPS Areas"
                             select x).First();

                foreach (ARibbonBase item in group.Items)
                {
                    if (item.Text == "Add")
                    {
                        ((ARibbonBigButtonItem)item).LargeImage = etopsAddGridChangesButton;

                    }
                    else if (item.Text == "Delete")
                    {
                        ((ARibbonBigButtonItem)item).LargeImage = etopsRemoveGridChangesButton;

                    }
                    else if (item.Text == "Save")
                    {
                        ((ARibbonBigButtonItem)item).LargeImage = etopsApplyGridChangesButton;

                    }
                }
            }

        }

        /// <summary>
        /// A new EtopsAreas is built from the stored names, and the command states are then raised
        /// again. No change notification is raised for Areas itself.
        /// </summary>
        private void ReloadAreas()
        {
            m_areas = new EtopsAreas(m_etopsAreaManager.GetAreaNames());
            RaiseEditStates();
        }

        /// <summary>
        /// Gets and returns the AirportManager instance
        /// </summary>
        public SelnoTix.Domain.Airport.AirportManager AirportManagerInstance
        {
            get
            {
                // Created on first use with the current UTC time and the associated user, then
                // reused for every later airport search.
                if (m_AirportManagerInstance == null)
                {
                    m_AirportManagerInstance =
                        SelnoTix.Domain.Airport.AirportManager.GetInstance(DateTime.UtcNow, AssociatedUser);
                }

                return m_AirportManagerInstance;
            }
        }


        /// <summary>
        /// Will handle the provided exception by logging the exception and displaying a messagebox to the user.
        /// </summary>
        /// <param name="message">Messagebox String</param>
        /// <param name="exception">Exception that needs to be logged</param>
        private static void HandleError(string message, Exception exception)
        {
            // The error is logged through the logger obtained for the ASSubject type, then shown
            // to the user in a modal error box.
            ASLogManager.Instance.GetLogger(typeof(ASSubject)).CriticalError(message, exception);
            WpfMessageBox.Show(message, "Error",
                               MessageBoxButton.OK, SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage.Error);
        }
    }
}
