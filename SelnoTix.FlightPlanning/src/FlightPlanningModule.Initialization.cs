/*
 * Builds the flight planning module from one constructor argument, either an IUser for a new plan
 * or an EFlightSpecification for an existing flight. The constructor stores that argument,
 * resolves the associated user from it, and then builds the view, the view model and a shared
 * layout handler. It also sets the module Key from the flight's Gufi and fills the ribbon content
 * and title. New plans also start a telemetry time sequence and stop the "new flight" timer begun
 * by FlightPlanningModuleSpecification.CreateModule. Content is stored in a WPF dependency
 * property.
 */
using ASConfiguration;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using Infrastructure;
using Infrastructure.BaseClasses;
using SelnoTix.UIInfrastructure.Interfaces;
using System.Windows;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.UIInfrastructure.Services;
using System.Windows.Controls;
using SelnoTix.FlightPlanning.Properties;
using Infrastructure.Interfaces;
using Infrastructure.Utility;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASPerformanceReport;
using System;
using System.IO;
using TelemetryController;
using ASInterfaces.UserInterfaces;
using GalaSoft.MvvmLight.Command;

namespace SelnoTix.FlightPlanning
{
    public partial class FlightPlanningModule : BaseUserDependentModule, IUniqueDataModule, IShouldWarnUserBeforeClosing
    {
        /// <summary>
        /// Backing store for Content, with a default of null. The Content setter also raises
        /// PropertyChanged for "Content".
        /// </summary>
        public static readonly DependencyProperty ContentProp =
            DependencyProperty.Register("Content", typeof(UserControl), typeof(FlightPlanningModule), new PropertyMetadata(null));

        /// <summary>
        /// Holds either an IUser or an EFlightSpecification; both SetAssociatedUser and
        /// InitializeModule branch on its type.
        /// </summary>
        private readonly object m_ConstructorArgument;

        private readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(FlightPlanningModule));

        public FlightPlanningModule(IModuleSpecification specification, object constructorArgument, bool darkMode = false) : base(specification)
        {
            // This must be assigned before the two calls below, because both read it.
            m_ConstructorArgument = constructorArgument;
            SetAssociatedUser();
            InitializeModule(darkMode);
            // put flightplanning module in focus
            Infrastructure.Utility.KeyboardEventListener.Instance.SetFocusedModule(this);
        }

        private void SetAssociatedUser()
        {
            if (m_ConstructorArgument is IUser)
            {
                var user = (IUser)m_ConstructorArgument;
                AssociatedUser = user;
            }
            else
            {
                // This is a direct cast, so an argument of any other type throws
                // InvalidCastException. A null argument passes the cast and then throws when .User
                // is read.
                var flightSpecification = (EFlightSpecification)m_ConstructorArgument;
                AssociatedUser = flightSpecification.User;
            }

            if (AssociatedUser != null)
            {
                // The value is discarded; the line exists only to evaluate the UserSettings getter
                // for this user.
                _ = EApplication.UserInstance(AssociatedUser).UserSettings;
            }
        }

        public void InitializeModule(bool darkMode = false)
        {
            //Track User
            Guid identifierForPanelGeneration = Guid.NewGuid();
            // A single Guid names the telemetry sequence and is later stored on the new flight as
            // TelemetryIdentifier, so both refer to the same sequence.
            if (m_ConstructorArgument is IUser) //this is a new plan
            {
                Telemetry.StartTimeSequence(identifierForPanelGeneration, "Create new flight", (IUser)m_ConstructorArgument);
                Telemetry.TrackTimeSequence(identifierForPanelGeneration, "Begin", (IUser)m_ConstructorArgument, DateTime.Now);
            }

            // Upgrade copies settings from a previous version. The flag is then cleared and saved
            // so later starts skip the upgrade.
            if (Properties.Settings.Default.UpdateSettings)
            {
                //Update Settings from previous versions, Note: implicit saving seems not working when 
                //This application is running on another machien than the development machine.
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpdateSettings = false;
                Properties.Settings.Default.Save();
            }

            // Create panels and views that display the panels.
            var fileIO = new Layout.DataModel.FileIO();
            // Layouts are kept in a FlightPlanningViews subfolder of the user interface
            // persistence folder. The same handler is inserted into both the view and the view
            // model.
            var pathToLayoutDirectory = Path.Combine(ASApplicationSettings.GetUserInterfacePersistenceFolder(), "FlightPlanningViews");
            var layoutsProvider = new Layout.DataModel.LayoutsProvider(fileIO, pathToLayoutDirectory);
            var layoutHanlder = new Layout.LayoutHandler(layoutsProvider);
            if (m_ConstructorArgument is IUser)
            {
                s_Log.Debug("Initializing flight view");
                var flightView = new FlightView();
                flightView.Insert(layoutHanlder);
                Content = flightView;

                s_Log.Debug("Initializing flight view model");
                var viewModel = new FlightViewModel(this, darkMode);
                viewModel.Insert(layoutHanlder);

                EFlightSpecification flightSpecification = viewModel.Flight;
                // Key starts empty so it is defined even when the view model yields no flight.
                Key = "";
                if (flightSpecification != null)
                {
                    Key = flightSpecification.Gufi.ToString();
                    // This stops the timer that CreateModule started under the shared
                    // StartNewFlightPlanGuid. It then starts a per-flight timer keyed by this
                    // flight's Gufi.
                    PerformanceReportLogger.Stop(PerformanceReportLogger.StartNewFlightPlanGuid, PerformanceActionType.GenericAction, $"New flight via NewFlightPlan button - Gufi:{flightSpecification.Gufi}"); //Time to click button
                    PerformanceReportLogger.Start(flightSpecification.Gufi, PerformanceActionType.Create, "New flight via NewFlightPlan button until meessage due 'Uploaded to BraraFen'"); //Time it takes to initialize Flightplanning
                    flightSpecification.TelemetryIdentifier = identifierForPanelGeneration;
                }

                Content.DataContext = viewModel;
                RibbonContent = viewModel.RibbonItems;
                RibbonContextTitle = "New Flight Planning";
            }
            else if (m_ConstructorArgument is EFlightSpecification)
            {
                var flightSpecification = (EFlightSpecification)m_ConstructorArgument;

                var flightView = new FlightView();
                flightView.Insert(layoutHanlder);
                Content = flightView;
                var viewModel = new FlightViewModel(this, flightSpecification, darkMode);
                viewModel.Insert(layoutHanlder);

                Content.DataContext = viewModel;
                RibbonContent = viewModel.RibbonItems;
                RibbonContextTitle = "Flight Planning";
                // The "is" test above fails for null, so in this branch Key is always the flight's
                // Gufi as a string.
                Key = flightSpecification != null ? flightSpecification.Gufi.ToString() : "";
            }
        }

        public override UserControl Content
        {
            // The dependency property is registered with type UserControl, so this cast holds for
            // any value set through the setter.
            get { return (UserControl)GetValue(ContentProp); }
            set { SetValue(ContentProp, value); RaisePropertyChanged("Content"); }
        }
    }
}
