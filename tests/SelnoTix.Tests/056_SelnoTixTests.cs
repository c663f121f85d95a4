using System.Linq;
using SelnoTix.Controller.RouteDataController.RouteService;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>056: the route service's equipment part built from the aircraft's ICAO items 10, 10b and 18.</summary>
    public class RouteDataControllerTests
    {
        private sealed class Item18 : IEATCOtherInfo
        {
            public string Title => "";
            public string Information { get; set; }
        }

        private static EAircraft Aircraft(string equipment, string ssr, params string[] item18)
        {
            var info = new EAircraftATCInfo { Equipment = equipment, SSR = ssr };
            foreach (var line in item18)
                info.OtherInfo.Add(new Item18 { Information = line });
            return new EAircraft { ATCInfo = info };
        }

        [Fact]
        public void EquipmentComesFromItems10And18()
        {
            var equipment = AircraftEquipmentHelper.GetEquipment(Aircraft("SDE1FGRW", "SB1", "PBN/B1D1 NAV/RNVD1", "DAT/CPDLCX"));
            var nav = equipment.AircraftEquipment;
            Assert.Equal((true, true, false), (nav.PerformanceBasedNavigation.Rnav5_All, nav.PerformanceBasedNavigation.Rnav1_All, nav.PerformanceBasedNavigation.Rnav10));
            Assert.Equal((true, true, true, true, false), (nav.RadioAndNavEquipment.Dme, nav.RadioAndNavEquipment.Ils, nav.RadioAndNavEquipment.Rvsm, nav.RadioAndNavEquipment.AcarsEquipment.FMCWPR, nav.RadioAndNavEquipment.Tacan));
            Assert.Equal("RNVD1", nav.NavigationEquipment);
            Assert.Null(nav.CommunicationEquipment);
            Assert.Equal("CPDLCX", nav.Datalink.Capabilities.Single());
            var ssr = equipment.AircraftSurveillanceEquipment;
            Assert.Equal((true, true, false), (ssr.AdsCapabilities.Adsb_1090_Out, ssr.ModeS.ModeSCapable, ssr.ModeA));
        }

        [Fact]
        public void AnNInItem10ClearsEveryRadioFlag()
        {
            var radio = AircraftEquipmentHelper.GetEquipment(Aircraft("SDN", "")).AircraftEquipment.RadioAndNavEquipment;
            Assert.False(radio.StandardEquipment || radio.Dme || radio.Vhf);
        }
    }
}
