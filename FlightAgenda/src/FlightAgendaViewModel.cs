/*
 * Drives the flight agenda screen. It loads an agenda of flight rows from a repository and lets
 * the user add, delete and bulk-edit rows, save them, and upload calculated flights to a
 * scheduled-flight web service. The constructor creates the commands before the ribbon, because
 * the ribbon buttons capture those command instances. Upload runs on a BackgroundWorker. It saves
 * the agenda, expands its rows through FlightAgendaCalculator into flight specifications, and maps
 * them to the newer service's Flight objects or to legacy clsUploadFlight records, depending on a
 * per-user feature flag. A separate command starts an external auto-dispatch process when the
 * user's license allows it.
 */
using SelnoTix.Controller.RouteDataController;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using SelnoTix.Foundation.BeldeZa.LegacyScheduledFlightServiceReference;
using SelnoTix.Foundation.BeldeZa.ScheduledFlightServiceReference;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.UIInfrastructure.Ribbon;
using SelnoTix.UIUtilities.ASMessageBox;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASIoUtility;
using ASFlightAgenda;
using ASFlightAgenda.Entity;
using ASInterfaces.UserInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using MessageBoxImage = SelnoTix.UIUtilities.ASMessageBox.MessageBoxImage;
using ConfigurationUtilities;
using GalaSoft.MvvmLight.Command;
using SelnoTix.Domain.ASMediator;
using ASFlightAgenda.Mediator;
using System.Linq;

namespace FlightAgenda.ViewModels
{
    public class FlightAgendaViewModel : ASMainViewModelBase, IDisposable
    {
        /// <summary>
        /// _log records save and upload warnings, while s_Log is used by the static license check
        /// and the process launcher for critical and fatal errors.
        /// </summary>
        private static readonly ASLog _log =
            ASLogManager.Instance.GetLogger(typeof(FlightAgendaViewModel));
        private static ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(FlightAgendaViewModel));

        /// <summary>
        /// Held as the concrete type because the constructor casts the manager's repository with
        /// `as`, so a different implementation would leave this null.
        /// </summary>
        private readonly MFlightAgendaRepository _repository;
        private readonly IMRPLRepository _rplRepository;
        private RelayCommand _addCommand;
        /// <summary>
        /// Header values for bulk editing: they are written through to every row when set, but
        /// never read back from the rows, so they can disagree with rows edited one by one
        /// afterwards.
        /// </summary>
        private string _allDays;
        private DateTime? _allFromDate;
        private DateTime? _allToDate;

        private RelayCommand _deleteCommand;
        private IEFlightAgenda _flightAgenda;
        private bool _isBusy;
        private RelayCommand<IUser> _openRplFileCommand;

        private RelayCommand<IUser> _saveFlightAgendaCommand;
        /// <summary>
        /// Bound from the view's multi-selection; ExecuteDeleteCommand dereferences it, so it must
        /// be non-null when Delete runs.
        /// </summary>
        private IList _selectedFlightAgandaItems;
        /// <summary>
        /// Computed once in the constructor, so a license change is not seen until the view model
        /// is created again.
        /// </summary>
        private bool _autoDispatchAllow;
        private RelayCommand _upLoadToFlightLogCommand;
        private CFlightAgendaRouteDataController _routeController;

        public FlightAgendaViewModel(IUserDependentModule module)
            : base(module)
        {
            // The commands must exist before CreateRibbonContent runs, because the ribbon buttons
            // receive the instances read from these properties; building the ribbon first would
            // bind null commands.
            SaveFlightAgendaCommand = new RelayCommand<IUser>(ExecuteSaveFlightCommand);
            UpLoadToFlightLogCommand = new RelayCommand(ExecuteUploadToFlightLogCommand, CanExecute);

            AddCommand = new RelayCommand(ExecuteAddCommand);
            DeleteCommand = new RelayCommand(ExecuteDeleteCommand);

            Title = "Flight Agenda";

            module.RibbonContent.Add(CreateRibbonContent());

            // The resolved manager must be a non-null IMFlightAgendaManager, otherwise the next
            // line throws NullReferenceException and construction fails.
            IMFlightAgendaManager mFlightAgendaManager = ASConfiguration.EApplication
                .UserInstance(module.AssociatedUser).ResolveManager(
                    typeof(IMFlightAgendaManager)) as IMFlightAgendaManager;
            _repository = mFlightAgendaManager.GetFlightAgendaRepository() as MFlightAgendaRepository;
            // Loads the agenda with an empty-string key; this instance is what every bulk setter
            // and command then works on.
            FlightAgenda = _repository.GetData("");

            _rplRepository = mFlightAgendaManager.GetRPLRepository();

            _routeController = new CFlightAgendaRouteDataController(module.AssociatedUser);
            // The license check swallows its own failures and returns false, so it cannot abort
            // the constructor.
            _autoDispatchAllow = AutoDispatchModuleIsLicensed(module.AssociatedUser);
        }

