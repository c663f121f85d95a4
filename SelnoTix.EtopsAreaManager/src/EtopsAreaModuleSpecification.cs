/*
 * Describes the ETOPS area module to the host. It marks the module as a singleton that can always
 * be executed, creates an EtopsAreaModule for a given user, and supplies the ribbon launch
 * definition that places an open button on the data page's navigation-data group.
 */
using System.Windows;
using System.Windows.Media;
using SelnoTix.UIInfrastructure.Interfaces;
using ASInterfaces.UserInterfaces;
using Infrastructure.BaseClasses;

namespace SelnoTix.EtopsAreaManager
{
    public class EtopsAreaModuleSpecification : UserDependentModuleSpecificationBase
    {
        #region overwritten properties

        public override bool IsSingleton
        {
            get { return true; }
        }

        public override bool CanExecute
        {
            get { return true; }
        }

        #endregion

        #region create EtopsAreaModule

        public override IModule CreateModule(IUser user)
        {
            // Each call builds a new module, which in turn creates its own view and view model.
            return new EtopsAreaModule(this, user);
        }

        #endregion

        #region interface ILaunchItemCreator

        public override ModuleLaunchDefinition LaunchDefintion
        {
            get
            {
                // FindResource throws if the key is not found, and the as-cast gives a null image
                // if the resource is not an ImageSource.
                var buttonImageSource = Application.Current.FindResource("IconETOPSAreas") as ImageSource;

                // A new definition object is built on every read of this property. The "\n" in the
                // title splits the button label across two lines.
                var retVal = new RibbonLaunchDefinition()
                    {
                        ButtonTitle = "Open\nETOPS Areas",
                        GroupName = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_DataPage_NavDataGroup,
                        Image = buttonImageSource,
                        PageName = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_DataPage,
                        UserChildTemplate = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_DataPage_NavDataGroup_EtopsAreas_User
                    };
                return retVal;               
            }
        }

        #endregion
    }
}
