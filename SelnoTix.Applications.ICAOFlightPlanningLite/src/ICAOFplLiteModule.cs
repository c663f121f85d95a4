using ASInterfaces.UserInterfaces;
using Infrastructure.BaseClasses;
using SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels;
using SelnoTix.Applications.ICAOFlightPlanningLite.Views;
using SelnoTix.UIInfrastructure.Interfaces;

namespace SelnoTix.Applications.ICAOFlightPlanningLite
{
    /// <summary>
    /// The ICAO FPL lite form as a shell module: the form view on its view model, with the view
    /// model's ribbon items.
    /// </summary>
    public class ICAOFplLiteModule : BaseUserDependentModule
    {
        public ICAOFplLiteModule(IModuleSpecification spec, IUser user)
            : base(spec, user)
        {
            var viewModel = new MainICAOLiteViewModel(this);
            Content = new MainICAOFPLView { DataContext = viewModel };
            RibbonContent = viewModel.RibbonItems;
            RibbonContextTitle = viewModel.Title;
        }

        public MainICAOLiteViewModel ViewModel
        {
            get { return (MainICAOLiteViewModel)Content.DataContext; }
        }
    }
}
