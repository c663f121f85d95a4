/*
 * Builds the Flight Agenda module for one user, along with the ribbon button that launches it. The
 * module constructor creates the ribbon collection first, then the view model, then the view bound
 * to that model. ViewModel reads the model back from the view's DataContext, and Dispose hands
 * disposal to it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using ASInterfaces.UserInterfaces;
using FlightAgenda.ViewModels;
using FlightAgenda.Views;
using Infrastructure.BaseClasses;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.UIInfrastructure.Ribbon;

namespace FlightAgenda
{
    /// <summary>
    /// The Flight Agenda tab of a user: the agenda grid and its ribbon context page, which the view
    /// model adds to the module's ribbon content.
    /// </summary>
    public class FlightAgendaModule : BaseUserDependentModule, ISharedDataDependentModule
    {
        public FlightAgendaModule(IModuleSpecification spec, IUser user)
            : base(spec, user)
        {
            // Created before the view model, which is handed this module and so may reach
            // RibbonContent while it is being built.
            RibbonContent = new ObservableCollection<ASRibbonContextPageGroup>();
            var viewModel = new FlightAgendaViewModel(this);
            Content = new FlightAgendaView { DataContext = viewModel };
            // Read after the view model exists, since the title comes from it.
            RibbonContextTitle = viewModel.Title;
        }

        public FlightAgendaViewModel ViewModel
        {
            // Throws InvalidCastException if the view's DataContext is ever set to another type.
            get { return (FlightAgendaViewModel)Content.DataContext; }
        }

        public override void Dispose()
        {
            ViewModel.Dispose();
        }
    }

    /// <summary>The ribbon button "Open Flight Agenda" (Home page, Flight Planning group), one per user.</summary>
    public class FlightAgendaModuleSpecification : UserDependentModuleSpecificationBase
    {
        public override bool IsSingleton
        {
            get { return true; }
        }

        public override bool CanExecute
        {
            get { return true; }
        }

        public override IModule CreateModule(IUser user)
        {
            return new FlightAgendaModule(this, user);
        }

        public override ModuleLaunchDefinition LaunchDefintion
        {
            get
            {
                // A new definition is built on every read. The line break splits the button title
                // over two lines, and FindResource throws if IconFlightAgenda is not among the
                // application's resources.
                return new RibbonLaunchDefinition
                {
                    ButtonTitle = "Open\nFlight Agenda",
                    GroupName = RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup,
                    Image = Application.Current.FindResource("IconFlightAgenda") as ImageSource,
                    PageName = RibbonStringResources.Ribbon_HomePage,
                    UserChildTemplate = RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup_NewFlightPlanItem_User
                };
            }
        }
    }
}
