/*
 * Tests how an Item18 container filled from several sources renders as an ATC other-information
 * list, and how a flight draft formats its speed, level and status text.
 */
using Selnotix.Domain.Item18;
using SelnoTix.Domain.ServiceInterfaces.Entity;
using Xunit;

namespace SelnoTix.Tests
{
    public class ServiceInterfacesTests
    {
        [Fact]
        public void Item18ToDtoListKeepsTheHighestPrioritySourcePerKey()
        {
            var item18 = new Item18Container();
            item18.TryAddFromString("REG/AUS PBN/A1 RMK/FROMAUS", Item18Sources.DefaultAus, out _);
            item18.TryAddFromString("REG/REQ RMK/FROMREQ", Item18Sources.RequestData, out _);
            item18.TryAddFromString("REG/PV3", Item18Sources.DefaultPV3, out _);
            var list = new EDTOATCOtherItemFieldList(item18);
            // REG shows the request-data value over both the AUS and PV3 defaults. PBN comes from
            // the only source that has it, and RMK joins the texts of both sources that gave one.
            // A null container renders as "0".
            Assert.Equal("PBN/A1 REG/REQ RMK/FROMAUS FROMREQ", list.ToString());
            Assert.Equal("0", new EDTOATCOtherItemFieldList(null).ToString());
        }

        [Fact]
        public void FlightDraftWritesAtcSpeedLevelAndStatusText()
        {
            var draft = new DTOFlightDraft { Aircraft = new EDTOAircraft { TrueAirSpeed = new EDTOSpeed { Value = 450, Unit = SpeedUnit.TAS } }, Flightlevel = 35 };
            // A TAS of 450 becomes N plus four digits, and flight level 35 becomes F plus three
            // digits.
            Assert.Equal("N0450", draft.GetATCSpeed());
            Assert.Equal("F035", draft.GetATCFlightLevel());
            Assert.Equal("In progress", DTOFlightDraft.GetDraftFlightStatusAsString(DraftFlightStatus.InProgress));
            Assert.Equal("Permit missing", DTOFlightDraft.GetDraftFlightStatusAsString(DraftFlightStatus.PermitMissing));
        }
    }
}
