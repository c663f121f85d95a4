/*
 * Writes a synthetic 20,000-byte AC6 file into a temporary folder and loads it through
 * MACAdapterFactory. The tests then check aircraft data, cruise and climb profiles, crew and
 * passenger seating, mass and centre of gravity, and the manager's caching. WriteAC6 lays down the
 * baseline bytes. LoadPatched and some tests overwrite bytes at fixed offsets before reloading, so
 * every assertion depends on the offsets the AC6 reader uses. Masses are written as pounds and
 * read back with In(new Pound()).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using SelnoTix.Domain.ASLocation;
using SelnoTix.Utility.ASErrorHandling.Log;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using Xunit;

namespace SelnoTix.Tests
{
    public class DomainAircraftTests
    {
        /// <summary>An AC6 file in the aircraft editor's layout: masses in pounds, blocks of 1000 bytes.</summary>
        internal static string WriteAC6(string name)
        {
            // Bytes that are never written stay zero. S writes ASCII text and F writes a 4-byte
            // float in BitConverter's machine byte order.
            var b = new byte[20000];
            void S(int i, string t) => Encoding.ASCII.GetBytes(t).CopyTo(b, i);
            void F(int i, float v) => BitConverter.GetBytes(v).CopyTo(b, i);
            S(99, "B737-800"); S(129, "J"); S(130, "A"); S(131, "K"); S(212, "OY-ABC"); S(257, "CFM56");
            // The ETOPS values checked later (800 NM, 120 minutes, circle drawn) come from these
            // bytes.
            S(1000, "OYABC"); S(1074, "RMK/TEST"); S(394, "120"); S(398, "800"); S(448, "Y");
            // 174200 is read back as the maximum take-off mass in pounds.
            F(2004, 174200f); F(2012, 146300f);
            S(2040, "2");
            // The first float after each tank name is its capacity: 10000 + 20000 gives the 30000
            // lb maximum fuel capacity asserted below.
            S(2099, "LEFT"); F(2109, 10000f); F(2113, 650f);
            S(2129, "CENTER"); F(2139, 20000f); F(2143, 700f);
            // The STANDARD configuration's 90000 lb at arm 640 is the base term in the mass and
            // centre-of-gravity sums of the loaded-state test.
            S(3036, "STANDARD"); F(3000, 90000f); F(3004, 640f);
            // Cargo capacities 8000 + 6000 give the 14000 lb maximum cargo capacity.
            S(3114, "FWD"); F(3119, 8000f); F(3123, 300f);
            S(3158, "AFT"); F(3163, 6000f); F(3167, 900f);
            // The CPT crew compartment's weight (190) and station (100) sit at offsets before its
            // name.
            S(3559, "CPT"); F(3127, 190f); F(3131, 100f);
            // Each call gets its own folder, which these tests never delete.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, name + ".AC6"), b);
            return dir;
        }

        [Fact]
        public void LoadsAnAC6FileWithItsWeightsTanksAndCompartments()
        {
            string dir = WriteAC6("OYABC");
            // Asking for "oyabc" in lower case still finds OYABC.AC6.
            var aircraft = (EAC6Aircraft)MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(dir)).GetData("oyabc");
            var type = (EAircraftType)aircraft.Type;

            Assert.Equal(("OYABC", "OY-ABC", "B737-800"), (aircraft.Name, aircraft.TailNumber, type.Model));
            Assert.IsType<Kilogram>(type.WeightUnit);
            Assert.Equal(AircraftHoldingRules.Jet, type.HoldingRule);
            Assert.IsType<EJetEnginge>(type.Engine);
            Assert.Equal(174200, type.MaxTakeOffMass.In(new Pound()), 3);
            Assert.Equal("RMK/TEST", ((EAircraftATCInfo)aircraft.ATCInfo).OtherInfo.Single().Information);
            var etops = aircraft.GetEtopsCertificates().Single();
            Assert.Equal((800.0, 120.0, true), (etops.EmergencyFlightDistance.In(new NauticalMile()), etops.EmergencyFlightTime.TimeSpan.TotalMinutes, etops.DrawCircleOnCB));

            EAircraftStructureProfile profile = type.ConfigurationList.Single();
            Assert.Equal("STANDARD", profile.Name);
            Assert.Equal(new[] { "FWD", "AFT" }, profile.StructureSpecification.CargoCompartmentSpecifications.Select(c => c.Identifier));
            Assert.Equal(14000, profile.StructureSpecification.MaximumCargoCapacity().In(new Pound()), 3);
            Assert.Equal(30000, profile.StructureSpecification.MaximumFuelCapacity().In(new Pound()), 3);
            Assert.Equal(new[] { false, true }, profile.StructureSpecification.FuelTankSpecifications.Select(t => t.BallastTank));
            var crew = profile.StructureSpecification.CrewCompartmentSpecifications.Single();
            Assert.Equal(("CPT", 190.0, 100.0), (crew.Identifier, crew.Weight.In(new Pound(), 3), crew.Station.BaseValue));

            var state = (EAircraftState)aircraft.CreateStateObject();
            Assert.Equal(2, state.Structure.FuelTankList.Count);
        }

        private class RecordingLog : IASLog
        {
            public List<string> Messages = new List<string>();
            public void Info(object message, Exception exception = null) => Messages.Add(message.ToString());
        }

        /// <summary>
        /// A lower-case " k" with a leading space still parses as kilograms. An unknown "X" falls
        /// back to pounds and writes one log line naming the aircraft.
        /// </summary>
        [Theory]
        [InlineData(" k", typeof(Kilogram), 0)]
        [InlineData("L", typeof(Pound), 0)]
        [InlineData("X", typeof(Pound), 1)]
        public void WeightUnitCodesAreParsedAndAnUnknownCodeIsLoggedAsPounds(string code, Type unit, int logged)
        {
            var log = new RecordingLog();
            Assert.IsType(unit, MAircraftAC6WeightUnitParser.ParseWeightUnit(code, "OYABC", log));
            Assert.Equal(logged, log.Messages.Count(m => m.Contains("OYABC")));
        }

        [Fact]
        public void MissingFileDirectoryOrUnsupportedAddressRaiseTheAdaptersExceptions()
        {
            string dir = WriteAC6("OYABC");
            var adapter = MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(dir));
            // An unknown name in an existing folder fails on GetData. A missing folder fails only
            // when the data is read, not when the adapter is created. A null address fails in the
            // factory.
            Assert.Throws<ASAircraftDataLoadException>(() => adapter.GetData("OYXYZ"));
            Assert.Throws<ASAircraftAC6AdapterException>(() => MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(dir + "_none")).GetAllData());
            Assert.Throws<ASAircraftException>(() => MACAdapterFactory.Instance.GetAdapter(null));
        }

        /// <summary>
        /// Reads the baseline file, lets the caller change the whole buffer in memory, writes it
        /// back, then loads OYABC from it.
        /// </summary>
        private static EAircraft LoadPatched(Action<byte[]> patch)
        {
            string dir = WriteAC6("OYABC"), file = Path.Combine(dir, "OYABC.AC6");
            var b = File.ReadAllBytes(file);
            patch(b);
            File.WriteAllBytes(file, b);
            return (EAircraft)MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(dir)).GetData("OYABC");
        }

        [Fact]
        public void CruiseProfilesReadOnTheClimbFlightLevelsAndAMachIndexInterpolatesBetweenThem()
        {
            var aircraft = LoadPatched(b =>
            {
                void S(int i, string t) => Encoding.ASCII.GetBytes(t).CopyTo(b, i);
                // H writes a 2-byte short.
                void H(int i, short v) => BitConverter.GetBytes(v).CopyTo(b, i);
                void F(int i, float v) => BitConverter.GetBytes(v).CopyTo(b, i);
                // The climb profile defines flight levels 100 and 300. The cruise speeds and burns
                // below are given at those same two levels.
                H(9099, 100); H(9129, 300); S(9008, "CLIMB");
                S(11012, "LRC"); S(11039, "74"); H(11099, 400); H(11139, 440); F(11113, 5000f); F(11153, 4000f);
                S(12012, "HSC"); S(12039, "80"); H(12099, 420); H(12139, 480); F(12113, 6000f); F(12153, 5000f);
            });
            var type = (EAircraftType)aircraft.Type;
            Assert.Equal(new[] { "LRC", "HSC" }, type.CruiseProfileList.Select(p => p.Name));
            // At FL200, midway between 100 and 300, the first cruise profile (LRC) gives (400 +
            // 440) / 2 = 420.
            Assert.Equal(420, aircraft.GetCruiseSpeed(200));
            Assert.Equal(new[] { 100, 300 }, type.ClimbProfileList.Single().GetDefinedFlightLevels().Select(l => l.Level));

            // Index 77 is halfway between LRC (74) and HSC (80). At FL300 the speed is (440 + 480)
            // / 2 = 460 and the burn is (4000 + 5000) / 2 = 4500. At FL200 the speed is (420 +
            // 450) / 2 = 435.
            var profile = type.CruiseProfileList.CreateInterpolatedProfile(77);
            var weight = profile.GetWeights().Single();
            var fl300 = profile.GetPerformanceData(weight, new SelnoTix.Utility.ASUnits.ASISAPoint(new SelnoTix.Utility.ASUnits.Pressure.ASFeetFlightLevel(300), 0));
            var fl200 = profile.GetPerformanceData(weight, new SelnoTix.Utility.ASUnits.ASISAPoint(new SelnoTix.Utility.ASUnits.Pressure.ASFeetFlightLevel(200), 0));
            Assert.Equal((77, 460.0, 4500.0), (profile.Index, fl300.Speed.In(new NauticalMile(), 3), fl300.FuelBurnPrHour.In(new Pound(), 3)));
            Assert.Equal(435.0, fl200.Speed.In(new NauticalMile(), 3));
            // An index of 90 lies outside the 74–80 range of the profiles, so no profile is
            // created.
            Assert.Null(type.CruiseProfileList.CreateInterpolatedProfile(90));
        }

        [Fact]
        public void CrewTakeTheRolesOfTheirTypeAndPassengersAreSeatedByCompartment()
        {
            var type = (EAircraftType)LoadPatched(b =>
            {
                // Two passenger compartments are added: ROW1-5 with 10 seats and ROW6-9 with 20.
                Encoding.ASCII.GetBytes("ROW1-5").CopyTo(b, 3099); BitConverter.GetBytes((short)10).CopyTo(b, 3107);
                Encoding.ASCII.GetBytes("ROW6-9").CopyTo(b, 3143); BitConverter.GetBytes((short)20).CopyTo(b, 3151);
            }).Type;
            var structure = new EStructure(type.ConfigurationList.Single());
            structure.CrewCompartmentList.AddCrewByType(new SelnoTix.Domain.Crew.ECrewMember { CrewMemberID = "JD" }, CrewType.Captain);
            Assert.Equal("JD", structure.CrewCompartmentList.GetCrewByType(CrewType.eCaptain).Single().CrewMember.CrewMemberID);
            // The single CPT compartment is now taken, so there is no room for another captain.
            Assert.False(structure.CrewCompartmentList.HasRoomFor(CrewType.Captain));

            var pax = structure.PaxCompartmentList;
            // Seating 25 adults with the flag set fills ROW1-5 to its 10 seats and puts the other
            // 15 in ROW6-9.
            pax.SetPax(25, PaxTypes.Adult, true);
            Assert.Equal(new[] { 10, 15 }, pax.Select(c => ((EAdultPaxLoad)c.PaxLoad).AdultPax));
            pax.ChangePaxCompartmentsToStandardLoad(true);
            pax.AddPax(12, PaxTypes.Male);
            pax.AddPax(2, PaxTypes.Infant);
            // After switching to the standard load, the 12 males count as male adults but not as
            // plain adults. The 2 infants add to the total of 14.
            Assert.Equal((12, 0, 14), (pax.TotalNumberOf(PaxTypes.MaleAdult), pax.TotalNumberOf(PaxTypes.Adult), pax.TotalNumberOfPax()));
        }

        [Fact]
        public void LoadedStateGivesTotalMassAndCentreOfGravity()
        {
            string dir = WriteAC6("OYABC"), file = Path.Combine(dir, "OYABC.AC6");
            var b = File.ReadAllBytes(file);
            // ROW1-5 gets 10 seats at arm 700. The float at offset 3026 makes each passenger weigh
            // 200 lb, so 10 passengers weigh 2000 lb.
            Encoding.ASCII.GetBytes("ROW1-5").CopyTo(b, 3099); BitConverter.GetBytes((short)10).CopyTo(b, 3107); BitConverter.GetBytes(700f).CopyTo(b, 3109);
            BitConverter.GetBytes(200f).CopyTo(b, 3026);
            File.WriteAllBytes(file, b);
            var state = (EAircraftState)MACAdapterFactory.Instance.GetAdapter(new MDirectoryAddress(dir)).GetData("OYABC").CreateStateObject();
            state.Structure.PaxCompartmentList.SetPax(10, PaxTypes.Adult, true);

            // The total is the base mass, plus 10 × 200 lb of passengers, plus the 190 lb captain.
            // No fuel or cargo has been loaded.
            Assert.Equal(90000 + 2000 + 190, state.CalculateTotalWeight().In(new Pound(), 3));
            // The centre of gravity is the sum of mass × arm divided by total mass: (90000·640 +
            // 2000·700 + 190·100) / 92190.
            Assert.Equal((90000 * 640 + 2000 * 700 + 190 * 100) / 92190.0, state.CalculateCenterOfGravity().BaseValue, 6);
            // The basic operating clone drops the passengers but keeps the crew, so only 90190 lb
            // remains.
            Assert.Equal((90000 * 640 + 190 * 100) / 90190.0, state.CreateBasicOperatingClone().CalculateCenterOfGravity().BaseValue, 6);
        }

        [Fact]
        public void AircraftManagerReadsTheFolderOnceUntilReloaded()
        {
            string dir = WriteAC6("OYABC");
            // The manager reads the folder once and serves later repository calls from that first
            // read.
            var manager = new MAircraftManager(dir);
            Assert.Equal("OYABC", manager.GetAircraftRepository().GetAircraftByTailNumber("oy-abc").Name);
            File.Copy(Path.Combine(dir, "OYABC.AC6"), Path.Combine(dir, "OYXYZ.AC6"));
            // A file copied in after the first read stays unseen until a reload is requested with
            // true.
            Assert.Null(manager.GetAircraftRepository().GetAircraft("OYXYZ"));
            Assert.NotNull(manager.GetAircraftRepository(true).GetAircraft("oyxyz"));
        }
    }
}
