/*
 * Hosts the ETOPS area screen as a user-dependent module. The constructor builds the view model
 * (handing it this module), creates the view, binds the view to the view model and exposes the
 * view model's ribbon items as ribbon content. Closing the module always asks for a warning.
 */
using System.Windows;
using ASInterfaces.UserInterfaces;
using SelnoTix.UIInfrastructure.Interfaces;
using Infrastructure.BaseClasses;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;

namespace SelnoTix.EtopsAreaManager
{
    public class EtopsAreaModule : BaseUserDependentModule, ISharedDataDependentModule, IShouldWarnUserBeforeClosing
    {
        public EtopsAreaModule(IModuleSpecification spec, IUser user)
            : base(spec, user)
        {
            var viewModel = new EtopsAreaViewModel(this);
            viewModel.Title = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_DataPage_NavDataGroup_EtopsAreas;
            Content = new EtopsAreaView();
            // The ViewModel property reads the view model back from this DataContext, so it must
            // be set before that property is used.
            Content.DataContext = viewModel;
            RibbonContent = viewModel.RibbonItems;

            RibbonContextTitle = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_DataPage_NavDataGroup_EtopsAreas;
        }

        #region properties

        public EtopsAreaViewModel ViewModel
        {
            // A direct cast: if DataContext is later replaced with another type, this throws
            // InvalidCastException; if it is null, this returns null.
            get { return (EtopsAreaViewModel)Content.DataContext; }
        }

        #endregion

        #region interface IShouldWarnUserBeforeClosing

        public bool ShouldWarnUserBeforeClosing()
        {
            // Returns true regardless of any state of the view model.
            return true;
        }

        #endregion
    }
}
