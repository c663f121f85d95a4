/*
 * Describes the draft flight module to the host: the environment checks to run for a user, an
 * "open flight plan" button on the home page's flight planning ribbon group, and a factory that
 * builds a DraftFlightModule. CanExecute is always true, so only the checks can stop a launch.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.UIInfrastructure.Interfaces;
using Infrastructure.BaseClasses;
using Infrastructure.EnviromenteCheck;
using Infrastructure.Interfaces;
using System.Collections.Generic;

namespace SelnoTix.FlightPlanning
{
    public class DraftFlightModuleSpecification : UserDependentModuleSpecificationBase
    {
        public DraftFlightModuleSpecification()
        {
        }

        public override IEnumerable<IEnviromenteCheck> GenerateEnviromenteChecks(IUser user)
        {
            // Two checks are run: the navigation connection, and corporate data for the user's
            // current account. The user must be non-null, because CurrentAccount is read from it.
            return new List<IEnviromenteCheck>
            {
                new NavConnectionCheck(),
                new CoroporateDataIsAvailableCheck(user.CurrentAccount, true, true, true)
            };
        }

        public override bool CanExecute
        {
            get
            {
                return true;
            }
        }

        public override ModuleLaunchDefinition LaunchDefintion
        {
            get
            {
                // Each read of this property builds a new definition and loads the bitmap again.
                return new RibbonLaunchDefinition
                {
                    ButtonTitle = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup_OpenFlightPlanItem,
                    GroupName = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup,
                    PageName = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_HomePage,
                    UserChildTemplate = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup_NewFlightPlanItem_User,
                    Image = BitmapLoader.Instance.Load("Open.png")
                };
            }
        }

        public override IModule CreateModule(IUser user)
        {
            // Building the module opens its file dialog at once, so this returns only after the
            // user has chosen a file or cancelled.
            return new DraftFlightModule(this, user);
        }
    }
}
