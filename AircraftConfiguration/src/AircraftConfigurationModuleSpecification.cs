/*
 * Describes how the aircraft configuration module appears in the ribbon and how it is started: the
 * launch definition places a button on the data page's edit group, the module is always reported
 * as executable, and each launch builds a module component for the given user.
 */
using SelnoTix.UIInfrastructure.Interfaces;
using ASInterfaces.UserInterfaces;
using System.Windows;
using System.Windows.Media;
using Infrastructure.BaseClasses;
using StringRessources = SelnoTix.FlightPlanningViewBaseClasses;

namespace AircraftConfiguration
{
    public class AircraftConfigurationModuleSpecification : UserDependentModuleSpecificationBase
    {
        #region Overrides of ModuleSpecificationBase

        public override ModuleLaunchDefinition LaunchDefintion
        {
            get
            {
                return new RibbonLaunchDefinition
                       {
                           PageName = StringRessources.RibbonStringResources.Ribbon_DataPage,
                           GroupName = StringRessources.RibbonStringResources.Ribbon_DataPage_EditGroup,
                           ButtonTitle = StringRessources.RibbonStringResources.Ribbon_DataPage_EditGroup_EditAcftConfigurationsItem,
                           Image = Application.Current.FindResource("IconEditAircraftConfig") as ImageSource,
                           UserChildTemplate = StringRessources.RibbonStringResources.Ribbon_DataPage_EditGroup_EditAcftConfigurationsItem_User,
                           OrderPriority = 4
                       };
            }
        }

        public override bool CanExecute
        {
            get { return true; }
        }

        public override IModule CreateModule(IUser user)
        {
            // A new component is built on every call, each bound to this specification and the
            // user passed in.
            return new ModuleComponent(this, user);
        }

        #endregion
    }
}
