/*
 * Tests the route editor view model on three stored routes, with no navigation data or aircraft.
 * Filters are looked up by key and applied to the route list. Search walks the routes and raises
 * SearchItemFound, while replace works only on FilteredRoutes. Edits go through a separate
 * EditRoute model that changes the route only when applied.
 */
using System.Collections.Generic;
using System.Linq;
using PPSData;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.RouteEditor.SearchAndReplace;
using SelnoTix.RouteEditor.ViewModel;
using SelnoTix.RouteEditor.ViewModel.Helpers;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>Route editor: the route list's filters, marking, search and replace, and editing one route.</summary>
    public class SelnoTixRouteEditorTests
    {
        private static clsStoredRoute Stored(string name, string adep, string dest, string route, string cycle) =>
            new clsStoredRoute { Name = name, Adep = adep, Dest = dest, Route = route, ValidForNAVCycle = cycle };

        /// <summary>
        /// The routes' cycles are set against the "2401" used by the nav-cycle filters, and the
        /// third route spells its waypoint in lower case.
        /// </summary>
        private static RouteEditorViewModel Editor() => new RouteEditorViewModel(null, new[]
        {
            Stored("EKCHBIKF1", "EKCH", "BIKF", "DCT LOPIK UN872 ALAMO", "2401"),
            Stored("EKCHBIKF2", "EKCH", "BIKF", "DCT TUDLO", "2312"),
            Stored("ESSAEGLL1", "ESSA", "EGLL", "DCT lopik DCT", "2401"),
        }, new INAVDataSet[0], null, () => new IEAircraft[0]);

        [Theory]
        [InlineData(RouteFilterDescriptorFactory.AllRoutes, "EKCHBIKF1 EKCHBIKF2 ESSAEGLL1")]
        [InlineData(RouteFilterDescriptorFactory.ValidForNavCycle, "EKCHBIKF1 ESSAEGLL1")]
        [InlineData(RouteFilterDescriptorFactory.NotValidForNavCycle, "EKCHBIKF2")]
        [InlineData(RouteFilterDescriptorFactory.InvalidRoutes, "ESSAEGLL1")]
        [InlineData(RouteFilterDescriptorFactory.MarkedRoutes, "EKCHBIKF2")]
        public void FiltersPickTheirRoutes(string key, string expected)
        {
            var routes = Editor().Routes;
            // Routes are changed before filtering: the third is made invalid and the second is
            // marked.
            routes[2].IsValid = false;
            routes[1].MarkedForAction = true;
            var filter = new RouteFilterDescriptorFactory().GetFilterDescriptor(key, "2401");
            Assert.Equal(expected, string.Join(" ", routes.Where(filter.SatisfiesFilter).Select(r => r.Name)));
        }

        [Fact]
        public void SearchFindsTheNextRouteAndReplaceChangesOnlyTheRoutesShown()
        {
            var editor = Editor();
            var found = new List<object>();
            // The handler selects each hit, as the view would. From that selection FindNext finds
            // the lower-case "lopik" in the third route and then wraps back to the first.
            editor.SearchItemFound += (s, e) => { found.Add(e.SearchItem); editor.SelectedRoute = (RouteListViewItem)e.SearchItem; };
            editor.SearchText = "LOPIK";
            editor.FindNext();
            editor.FindNext();
            editor.FindNext();
            Assert.Equal(new[] { "EKCHBIKF1", "ESSAEGLL1", "EKCHBIKF1" }, found.Cast<RouteListViewItem>().Select(r => r.Name));

            editor.FilteredRoutes = editor.Routes.Where(r => r.Adep == "ESSA").ToList();
            editor.ReplaceText = "NEXEN";
            // Only the one shown route is changed and counted. The first route also contains LOPIK
            // but keeps its text.
            Assert.Equal(1, editor.ReplaceAll());
            Assert.Equal("DCT NEXEN DCT", editor.Routes[2].AtcRoute);
            Assert.Equal("DCT LOPIK UN872 ALAMO", editor.Routes[0].AtcRoute);

            editor.SetMarkedForActionForAllFilteredRoutes(true);
            Assert.Equal(new[] { false, false, true }, editor.Routes.Select(r => r.MarkedForAction));
        }

        [Fact]
        public void EditedRouteChangesOnlyWhenApplied()
        {
            var editor = Editor();
            editor.SelectedRoute = editor.Routes[1];
            editor.EditSelectedRoute();
            editor.EditRoute.AtcRoute = "DCT GIMRO";
            // Cancel discards the edit, so the stored route keeps its old text.
            editor.EditRoute.CancelCommand.Execute(null);
            Assert.Equal("DCT TUDLO", editor.Routes[1].AtcRoute);

            editor.EditSelectedRoute();
            editor.EditRoute.AtcRoute = "DCT GIMRO";
            // Apply trims and upper-cases the destination, writes both fields back to the route
            // and closes the edit window.
            editor.EditRoute.Destination = " bikf ";
            editor.EditRoute.ApplyCommand.Execute(null);
            Assert.Equal(("DCT GIMRO", "BIKF"), (editor.Routes[1].AtcRoute, editor.Routes[1].Dest));
            Assert.Equal(Microsoft.Windows.Controls.WindowState.Closed, editor.EditRouteWindowState);
        }
    }
}
