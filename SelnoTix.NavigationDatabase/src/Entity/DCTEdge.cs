/*
 * Models a DCT segment between two points, valid within a flight-level band and tagged with a
 * segment type. If either end is given as an airport, the segment is flagged as an airport DCT.
 * Equality and hashing use only the two point ids and the band, so the type and the airports never
 * tell two edges apart.
 */
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.NavigationDatabase.Entity {
    public class DCTEdge {
        public DCTEdge(IPoint from, IPoint to, int lowerFl, int upperFl, DCTSegmentType dctType, EAirport fromAirport, EAirport toAirport) {
            this.From = from;
            this.To = to;
            this.LowerFl = lowerFl;
            this.UpperFl = upperFl;
            this.DCTType = dctType;
            this.FromAirport = fromAirport;
            this.ToAirport = toAirport;

            // Either airport being non-null is enough to set the flag; with both null it keeps its
            // default of false.
            if (fromAirport != null || toAirport != null) {
                this.IsAirportDCT = true;
            }
        }

        public IPoint From { get; set; }
        public IPoint To { get; set; }
        public int LowerFl { get; set; }
        public int UpperFl { get; set; }
        public DCTSegmentType DCTType { get; set; }

        public bool IsAirportDCT { get; set; }

        public EAirport FromAirport { get; private set; }
        public EAirport ToAirport { get; private set; }

        public override bool Equals(object obj) {
            if (obj is DCTEdge) {
                var compare = obj as DCTEdge;

                // Direction counts: an edge from A to B never equals the edge from B to A.
                return (this.From.PointId == compare.From.PointId)
                    && (this.To.PointId == compare.To.PointId)
                    && (this.LowerFl == compare.LowerFl)
                    && (this.UpperFl == compare.UpperFl);
            }

            return false;
        }

        public override int GetHashCode() {
            return (From.PointId.ToString() + To.PointId.ToString() + LowerFl.ToString() + UpperFl.ToString()).GetHashCode();
        }
    }
}
