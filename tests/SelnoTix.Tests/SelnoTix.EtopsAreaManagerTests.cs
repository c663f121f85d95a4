/*
 * Tests ETOPS areas at two levels. MEtopsAreaManager sends area changes through the web services
 * that WebServicesFixture serves from its users and airports files, while EtopsArea and EtopsAreas
 * keep edit copies and sorted lists in memory. The constructor points the static
 * PPS2CBSettings.HTTPPath at the fixture and Dispose restores it. The WebServices collection stops
 * these classes from running at the same time as others that share the path.
 */
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.EtopsAreas.Entity;
using SelnoTix.Domain.EtopsAreas.Mediator;
using SelnoTix.EtopsAreaManager;
using SelnoTix.Legacy;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>ETOPS areas: the area manager against the web-service stand-in, and the edit copy's change tracking.</summary>
    [Collection("WebServices")]
    public class EtopsAreaManagerTests : IClassFixture<WebServicesFixture>, System.IDisposable
    {
        private readonly WebServicesFixture _ws;
        /// <summary>
        /// The path is saved at construction so Dispose can put the shared static value back after
        /// each test.
        /// </summary>
        private readonly string _oldPath = PPS2CBSettings.HTTPPath;

        public EtopsAreaManagerTests(WebServicesFixture ws)
        {
            _ws = ws;
            // Each line gives a user, a password and an account. A manager whose user has a
            // different password gets every change refused.
            _ws.Put("users.txt", "pilot;secret;ACME\n");
            // Each line gives ICAO, IATA and name, which GetEtopsAirports puts into the airports
            // of an area.
            _ws.Put("airports.txt", "BIKF;KEF;KEFLAVIK\nEGLL;LHR;HEATHROW\nCYYR;YYR;GOOSE BAY\n");
            PPS2CBSettings.HTTPPath = _ws.Url;
        }

        public void Dispose() => PPS2CBSettings.HTTPPath = _oldPath;

        private static IUser User(string password) => new LegacyPPSUser(1, "pilot", password, new LegacyPPSAccount(1, "ACM", true, "ACME", null), true);

        private static MEtopsAreaManager Manager(string password = "secret") => new MEtopsAreaManager(User(password));

        [Fact]
        public void AreaIsAddedRenamedGivenAirportsAndDeleted()
        {
            var manager = Manager();
            Assert.True(manager.AddArea("NAT", new[] { "BIKF", "EGLL" }));
            // A second area with a name that already exists is refused.
            Assert.False(manager.AddArea("NAT", new string[0]));
            // Both sides are sorted because the order of the returned airports is not fixed.
            Assert.Equal(new[] { "EGLL", "BIKF" }.OrderBy(c => c), manager.GetEtopsAirports("NAT", false).Select(a => a.ICAO).OrderBy(c => c));
            Assert.Equal("KEFLAVIK", manager.GetEtopsAirports("NAT", false).Single(a => a.ICAO == "BIKF").Name);

            Assert.True(manager.RenameArea("NAT", "North Atlantic"));
            // After the rename the old name no longer exists, so renaming it again fails.
            Assert.False(manager.RenameArea("NAT", "Other"));
            Assert.True(manager.UpdateAreaAirports("North Atlantic", new[] { "CYYR" }));
            Assert.Equal(new[] { "North Atlantic" }, manager.GetAreaNames());
            Assert.Equal("YYR", manager.GetEtopsAirports("North Atlantic", false).Single().IATA);

            Assert.True(manager.DeleteArea("North Atlantic"));
            Assert.Empty(manager.GetAreaNames());
        }

        [Fact]
        public void RejectedCredentialsFailEveryChange()
        {
            // With a refused password, every change returns false and the area list stays empty.
            var manager = Manager("wrong");
            Assert.False(manager.AddArea("PAC", new string[0]));
            Assert.False(manager.DeleteArea("PAC"));
            Assert.Empty(manager.GetAreaNames());
        }

        [Fact]
        public void EditCopyTracksNameAndAirportChangesUntilSaved()
        {
            var stored = new EtopsArea("NAT", false);
            stored.SetAirports(new[] { new EEtopsAirport { ICAO = "BIKF" } });
            // Clone gives a separate copy that starts unchanged. Edits to the copy never reach the
            // stored area, as the check on stored shows.
            var edit = stored.Clone();
            Assert.False(edit.IsChanged);

            edit.Airports.Add(new EEtopsAirport { ICAO = "EGLL" });
            edit.Name = "North Atlantic";
            // Contains matches the ICAO code without regard to case, so "egll" finds EGLL.
            Assert.True(edit.AirportsChanged && edit.NameChanged && edit.Contains("egll"));
            Assert.Equal("NAT", edit.OriginalName);
            Assert.False(stored.Contains("EGLL"));

            // SetSaved clears the change flags and makes the current name the new OriginalName.
            edit.SetSaved();
            Assert.False(edit.IsChanged);
            Assert.Equal("North Atlantic", edit.OriginalName);
            // A name made only of whitespace is not valid.
            Assert.False(new EtopsArea(" ", true).NameIsValid);
        }

        [Fact]
        public void AreasStaySorted()
        {
            var areas = new EtopsAreas(new[] { "Atlantic", "Pacific" });
            areas.InsertSorted(new EtopsArea("Indian", true));
            // After the insert the list is Atlantic, Indian, Pacific. areas[0] is therefore
            // Atlantic, which is removed, and Zulu is placed at the end.
            areas.ReplaceSorted(areas[0], new EtopsArea("Zulu", false));
            Assert.Equal(new[] { "Indian", "Pacific", "Zulu" }, areas.Select(a => a.Name));
        }
    }
}
