/*
 * Sets each segment's distance to the plain great-circle distance between its end positions, for
 * one segment or a whole dictionary. NAT and SRS segments are skipped unless all segments are
 * allowed, and a segment missing a point or position keeps its previous Dist.
 */
using SelnoTix.Legacy.Navigation;
using CALVELIA;
using System;
using System.Collections.Generic;

namespace SelnoTix.Legacy.AutorouteClasses
{

    public class GCDistanceCalculator : DistanceCalculator
    {

        public delegate void DistCalc_ActionEventHandler(string Action);
        public event DistCalc_ActionEventHandler DistCalc_Action;

        public GCDistanceCalculator()
        {
        }

        public override void CalcDist(clsAutoRouteSegment ARSegment, bool AllowCalculatingAllSegments = false)
        {
            try
            {
                if (AllowCalculatingAllSegments || !(ARSegment.Type == ASType.NAT || ARSegment.Type == ASType.SRS))
                {
                    if (ARSegment.FromPoint != null && ARSegment.FromPoint.Position != null && ARSegment.ToPoint != null && ARSegment.ToPoint.Position != null)
                        ARSegment.Dist = ARSegment.FromPoint.Position.CalcDistanceTo(ARSegment.ToPoint.Position, false);
                }
            }
            catch (Exception ex)
            {
                // Errors are rethrown as a plain Exception carrying the full text of the original.
                throw new Exception(ex.ToString());
            }
        }

        public override void CalcDist(Dictionary<string, clsAutoRouteSegment> ARSegmentList, bool AllowCalculatingAllSegments = false)
        {
            try
            {
                clsAutoRouteSegment segment;
                // Segments are handled one by one, so a missing point skips only that segment
                // rather than failing the whole batch as the CALVELIA calculator does.
                foreach (string key in ARSegmentList.Keys)
                {
                    segment = ARSegmentList[key];
                    if (AllowCalculatingAllSegments || !(segment.Type == ASType.NAT || segment.Type == ASType.SRS))
                    {
                        if (segment.FromPoint != null && segment.FromPoint.Position != null && segment.ToPoint != null && segment.ToPoint.Position != null)
                            segment.Dist = segment.FromPoint.Position.CalcDistanceTo(segment.ToPoint.Position, false);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
    }
}