        /// <summary>
        /// Each read builds a new RelayCommand; the ribbon reads it once, so that button keeps one
        /// instance whose can-execute follows _autoDispatchAllow.
        /// </summary>
        public ICommand CalculateScheduleCommand =>
            new RelayCommand(() => { LaunchAutoUpload(); }, () => CanAutoUpload());

        private bool CanAutoUpload()
        {
            return _autoDispatchAllow;
        }

        /// <summary>
        /// Locates ASAutoDispatchWorker.exe, tells the user when it is absent, and otherwise starts
        /// it with the user name as one quoted argument; any exception is shown and logged rather
        /// than rethrown.
        /// </summary>
        public void LaunchAutoUpload()
        {
            try
            {
                ASDirectory workerDir =
                    ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GetProgramFilesDir(
                        PPSPrograms.ASAutoDispatchWorker);
                // If the key is present with any value, even an empty one, the worker folder is
                // redirected to a build output path reached by walking five directories up from
                // this assembly's folder.
                if (ConfigurationManager.AppSettings["UseASAutoDispatchWorkerFromTFS"] != null)
                {
                    string _asAutoDispatchWorkerPath =
                        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    workerDir = new ASDirectory(string.Format(
                        "{0}\\..\\..\\..\\..\\..\\Backend Service Interfaces\\ASAutoDispatchService.root\\ASAutoDispatchWorker\\bin\\Debug",
                        _asAutoDispatchWorkerPath));
                }

                string exe = Path.Combine(workerDir.Path, "ASAutoDispatchWorker.exe");

                // Both the folder and the executable must exist, or the user gets a message and no
                // process is started.
                if (!workerDir.Exists || !File.Exists(exe))
                {
                    WpfMessageBox.Show("Auto dispatcher is not installed on this system",
                        "AutoDispatch not found", MessageBoxButton.OK);
                    return;
                }

                // Quoting the whole argument keeps names with spaces as one argument, and embedded
                // quotes are escaped with a backslash. For example, user name ab"c gives the
                // argument "username=ab\"c", and a null name gives "username=".
                var dispatchProcess = new Process
                {
                    StartInfo =
                    {
                        Arguments = string.Format("\"username={0}\"",
                            (AssociatedUser.UserNameString ?? string.Empty).Replace("\"", "\\\"")),
                        FileName = exe,
                    }
                };

                // The process is started without waiting for it or reading an exit code, so
                // failures inside the worker are not reported here.
                dispatchProcess.Start();
            }
            catch (Exception e)
            {
                WpfMessageBox.Show("Unknown error while trying to launch PPS AutoDispatch. Please contact support");
                s_Log.CriticalError("Exception while launching auto upload", e);
            }
        }

        public RelayCommand UpLoadToFlightLogCommand
        {
            get { return _upLoadToFlightLogCommand; }
            set
            {
                if (_upLoadToFlightLogCommand == value)
                {
                    return;
                }

                _upLoadToFlightLogCommand = value;
                RaisePropertyChanged("UpLoadToFlightLogCommand");
            }
        }

        /// <summary>
        /// Reference comparison skips notification when the same agenda instance is assigned again;
        /// the bulk setters below iterate whichever instance is current.
        /// </summary>
        public IEFlightAgenda FlightAgenda
        {
            get { return _flightAgenda; }
            set
            {
                if (_flightAgenda == value)
                {
                    return;
                }

                _flightAgenda = value;
                RaisePropertyChanged("FlightAgenda");
            }
        }

        public RelayCommand<IUser> SaveFlightAgendaCommand
        {
            get { return _saveFlightAgendaCommand; }
            set
            {
                if (_saveFlightAgendaCommand == value)
                {
                    return;
                }

                _saveFlightAgendaCommand = value;
                RaisePropertyChanged("SaveFlightAgendaCommand");
            }
        }

        public DateTime? AllToDate
        {
            get { return _allToDate; }
            set
            {
                if (_allToDate == value)
                {
                    return;
                }

                _allToDate = value;
                RaisePropertyChanged("AllToDate");

                // Setting the header back to null only changes the header; rows keep the dates
                // they already hold.
                if (_allToDate == null)
                {
                    return;
                }

                // Every row receives the same date, overwriting its own value; rows added later
                // are not touched until the header value changes again.
                foreach (IEFlightAgendaItem agendaItem in FlightAgenda.Flights)
                    agendaItem.ToDate = (DateTime) _allToDate;
            }
        }

