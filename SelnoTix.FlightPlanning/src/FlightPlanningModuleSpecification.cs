/*
 * Registers the flight planning module with the host through four things: environment checks, a
 * ribbon launch button, a factory for new plans, and handlers for the "EditFlight" and
 * "CloneFlight" application events. Both handlers open a FlightPlanningModule for the existing
 * flight carried by the event. Every path starts performance timers, and some of them are stopped
 * elsewhere. The timer started in CreateModule is stopped in
 * FlightPlanningModule.InitializeModule, and the Create timers keyed by Gufi stay open after the
 * handlers return.
 */
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.FlightPlanning.View;
using SelnoTix.FlightPlanningViewBaseClasses.Utility;
using SelnoTix.UIInfrastructure.Interfaces;
using SelnoTix.Utility.ASPerformanceReport;
using Infrastructure.BaseClasses;
using Infrastructure.EnviromenteCheck;
using Infrastructure.Interfaces;
using System.Collections.Generic;

namespace SelnoTix.FlightPlanning
{
    public class FlightPlanningModuleSpecification : UserDependentModuleSpecificationBase
    {
        public FlightPlanningModuleSpecification()
        {
        }

        public override IEnumerable<IEnviromenteCheck> GenerateEnviromenteChecks(IUser user)
        {
            // Five checks are run, and three of them read user.CurrentAccount, so the user must be
            // non-null.
            var toReturn = new List<IEnviromenteCheck>
            {
                new IsUserValidCheck(user),
                new IsCSVDataValidCheck(user),
                new NavConnectionCheck() { CheckLegacyData = true},
                new CoroporateDataIsAvailableCheck(user.CurrentAccount, true, true, true),
                new AccountClosedCheck(user.CurrentAccount)
            };

            return toReturn;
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
                // The "as" cast leaves icon null if the resource is not a DrawingImage.
                var icon = System.Windows.Application.Current.FindResource("IconNewFlightPlan") as System.Windows.Media.DrawingImage;
                return new RibbonLaunchDefinition
                {
                    ButtonTitle = "New\nFlight Plan",
                    GroupName = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup,
                    PageName = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_HomePage,
                    UserChildTemplate = SelnoTix.FlightPlanningViewBaseClasses.RibbonStringResources.Ribbon_HomePage_FlightPlanningGroup_NewFlightPlanItem_User,
                    OrderPriority = 5,
                    Image = icon
                };
            }
        }

        public override string RibbonContextTitle
        {
            get
            {
                return "Flight Planning";
            }
        }

        public override IModule CreateModule(IUser user)
        {
            // This timer uses the shared StartNewFlightPlanGuid rather than a flight Gufi, because
            // no flight exists yet. InitializeModule stops it once the view model has created the
            // flight.
            PerformanceReportLogger.Start(PerformanceReportLogger.StartNewFlightPlanGuid, PerformanceActionType.GenericAction, "New flight via NewFlightPlan button", "???"); //Time to click button
            return new FlightPlanningModule(this, user, false);
        }

        public override IEnumerable<IApplicationEventRegistration> ApplicationEventRegistrations
        {
            get
            {
                // A new list is built on each read. Each Identifier matches the string that its
                // handler checks.
                return new List<IApplicationEventRegistration>
                {
                    new ApplicationEventRegistration
                    {
                        Handler = HandleEditFlight,
                        Identifier = "EditFlight"
                    },
                    new ApplicationEventRegistration
                    {
                        Handler = HandleCloneFlight,
                        Identifier = "CloneFlight"
                    }
                };
            }
        }

        private void HandleEditFlight(object sender, IApplicationEvent ev)
        {
            // Events with another identifier, or with data that is not an EFlightSpecification,
            // are ignored without notice.
            if (ev.EventIdentifier == "EditFlight" && ev.Data is EFlightSpecification)
            {
                var fSpec = (ev.Data as EFlightSpecification);
                PerformanceReportLogger.Start(fSpec.Gufi, PerformanceActionType.Load, "Start edit flight from Flightlist", fSpec.PerformanceReportFlightSpecDetails);
                PerformanceReportLogger.Start(fSpec.Gufi, PerformanceActionType.Create, "Edit flight from Flightlist until meessage due 'Uploaded to BraraFen'"); //Total time it take to Create a Flight view model
                // The module is built synchronously, so InitializeModule finishes before the Load
                // timer below is stopped.
                var module = new FlightPlanningModule(this, fSpec, false);
                RaiseRequestApplicationAction(new OpenModuleApplicationAction
                {
                    Module = module
                });
                // Time until the flightPlan is initialized
                PerformanceReportLogger.Stop(fSpec.Gufi, PerformanceActionType.Load);
            }
        }

        private void HandleCloneFlight(object sender, IApplicationEvent ev)
        {
            if (ev.EventIdentifier == "CloneFlight" && ev.Data is EFlightSpecification)
            {
                var fSpec = (ev.Data as EFlightSpecification);
                PerformanceReportLogger.Start(fSpec.Gufi, PerformanceActionType.Copy, "Start create a copy of flight from Flightlist", fSpec.PerformanceReportFlightSpecDetails);
                PerformanceReportLogger.Start(fSpec.Gufi, PerformanceActionType.Create, "Create a copy of flight from Flightlist until meessage due 'Uploaded to BraraFen'"); //Total time it take to Create a Flight view model
                // This passes the same fSpec object that editing does. Clone differs from edit
                // here only in the performance action types and messages it records.
                var module = new FlightPlanningModule(this, fSpec, false);
                RaiseRequestApplicationAction(new OpenModuleApplicationAction
                {
                    Module = module
                });
                // Time until the clone flightPlan call is done
                PerformanceReportLogger.Stop(fSpec.Gufi, PerformanceActionType.Copy);
            }
        }
    }
}
