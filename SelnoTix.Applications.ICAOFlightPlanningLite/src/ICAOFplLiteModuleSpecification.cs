/*
 * Registers the ICAO FPL lite form as a ribbon module. It puts a button in the Home page's flight
 * planning group, and when the host launches it, it builds a new module for the current user.
 */
using System.Windows;
using System.Windows.Media;
using ASInterfaces.UserInterfaces;
using Infrastructure.BaseClasses;
using SelnoTix.FlightPlanningViewBaseClasses;
using SelnoTix.UIInfrastructure.Interfaces;

namespace SelnoTix.Applications.ICAOFlightPlanningLite
{
    /// <summary>
    /// Launches the ICAO FPL lite form from the Home page's flight planning group, one form per launch.
    /// </summary>
    public class ICAOFplLiteModuleSpecification : UserDependentModuleSpecificationBase
    {
        public override bool CanExecute
        {
            // Always true, so this specification never disables the button.
            get { return true; }
        }

        public override IModule CreateModule(IUser user)
        {
            // Each call makes a new module from this specification and the user.
            return new ICAOFplLiteModule(this, user);
        }

        public override ModuleLaunchDefinition LaunchDefintion
        {
            get
            {
                // A fresh definition is built on every read. The icon comes from the application
                // resources and is null if that resource is not an ImageSource.
                return new RibbonLaunchDefinition
                {
                    ButtonTitle = "ICAO\nFPL",
                    GroupName = RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup,
                    Image = Application.Current.FindResource("IconIcaoValidateFlight") as ImageSource,
                    PageName = RibbonStringResources.Ribbon_HomePage,
                };
            }
        }
    }
}
