/*
 * Checks that the mass and balance view model shows cargo compartments in the aircraft type's unit
 * and caps an entered weight at the compartment maximum. It also checks that the weight is written
 * back to the aircraft state and that the total and the dirty flag follow.
 */
using System.Collections.Generic;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using TELSANIA.SelnoTix.MassAndBalance.ViewModel;
using Xunit;

namespace SelnoTix.Tests
{
    public class MassAndBalanceViewModelTests
    {
        [Fact]
        public void CargoRowsShowPoundsCapAtTheMaximumAndFollowATotalCargoChange()
        {
            var type = new EAircraftType { WeightUnit = new Pound() };
            var profile = new EAircraftStructureProfile(1, "STANDARD");
            profile.StructureSpecification.AddCargoSpecification(new ECargoCompartmentSpecification(ASGenericMeasurement.CreateWithNoUnit(300), ASMass.Create(8000, new Pound())) { Identifier = "FWD" });
            // AFT's maximum is in kilograms while the type weighs in pounds, so its row has to
            // convert.
            profile.StructureSpecification.AddCargoSpecification(new ECargoCompartmentSpecification(ASGenericMeasurement.CreateWithNoUnit(900), ASMass.Create(3000, new Kilogram())) { Identifier = "AFT" });
            type.ConfigurationList.Add(profile);
            var state = (EAircraftState)new EAircraft { Type = type }.CreateStateObject();
            state.Structure.CargoCompartmentList[1].CargoWeight = ASMass.Create(100, new Kilogram());

            var vm = new MassAndBalanceViewModel(null);
            vm.Load(state);
            CargoCompartment fwd = vm.CargoCompartments[0], aft = vm.CargoCompartments[1];
            var refreshed = new List<string>();
            aft.PropertyChanged += (s, e) => refreshed.Add(e.PropertyName);

            // 100 kg and 3000 kg show as 220 lb and 6614 lb, rounded to whole pounds; the moment
            // is arm 900 times 220.
            Assert.Equal((220.0, 6614.0, 900.0 * 220), (aft.ActualWeight, aft.MaxWeight, aft.Moment));
            // 9000 lb is over FWD's 8000 lb maximum.
            fwd.ActualWeight = 9000;

            Assert.Equal(8000, fwd.ActualWeight);
            Assert.Equal(8000, state.Structure.CargoCompartmentList[0].CargoWeight.In(new Pound()), 3);
            // 8000 + 220 = 8220, so the total follows the capped row.
            Assert.Equal(8220, vm.TotalCargo);
            Assert.Contains("ActualWeight", refreshed);
            Assert.True(vm.IsDirty);
        }
    }
}