        public DateTime? AllFromDate
        {
            get { return _allFromDate; }
            set
            {
                if (_allFromDate == value)
                {
                    return;
                }

                _allFromDate = value;
                RaisePropertyChanged("AllFromDate");

                if (_allFromDate == null)
                {
                    return;
                }

                foreach (IEFlightAgendaItem agendaItem in FlightAgenda.Flights)
                    agendaItem.FromDate = (DateTime) _allFromDate;
            }
        }

        public string AllDays
        {
            get { return _allDays; }
            set
            {
                if (_allDays == value)
                {
                    return;
                }

                _allDays = value;
                RaisePropertyChanged("AllDays");

                if (string.IsNullOrEmpty(_allDays))
                {
                    return;
                }

                // The all-zero seven-character value is kept in the header but not pushed to rows,
                // so rows keep their own day patterns. Any other non-empty string, of any length,
                // is copied to every row unchanged.
                if (_allDays == "0000000")
                {
                    return;
                }

                foreach (IEFlightAgendaItem agendaItem in FlightAgenda.Flights)
                    agendaItem.Days = _allDays;
            }
        }

        public RelayCommand AddCommand
        {
            get { return _addCommand; }
            set
            {
                if (_addCommand == value)
                {
                    return;
                }

                _addCommand = value;
                RaisePropertyChanged("AddCommand");
            }
        }

        public RelayCommand DeleteCommand
        {
            get { return _deleteCommand; }
            set
            {
                if (_deleteCommand == value)
                {
                    return;
                }

                _deleteCommand = value;
                RaisePropertyChanged("DeleteCommand");
            }
        }

        public IList SelectedFlightAgandaItems
        {
            get { return _selectedFlightAgandaItems; }
            set
            {
                if (_selectedFlightAgandaItems == value)
                {
                    return;
                }

                _selectedFlightAgandaItems = value;
                RaisePropertyChanged("SelectedFlightAgandaItems");
            }
        }

        /// <summary>
        /// The view binds to this flag; ExecuteUploadToFlightLogCommand sets it before starting the
        /// worker and clears it on completion, whether or not the upload failed.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy == value)
                {
                    return;
                }

