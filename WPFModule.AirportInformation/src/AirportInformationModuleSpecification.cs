/*
 * Registers the airport information module and builds its views. The specification supplies a
 * ribbon button, and for child windows it builds a module on one airport and returns only its
 * wrapper view. Each module joins a data access manager, a popup handler and the airport view
 * model into a main view. It registers the data template of that view and wraps the result, so a
 * closing popup reaches the wrapper's exit handler.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ASInterfaces.UserInterfaces;
using Infrastructure.BaseClasses;
using MvvmFoundation;
using MvvmFoundation.ModuleIntegration;
using SelnoTix.UIInfrastructure.Interfaces;
using WPFModule.AirportInformation.PopupHandling;
using WPFModule.AirportInformation.Resources;
using WPFModule.AirportInformation.Services;
using WPFModule.AirportInformation.Services.DataAccess;
using WPFModule.AirportInformation.ViewModels;
using StringRessources = SelnoTix.FlightPlanningViewBaseClasses;

namespace WPFModule.AirportInformation
{
    /// <summary>
    /// The airport information module, registered under LocalizedText.ModuleName: a ribbon button opens it in a tab,
    /// and the shell and the flight planning open it over themselves as a child window on one airport.
    /// </summary>
    public class AirportInformationModuleSpecification : UserDependentModuleSpecificationBase, IModuleRunAsChildWindowSpecification
    {
        public override ModuleLaunchDefinition LaunchDefintion
        {
            get
            {
                // A new definition is built on each read. The icon is null when no WPF application
                // is running or when the resource is missing.
                return new RibbonLaunchDefinition
                {
                    PageName = StringRessources.RibbonStringResources.Ribbon_DataPage,
                    GroupName = StringRessources.RibbonStringResources.Ribbon_DataPage_AirportInfoGroup,
                    ButtonTitle = "Airport\nInformation",
                    Image = Application.Current?.TryFindResource("IconAirportInformation") as ImageSource
                };
            }
        }

        public override bool CanExecute
        {
            get { return true; }
        }

        public override IModule CreateModule(IUser user)
        {
            // Opened from the ribbon with no airport preselected and the current UTC time.
            return new AirportInformationModule(this, user, null, DateTime.UtcNow);
        }

        /// <summary>The airports as of the time, the one of the ICAO code shown.</summary>
        public MvvmModuleWrapperView CreateChildWindowView(IUser user, string icao, DateTime time)
        {
            // The module builds its whole view in its constructor, so its Content is ready to
            // return at once.
            return (MvvmModuleWrapperView)new AirportInformationModule(this, user, icao, time).Content;
        }
    }

    /// <summary>The module of one user: the wrapper view around the airport information view.</summary>
    internal class AirportInformationModule : BaseUserDependentModule
    {
        public AirportInformationModule(IModuleSpecification specification, IUser user, string icao, DateTime time) : base(specification, user)
        {
            var dataAccessManager = new DataAccessManager(new DataProvider(user), new DataObjectManager());
            // Called with the given time before the view model exists, and its out value is
            // discarded.
            dataAccessManager.GetAirportList(time, out _);
            var popupHandler = new PopupHandler();
            var viewModel = new AirportInformationViewModel(dataAccessManager, popupHandler);
            if (!string.IsNullOrEmpty(icao))
            {
                // With no ICAO code, as from the ribbon, no airport is loaded up front.
                viewModel.LoadAirport(icao);
            }

            var viewModels = new ViewModelCollection();
            viewModels.AddViewModel(viewModel);
            var mainView = new MainView(new MainViewModel(viewModels));
            var dataTemplateManager = new DataTemplateManager();
            // The template that maps the view model type to AirportInformationView is registered
            // before the initial view model is chosen, so the chosen model renders as that view.
            dataTemplateManager.Init(mainView);
            dataTemplateManager.RegisterDataTemplate(typeof(AirportInformationViewModel), typeof(Views.AirportInformationView));
            mainView.SetInitialViewModel();

            var wrapperViewModel = new MvvmModuleWrapperViewModel { ModuleMode = EModuleMode.PPS };
            wrapperViewModel.Init(this, mainView, LocalizedText.AirportInformationView_Title);
            var exitHandler = new ExitHandler();
            // A closing popup is passed on to the exit handler that the wrapper view is built
            // with.
            popupHandler.ClosePopup += sender => exitHandler.RaiseExit(sender);
            Content = new MvvmModuleWrapperView(wrapperViewModel, exitHandler);
        }
    }

    /// <summary>Shows the airport information view model.</summary>
    internal class MainViewModel : AbstractMainViewModel
    {
        public MainViewModel(ViewModelCollection viewModels) : base(viewModels)
        {
        }

        /// <summary>
        /// Nothing needs building or tearing down here, because the module constructor creates the
        /// view model.
        /// </summary>
        public override void BuildUpViewModel()
        {
        }

        public override void SetInitialViewModel()
        {
            // Picks the single view model in the collection by its type.
            CurrentViewModel = (IViewModel)ViewModels.GetViewModel(typeof(AirportInformationViewModel));
        }

        public override void TearDownViewModel()
        {
        }
    }
}
