/*
 * Offers the AC-U-KWIK viewer as a ribbon button in the data page's airport info group.
 * CreateModule builds a new module bound to this specification. CanExecute blocks the launch while
 * the application's offline mode setting is on.
 */
namespace SelnoTix.AcuKwikViewer
{
    using System.Windows.Media;
    using SelnoTix.FlightPlanningViewBaseClasses;
    using Infrastructure.BaseClasses;
    using UIInfrastructure.Interfaces;
    using SelnoTix.Foundation.BeldeZa;

    /// <summary>
    /// Specifications for creating and launching a <see cref="AcuKwikViewerModule"/>.
    /// </summary>
    public class AcuKwikViewerModuleSpecification : NonUserDependentModuleSpecification
    {
        /// <summary>
        /// Gets the launch definiton.
        /// </summary>
        public override ModuleLaunchDefinition LaunchDefintion
        {
            get
            {
                // FindResource throws if the icon key is missing from the application resources,
                // and the as cast leaves the image null if the resource is not an ImageSource.
                var image = System.Windows.Application.Current.FindResource("IconAcukwik") as ImageSource;
                var launchDef = new RibbonLaunchDefinition
                {
                    ButtonTitle = "Open\nAC-U-KWIK",
                    GroupName = RibbonStringResources.Ribbon_DataPage_AirportInfoGroup,
                    Image = image,
                    PageName = RibbonStringResources.Ribbon_DataPage
                };
                return launchDef;
            }
        }

        /// <summary>
        /// Creates the <see cref="AcuKwikViewerModule"/>.
        /// </summary>
        /// <returns>A new instance of a AcuKwikViewerModule object.</returns>
        public override IModule CreateModule()
        {
            return new AcuKwikViewerModule(this);
        }

        public override bool CanExecute {
            get {               
                // The setting is read on every call, so toggling offline mode takes effect without
                // recreating the specification.
                return !ASConfiguration.EApplication.GenericInstance.ApplicationSettings.OfflineModeEnabled;
            }
        }
    }
}
