/*
 * Wraps an airway entity for display, giving callers its identifier and segments without their own
 * null checks, and building a label from the identifier and the route's end points.
 */
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace FastRouting
{
    public class AirwayViewItem
    {
        public AirwayViewItem(EAirway airway)
        {
            Airway = airway;
        }

        public EAirway Airway { get; set; }

        public IEnumerable<EAirwaySegment> AirwaySegments
        {
            get
            {
                // A null airway or a null segment list gives a new empty list, so callers can
                // always enumerate the result.
                if (Airway is null || Airway.Segments is null)
                {
                    return new List<EAirwaySegment>();
                }
                else
                {
                    return Airway.Segments;
                }
            }
        }

        public string Identifier
        {
            get
            {
                if (Airway is null)
                {
                    return string.Empty;
                }

                return Airway.Identifier;
            }
        }

        public override string ToString()
        {
            if (Airway is null)
            {
                return string.Empty;
            }

            // The label starts as the bare identifier and gains end points only when both exist:
            // identifier A, first segment From F, last segment To T gives "A (F-T)".
            var txt = Airway.Identifier;
            if (Airway.Segments is object && Airway.Segments.Any())
            {
                var from = Airway.Segments[0].From;
                var to   = Airway.Segments[Airway.Segments.Count - 1].To;

                if (from is object && to is object)
                {
                    txt = $"{txt} ({from.ICAO}-{to.ICAO})";
                }
            }

            return txt;
        }
    }
}
