/*
 * Builds route segments from a user-defined starting waypoint to waypoints found in the navigation
 * database. The constructor stores the start data and the nav-data helper, and
 * CreateUDWPAutorouteSegments reads both of them. It looks up waypoints around the start position
 * and turns each one into a segment that carries the start data's calculation method and flight
 * levels. The segments are returned in a dictionary keyed by segment Id.
 */
using SelnoTix.Legacy.AutorouteClasses;
using SelnoTix.NavigationDatabase;
using SelnoTix.NavigationDatabase.Interfaces;
using System;
using System.Collections.Generic;
using static WebAutorouteGenerator.AutorouteShared;

namespace WebAutorouteGenerator
{
    public class AutorouteUDWPSegmentsFactory
    {
        public event Autoroute_ActionEventHandler Autoroute_Action;
        public delegate void Autoroute_ActionEventHandler(string strAction);
        private AutorouteNAVDataHelper AutorouteNAVDataHelperInstance { get; set; }

        public clsAutorouteStartData AutorouteStartData { get; set; }
        public AutorouteUDWPSegmentsFactory(clsAutorouteStartData autorouteStartData, AutorouteNAVDataHelper autorouteNavDataHelper)
        {
            AutorouteStartData = autorouteStartData;
            AutorouteNAVDataHelperInstance = autorouteNavDataHelper;
        }

        public Dictionary<string, clsAutoRouteSegment> CreateUDWPAutorouteSegments()
        {
            Dictionary<string, clsAutoRouteSegment> dctSegments =
                 new Dictionary<string, clsAutoRouteSegment>();

            // A missing start item or any other item type returns an empty dictionary, not null.
            if (AutorouteStartData.FromItem == null || AutorouteStartData.FromItem.Type != AutorouteItemType.UserDefinedWaypoint)
            {
                return dctSegments;
            }

            var waypointList = AutorouteNAVDataHelperInstance.NAVDataHelperInstance.FindWaypointsFromNAV2(AutorouteStartData.FromItem.Position, 200);
            foreach (IPoint wp in waypointList)
            {
                clsAutoRouteSegment segment = CreateUDWPAutorouteSegment(AutorouteStartData.FromItem.Point, wp);
                // The first segment with a given Id is kept and later duplicates are skipped,
                // because Dictionary.Add would throw on them.
                if (!dctSegments.ContainsKey(segment.Id))
                {
                    dctSegments.Add(segment.Id, segment);
                }
            }
            return dctSegments;
        }

        private clsAutoRouteSegment CreateUDWPAutorouteSegment(IPoint fromItem, IPoint toItem)
        {
            // Each segment uses airspace type Unknown and takes the shared start data's method and
            // levels.
            clsAutoRouteSegment segment = new clsAutoRouteSegment(
                fromItem,
                toItem,
                AutorouteStartData.CalcMethod,
                AutorouteStartData.Flightlevel,
                AutorouteStartData.ATCFlightlevel,
                ASType.Unknown);

            // The shape is computed once and stored on the segment before it is returned.
            segment.Shape = segment.GetSqlGeographyShape();
            return segment;
        }
    }
}
