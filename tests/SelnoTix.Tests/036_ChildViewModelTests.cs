using System;
using System.Linq;
using ASConfiguration;
using SelnoTix.Controller.FlightDataController;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.FlightPlanning.Enums;
using SelnoTix.FlightPlanning.ViewModel;
using SelnoTix.UIUtilities.ReclearanceInFlightUserDefinedRouteWaypoints;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>036 child view models: the contingency fuel choice of the fuel step, the reclearance waypoint dialog's inputs.</summary>
    public class ChildViewModelTests : IClassFixture<DomainInstallationFixture>
    {
        // The flight's flags pick the contingency type (RCF before custom); applying ERA turns RCF
        // and custom contingency off on the flight.
        [Fact]
        public void ContingencyFuelChoiceFollowsTheFlightAndApplyingEraClearsRcf()
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var spec = new EFlightSpecification(user, Guid.Empty) { IsReducedContingencyFuel = true, CustomContingencyFuelPercentage = 3 };
            var controller = new CFlightDataController(spec, true);
            var contingency = new FuelViewModel(controller).ContingencyFuelViewModel;
            Assert.Equal(EFuelContingencyType.RCF, contingency.FuelContingencyType);

            contingency.FuelContingencyType = EFuelContingencyType.ERA;
            Assert.True(contingency.IsDirty);
            contingency.ApplyCommand.Execute(null);
            Assert.True(spec.IsERAFlight);
            Assert.False(spec.IsReducedContingencyFuel);
            Assert.False(spec.IsCustomContingencyFuelFlight);
            Assert.True(controller.HasUserOverridenDefaultERASetting);
        }

        [Theory]
        [InlineData(55.6, 12.6, true)]
        [InlineData(91.0, 12.6, false)]
        [InlineData(55.6, null, false)]
        public void ReclearanceCoordinateNeedsALatitudeAndLongitudeInRange(double latitude, double? longitude, bool valid)
        {
            var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserNameString == "ABCPILOT");
            var dialog = new ReclearanceInFlightUserDefinedRouteWaypointsViewModel(new CFlightDataController(new EFlightSpecification(user, Guid.Empty), true))
            {
                SelectedWaypointSelection = WaypointSelection.Coordinate,
                Latitude = latitude,
                Longitude = longitude
            };
            Assert.Equal(valid, dialog.AreInputsValid());
            Assert.Equal(valid, dialog.GetCoordinate() != null);
        }
    }
}