                _isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        private void ExecuteDeleteCommand()
        {
            if (WpfMessageBox.Show("Delete items?", "Delete warning", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }

            IList agendaItems = SelectedFlightAgandaItems;
            ObservableCollection<IEFlightAgendaItem> flights = FlightAgenda.Flights;
            // The loop tests the selection list, not Flights, so it ends only because removing a
            // row from Flights also drops it from the bound selection; each pass removes the first
            // remaining selected item. If a selected item is not in Flights, IndexOf returns -1
            // and RemoveAt throws ArgumentOutOfRangeException.
            while (agendaItems.Count > 0)
            {
                int index = flights.IndexOf((IEFlightAgendaItem) agendaItems[0]);
                flights.RemoveAt(index);
            }
        }

        private void ExecuteAddCommand()
        {
            // New rows do not pick up the current All* header values; those are applied only at
            // the moment a header value changes.
            FlightAgenda.Flights.Add(new EFlightAgendaItem());
        }

        /// <summary>
        /// Upload is allowed unconditionally while the new web service is off; with it on, both the
        /// configured user name and password must be non-empty. Configuration is fetched on every
        /// evaluation, so settings changes count the next time the command re-queries.
        /// </summary>
        private bool CanExecute()
        {
            if (ConfigurationHelper.GetConfiguration(AssociatedUser).Features.UseNewWebserviceBool)
            {
                string username = ConfigurationHelper.GetConfiguration(AssociatedUser).FlightAgenda.User;
                string password = ConfigurationHelper.GetConfiguration(AssociatedUser).FlightAgenda.Password;

                if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
                {
                    return false;
                }
            }

            return true;
        }

        private void ExecuteUploadToFlightLogCommand()
        {
            IsBusy = true;

            var worker = new BackgroundWorker();
            worker.DoWork += (sender, args) =>
            {
                // Saving comes before calculation, so a save failure ends DoWork before anything
                // is uploaded and reaches the user through args.Error.
                _repository.Save(FlightAgenda);
                // The calculator expands agenda rows into individual flight specifications;
                // FlightAgenda.Flights is read here on the worker thread.
                IEnumerable<IEFlightListSpecification> flights = 
                    new FlightAgendaCalculator().Calculate(FlightAgenda.Flights);

                // The flag is read again here rather than reused from CanExecute, and it selects
                // which service and mapping are used.
                if (ConfigurationHelper.GetConfiguration(AssociatedUser).Features.UseNewWebserviceBool)
                {
                    var uploadFlightList = CreateScheduledUploadFlightList(flights).ToArray();
                    FlightChanges retval = null;

                    // Wait blocks the worker thread until the async upload finishes, so DoWork
                    // does not complete early; a service exception arrives wrapped in
                    // AggregateException and becomes args.Error.
                    Task.Run(async () =>
                    {
                        string username =
                            ConfigurationHelper.GetConfiguration(AssociatedUser).FlightAgenda.User;
                        string password =
                            ConfigurationHelper.GetConfiguration(AssociatedUser).FlightAgenda.Password;

                        // The using block disposes the service client once the awaited upload has
                        // returned or thrown.
                        using (IScheduledFlightService service =
                            WebServiceFactoryFacade.GetScheduledFlightService())
                        {
                            retval =
                                await service.UploadScheduledFlightsAsync(username, password, AssociatedUser.CurrentAccount.Name,
                                    uploadFlightList);
                        }
                    }).Wait();
                }
                else
                {
                    var uploadFlightList = CreateLegacyScheduledUploadFlightList(flights);
                    UploadFlightsResponse retval = null;

                    Task.Run(async () =>
                    {
                        using (ILegacyScheduledFlightService service =
                            WebServiceFactoryFacade.GetLegacyScheduledFlightService())
                        {
                            retval =
                                await service.UploadFlightsAsync(AssociatedUser.CurrentAccount.Name,
                                    uploadFlightList);
                        }
                    }).Wait();
                }
            };

            // Runs after DoWork ends, whether it succeeded or threw; IsBusy is reset first so the
            // busy state ends in both cases.
            worker.RunWorkerCompleted += (sender, args) =>
            {
                IsBusy = false;

                if (args.Error == null)
                {
                    WpfMessageBox.Show("Schedule flights uploaded", Title, MessageBoxButton.OK);
                }
                else
                {
                    // The whole exception, including any inner exception wrapped by Wait, goes to
                    // the log, while the dialog shows only the outer message.
                    _log.Warning("Error uploading flights", args.Error);
                    WpfMessageBox.Show(args.Error.Message, "Error uploading flights", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Maps each specification to one Flight with exactly two airports, departure first and
        /// then arrival, both given as ICAO codes, plus one crew entry of type PIC;
        /// AutomaticProcessing is set on every flight. An empty input gives an empty list, and the
        /// upload call still runs with it.
        /// </summary>
        private List<Flight> CreateScheduledUploadFlightList(IEnumerable<IEFlightListSpecification> flights)
        {
            var uploadFlight = new List<Flight>();
            foreach (IEFlightListSpecification flight in flights)
            {
                var flightItem = new Flight();
                var airports = new List<Airport>();
                var depAirport = new Airport { Type = AirportType.Departure, Icao = flight.DepartureAirport };
                airports.Add(depAirport);
                var arrAirport = new Airport { Type = AirportType.Arrival, Icao= flight.ArrivalAirport };
                airports.Add(arrAirport);
                flightItem.Airports = airports.ToArray();
                flightItem.AircraftRegistration = flight.Aircraft;
                flightItem.ScheduledTimeOfDeparture = flight.Std;
                flightItem.ScheduledTimeOfArrival = flight.Sta;
                flightItem.CommercialFlightNumber = flight.FlightNumber;
                var crew = new List<Crew>();
                var pic = new Crew() { Type = "PIC", Code = flight.Pic};
                crew.Add(pic);
                flightItem.Crew = crew.ToArray();
                flightItem.AutomaticProcessing = true;
                uploadFlight.Add(flightItem);
            };
            return uploadFlight;
        }

        /// <summary>
        /// Legacy records carry the same fields flat; PPSNAME repeats the current account name on
        /// every record, and that name is also passed separately to UploadFlightsAsync.
        /// </summary>
        private ArrayOfClsUploadFlight CreateLegacyScheduledUploadFlightList(IEnumerable<IEFlightListSpecification> flights)
        {
            var uploadFlight = new ArrayOfClsUploadFlight();
            foreach (IEFlightListSpecification flight in flights)
            {
                var legacyFlight = new clsUploadFlight
                {
                    DEP = flight.DepartureAirport,
                    DEST = flight.ArrivalAirport,
                    ACFT = flight.Aircraft,
                    STD = flight.Std,
                    STA = flight.Sta,
                    FLT = flight.FlightNumber,
                    PPSNAME = AssociatedUser.CurrentAccount.Name,
                    CMD = flight.Pic
                };

                uploadFlight.Add(legacyFlight);
            };

            return uploadFlight;

        }

        private void ExecuteSaveFlightCommand(IUser user)
        {
            try
            {
                // The save uses this view model's repository and current agenda; failures are
                // logged and shown in a dialog, not rethrown.
                _repository.Save(FlightAgenda);
            }
            catch (Exception exception)
            {
                _log.Warning("Error saving flight agenda", exception);
                WpfMessageBox.Show(exception.Message,
                    "Error saving flight agenda", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Builds one context page with two groups: Save, Upload and Calculate-and-Upload, then Add
        /// Row and Delete Row. Buttons keep the command instances current at this moment, so
        /// assigning new commands to the properties later would not reach the ribbon.
        /// </summary>
        private ASRibbonContextPageGroup CreateRibbonContent()
        {
            var contextGroup = new ASRibbonContextPageGroup
            {
                Header = "Flight Agenda",
                ContextColor = Colors.LightSkyBlue
            };

            var flightAgendaPage = new ARibbonPage("Flight Agenda", true);

            #region Flight Agenda page

            var flightAgendaGroup = new ARibbonGroup("Flight Agenda");
            // FindResource throws when a key is missing from the application resources, and the
            // `as` cast gives a null image when the resource has another type.
            var saveImage = Application.Current.FindResource("FlightAgendaSave") as ImageSource;
            var uploadImage = Application.Current.FindResource("FlightAgendaUpload") as ImageSource;
            var calculateUploadImage =
                Application.Current.FindResource("FlightAgendaCalculateUpload") as ImageSource;

            flightAgendaGroup.Items.Add(new ARibbonBigButtonItem("Save\nAgenda",
                SaveFlightAgendaCommand, saveImage));
            var uploadToFlightLogButton = new ARibbonBigButtonItem("Upload To Flight List",
                UpLoadToFlightLogCommand,
                uploadImage);
            // The tooltip is set only under the new web service, the only case in which CanExecute
            // can disable this button.
            if (ConfigurationHelper.GetConfiguration(AssociatedUser).Features.UseNewWebserviceBool)
            {
                uploadToFlightLogButton.ToolTip = "If disabled - Missing Credentials settings in Corporate Data - Flight Agenda configuration";
            }
            flightAgendaGroup.Items.Add(uploadToFlightLogButton);
            flightAgendaGroup.Items.Add(new ARibbonBigButtonItem("Calculate and Upload",
                CalculateScheduleCommand, calculateUploadImage));
            var editGroup = new ARibbonGroup("Edit Flight Agenda");
            var addRowImage = Application.Current.FindResource("FlightAgendaAddRow") as ImageSource;
            var deleteRowImage = Application.Current.FindResource("FlightAgendaDeleteRow") as ImageSource;
            editGroup.Items.Add(new ARibbonBigButtonItem("Add\nRow", AddCommand, addRowImage));
            editGroup.Items.Add(new ARibbonBigButtonItem("Delete\nRow", DeleteCommand,
                deleteRowImage));

            flightAgendaPage.Groups.Add(flightAgendaGroup);
            flightAgendaPage.Groups.Add(editGroup);

            #endregion

            contextGroup.Pages.Add(flightAgendaPage);

            return contextGroup;
        }
        /// <summary>
        /// A missing license, missing module data or any exception all yield false, which keeps the
        /// Calculate and Upload button disabled; the exception message is logged as fatal but not
        /// shown to the user.
        /// </summary>
        private static bool AutoDispatchModuleIsLicensed(IUser user)
        {
            try
            {
                IUserLicense userLicense =
                    ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(user,
                        true);
                if ((userLicense != null) && (userLicense.LicensedModules != null))
                {
                    return userLicense.LicensedModules.AutoDispatch;
                }

                return false;
            }
            catch (Exception xcp)
            {
                s_Log.FatalErrorFormat("An exception occurred while checking AutoDispatch license data. '{0}'",
                    xcp.Message);
                return false;
            }
        }
        /// <summary>
        /// Only the route controller is released, and the null-conditional call tolerates a
        /// controller that was never created.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _routeController?.Dispose();
            }
        }
        public void Dispose()
        {
            Dispose(true);     
            // Suppresses finalization after explicit disposal, as the standard pattern expects for
            // derived types that add a finalizer.
            GC.SuppressFinalize(this);
        }
    }
}
