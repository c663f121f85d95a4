/*
 * Exercises the ICAO flight plan lite path from one hand-built flight log. The helper fills the
 * log the way the form would, and the tests use it to produce ICAO FPL text, to write cruising
 * levels in each filing unit, to send the flight for NM validation, and to file it with TELREREX
 * through the web services fixture. A further test checks the item 18 editor. The two service
 * tests point the static PPS2CBSettings.HTTPPath at the fixture's URL and restore it in finally,
 * because every test in the process reads that setting. Each answer the fixture should give is
 * written with Put before the call that reads it.
 */
using System;
using System.IO;
using System.Linq;
using ASConfiguration;
using SelnoTix.Applications.ICAOFlightPlanningLite.ViewModels;
using SelnoTix.Controller.FlightDataController.TelrerexUpload;
using SelnoTix.Domain.ASFlight.Entity.FlightAFTNAddresses;
using SelnoTix.Domain.ASFlight.Mediator;
using SelnoTix.Domain.ASFlight.Mediator.Validation;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>ICAO FPL lite: the form's flight log as short ATC text, its NM validation and its filing through the service stand-in.</summary>
    [Collection("WebServices")]
    public class ICAOFlightPlanningLiteTests : IClassFixture<WebServicesFixture>, IClassFixture<DomainInstallationFixture>
    {
        /// <summary>
        /// Shared through the WebServices collection. Its Url, Put and Kept are used to set the
        /// answers the services give and to read back what was sent to them.
        /// </summary>
        private readonly WebServicesFixture _ws;

        public ICAOFlightPlanningLiteTests(WebServicesFixture ws) => _ws = ws;

        /// <summary>A flight as the form fills it: equipment typed as item 10 codes, EET and level unit chosen.</summary>
        private static EDTOFlightLog Flight(EDTOATCFlightRules rules = EDTOATCFlightRules.IFR)
        {
            // Both equipment parts must exist before SelectEquipments is called on them. The codes
            // selected here come back in item 10 as SDFGRWY/SB1.
            var equipment = new EDTOAircraftEquipment { RadioAndNavEquipment = new EDTORadioAndNavigationEquipment(), SurveillanceEquipment = new EDTOSSREquipment() };
            equipment.RadioAndNavEquipment.SelectEquipments("SDFGRWY");
            equipment.SurveillanceEquipment.SelectEquipments("SB1");
            var spec = new EDTOFlightSpecification
            {
                ATCCallsign = "ACM123",
                ATCData = new EDTOFlightATCData { NumberOfAircrafts = 1, FlightRules = rules, ATCFlightType = EDTOATCFlightType.NotScheduledCommercialAirTransport,
                    ATCOtherItemFieldList = new EDTOATCOtherItemFieldList { ATCOtherItemFields = new[] { new EDTOATCOtherItemField { Key = "DOF", Text = "261214" } } } },
                Aircraft = new EDTOAircraft
                {
                    AircraftTypeSpecification = new EDTOAircraftTypeSpecification { AircraftType = new EDTOAircraftType { AircraftICAOId = "B738", WakeTurbulenceCategory = EDTOAircraftWakeTurbulenceCategory.Medium } },
                    AircraftATCInfo = new EDTOAircraftATCInfo { AircraftEquipment = equipment },
                    TrueAirSpeed = new EDTOSpeed { Unit = SpeedUnit.Knots, Value = 450 },
                },
                DepartureAirport = new EDTOAirport { Identifier = "EKCH" },
                DestinationAirport = new EDTOAirport { Identifier = "ESSA" },
                ALT1 = new EDTOAirport { Identifier = "ESGG" },
                DepartureTime = new DateTime(2026, 12, 14, 12, 0, 0),
                Flightlevel = 350,
                FilingFlightLevelUnit = EDTOFlightLevelUnit.Flight_Level,
                FlightRoute = new EDTORoute { ATCRoute = "TUDLO M611 NOSLI" },
            };
            // The actual time of 65 minutes is the EET, and item 16 writes it as hours and
            // minutes: 0105.
            return TempHelper.CreateEDTOFlightLog(spec, new EDTOFlightTimes { ActualTime = new EDTOTime { Unit = TimeUnit.Minutes, Value = 65 } });
        }

        [Fact]
        public void ShortATCMessageIsTheFlightsFPL()
        {
            // Item 7 is the callsign. Item 8 is IN, from IFR and the non-scheduled flight type.
            // Item 9 is the type with wake category M, and item 13 is EKCH with the 12:00
            // departure. Item 15 has N0450 from 450 knots, then F350, then the route. Item 16 has
            // ESSA, the EET and the alternate ESGG, and item 18 has the other-info fields. Items
            // are separated by CRLF.
            Assert.Equal("(FPL-ACM123-IN\r\n-B738/M-SDFGRWY/SB1\r\n-EKCH1200\r\n-N0450F350 TUDLO M611 NOSLI\r\n-ESSA0105 ESGG\r\n-DOF/261214)",
                DTOFlightLogConverter.GenerateShortATC(Flight()));
        }

        /// <summary>
        /// Each unit has its own prefix and width. The metric level takes S and four digits, meters
        /// take M padded to four (840 becomes M0840), and altitude takes A padded to three (45
        /// becomes A045). VFR ignores the level value.
        /// </summary>
        [Theory]
        [InlineData(EDTOFlightLevelUnit.Standard_Metric_Level, 1130, "S1130")]
        [InlineData(EDTOFlightLevelUnit.Meters, 840, "M0840")]
        [InlineData(EDTOFlightLevelUnit.Altitude, 45, "A045")]
        [InlineData(EDTOFlightLevelUnit.VFR, 0, "VFR")]
        public void CruisingLevelIsWrittenInTheFilingUnit(EDTOFlightLevelUnit unit, int level, string expected)
        {
            // Each case builds a fresh flight, so setting the unit and level here touches no other
            // case.
            var spec = Flight().FlightSpecification;
            spec.FilingFlightLevelUnit = unit;
            spec.Flightlevel = level;
            Assert.Equal(expected, spec.GetATCFlightLevel());
        }

        [Fact]
        public void ServiceAnswerIsTheValidationResult()
        {
            // The old value is kept so the finally block can restore the shared setting for later
            // tests.
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                // The IFPS error in this answer must reach NMValidationError as code, colon,
                // description.
                _ws.Put("answers/NMService/FPLValidation.xml",
                    "<IsValid>false</IsValid><IfpsErrors><IFPSError><Code>PROF204</Code><Description>RS: TRAFFIC VIA NOSLI IS ON FORBIDDEN ROUTE</Description></IFPSError></IfpsErrors><InputValidationErrors />");
                var refused = MNMDTOFlightValidationManager.Instance.ValidateFlight(Flight());
                Assert.False(refused.IsNMValid);
                Assert.Equal("PROF204: RS: TRAFFIC VIA NOSLI IS ON FORBIDDEN ROUTE", refused.NMValidationError);
                // The fixture keeps each request it receives. The first request kept for
                // FPLValidation must contain the callsign, which shows that this flight was the
                // one sent.
                Assert.Contains("ACM123", File.ReadAllText(Directory.GetFiles(_ws.Kept("NMService/FPLValidation"))[0]));

                // Replacing the same answer file changes what the next call gets, so the same
                // manager instance is also seen reporting a valid flight.
                _ws.Put("answers/NMService/FPLValidation.xml", "<IsValid>true</IsValid><IfpsErrors /><InputValidationErrors />");
                Assert.True(MNMDTOFlightValidationManager.Instance.ValidateFlight(Flight()).IsNMValid);
            }
            finally { PPS2CBSettings.HTTPPath = old; }
        }

        // The dispatch panel's upload (DispatchViewModel.UploadFlightToTELREREX, whose class holds
        // WPF fields Mono cannot always load) files the form's FPL with TELREREX, as the user the
        // form names on the flight, to the addresses marked to be filed to.
        [Fact]
        public void DispatchFilesTheFormsFPLWithTELREREX()
        {
            // Writes the fixture's users.txt with a single ABCPILOT entry before any service call.
            _ws.Put("users.txt", "ABCPILOT;secret;ABCAIR\n");
            string old = PPS2CBSettings.HTTPPath;
            PPS2CBSettings.HTTPPath = _ws.Url;
            try
            {
                // Single fails the test unless exactly one installed user is named ABCPILOT.
                var user = EApplication.GenericInstance.ApplicationSettings.GetAllInstalledUsers().Single(u => u.UserName.UserName == "ABCPILOT");
                var log = Flight();
                // The flight carries the user's name and the account's ICAO id, set as the form
                // sets them.
                log.FlightSpecification.UserName = "ABCPILOT";
                log.FlightSpecification.AccountICAO = user.CurrentAccount.ICAO_ID;
                // Only EKCHZQZX is marked to be filed to. ESSAZQZX must not reach TELREREX, and
                // the address check below proves it does not.
                var addresses = new AFTNAddressesCollection { new EAFTNAddress("EKCHZQZX") { ShouldFileTo = true }, new EAFTNAddress("ESSAZQZX") { ShouldFileTo = false } };

                var result = new CTelrerexUploadController(new TELREREXUploader()).UploadToTelrerex(log, addresses);

                // The result alone does not show what was filed, so the message text and the
                // addresses are read back from the service.
                Assert.Equal(CBUploadResult.Success, result.Result);

                using (var telrerex = WebServiceFactoryFacade.GetTELREREXService())
                {
                    // Carriage returns are removed on both sides so line endings do not matter.
                    // Flight id 0 is used because no crew briefing id is set on this log.
                    Assert.Equal(DTOFlightLogConverter.GenerateShortATC(log).Replace("\r", ""), telrerex.GetMsgsForFlight(user, 0).Single().Text.Replace("\r", ""));
                    // Only the address with ShouldFileTo set comes back.
                    Assert.Equal("EKCHZQZX", telrerex.GetAllOutgoingFPLAddressesForFlight(user, 0));
                }
            }
            finally { PPS2CBSettings.HTTPPath = old; }
        }

        [Fact]
        public void ManualItem18TextIsAcceptedOnlyWhenItParses()
        {
            // The constructor parses the starting item 18 text, so OK is enabled at once.
            var editor = new EditOtherInfoViewModel("DOF/261214 RMK/TCAS");
            bool accepted = false;
            // OkRequested is raised when OK executes, and the flag records that it was.
            editor.OkRequested += (s, e) => accepted = true;
            Assert.True(editor.OkCommand.CanExecute(null));
            editor.OkCommand.Execute(null);
            Assert.True(accepted);
            Assert.Equal("DOF/261214 RMK/TCAS", editor.Item18Result.ToString());

            // Setting Item18Text parses it again. A DOF value that fails the format check disables
            // OK, and ParseResult names the field and the value.
            editor.Item18Text = "DOF/261399";
            Assert.False(editor.OkCommand.CanExecute(null));
            Assert.StartsWith("Field 'DOF' with value '261399' has incorrect format", editor.ParseResult);
        }
    }
}
