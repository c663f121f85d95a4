/*
 * Checks two parts of the navigation database viewer built on the entity types. The first is the
 * test of whether one airway passes through both of two points. The second is the navaid row items
 * that turn a navaid's raw class, range and info codes into display text. Every point comes from
 * one helper, so only the id and ident differ between them.
 */
using System;
using NavDatabaseViewer;
using NavigationDatabaseEditor.ViewModel.Navaids;
using SelnoTix.NavigationDatabase.Entity;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>Navigation database viewer: which airways the common-airways search finds for two navaids.</summary>
    public class NavDatabaseViewerTests
    {
        /// <summary>
        /// Builds a point whose latitude is 55 plus its id and whose ident is also its name. Points
        /// 1 and 4 share the ident LOPIK, which lets the airway test show that a point is not
        /// matched by its ident alone.
        /// </summary>
        private static EPoint Pt(int id, string ident) => new EPoint(id, 55 + id, 10, "EKDK", "", ident, "EK", "0", "", ident);

        [Fact]
        public void AirwayIsCommonOnlyWhenItsSegmentsHoldBothPoints()
        {
            EPoint a = Pt(1, "LOPIK"), b = Pt(2, "TUDLO"), c = Pt(3, "ALAMO"), other = Pt(4, "LOPIK");
            var airway = new EAirway(7, "UN872");
            airway.Segments.Add(new EAirwaySegment(1, airway, a, b, EAirwaySegment.DirectionType.Both, "", "", "", ""));
            airway.Segments.Add(new EAirwaySegment(2, airway, b, c, EAirwaySegment.DirectionType.Forward, "", "", "", ""));

            // a lies on the first segment and c on the second, yet the airway counts as crossing
            // both. The reversed pair c, b also holds, so neither the order of the pair nor the
            // Forward-only second segment matters to this check.
            Assert.True(airway.DoesAirwayCrossBothWaypoints(a, c));
            Assert.True(airway.DoesAirwayCrossBothWaypoints(c, b));
            Assert.False(airway.DoesAirwayCrossBothWaypoints(a, other));
        }
    
        [Fact]
        public void NavaidRowsShowTheClassRangeAndInfoTheirNavaidsHold()
        {
            var ndb = new NdbNavaidViewItem(new ENDBNavaid(1, Pt(5, "KAS")) { NavAidClass = "H H" });
            Assert.Equal("NDB" + Environment.NewLine + "High-powered NDB", ndb.NavaidClassText);
            var vor = new VhfNavaidViewItem(new EVHFNavaid(2, Pt(6, "KAS"), EVHFNavaid.VHFType.VORDME) { PowerRange = "H", AdditionalInfo = "W", Collocation = "KAS" });
            Assert.Equal(new[] { "VORDME", "H", "No Voice on Frequency", "KAS" }, new[] { vor.VHFType, vor.PowerRange, vor.AdditionalInfoText, vor.Collocation });
            Assert.Equal("", new NdbNavaidViewItem(null).NavaidClassText);
        }
    }
}
