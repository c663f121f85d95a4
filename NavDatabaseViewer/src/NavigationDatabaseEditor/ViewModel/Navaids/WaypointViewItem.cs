/*
 * Adapts a waypoint entity to the shared navaid row shape, with empty, zero or null fallbacks when
 * no entity is wrapped. It adds the raw waypoint type code, its decoded text and the usage type. A
 * static helper does the decoding: it reads the type code position by position and joins the
 * recognised meanings with line breaks, and WaypointTypeText calls it on every read.
 */
using System;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace NavigationDatabaseEditor.ViewModel.Navaids
{
    public class WaypointViewItem : NavaidViewItemBaseClass
    {
        /// <summary>
        /// Null is accepted, and the properties then return their fallbacks.
        /// </summary>
        public WaypointViewItem(EWaypoint waypoint)
        {
            Waypoint = waypoint;
        }

        #region Properties

        /// <summary>
        /// Set once by the constructor and also exposed as Point.
        /// </summary>
        public EWaypoint Waypoint { get; }

        public override string Identifier
        {
            get
            {
                if (Waypoint != null)
                {
                    return Waypoint.Identifier;
                }

                return string.Empty;
            }
        }

        public override string UIR
        {
            get
            {
                if (Waypoint != null)
                {
                    return Waypoint.UIR;
                }

                return string.Empty;
            }
        }

        public override string FIR
        {
            get
            {
                if (Waypoint != null)
                {
                    return Waypoint.FIR;
                }

                return string.Empty;
            }
        }

        public override ISphericalCoordinate Position
        {
            get
            {
                // Returns null, not an empty coordinate, when there is no entity, so code that
                // places the row on a map must check for it.
                if (Waypoint != null)
                {
                    return Waypoint.Position;
                }

                return null;
            }
        }

        public override string ICAO
        {
            get
            {
                if (Waypoint != null)
                {
                    return Waypoint.ICAO;
                }

                return string.Empty;
            }
        }

        public override int Id
        {
            get
            {
                if (Waypoint != null)
                {
                    return Waypoint.Id;
                }

                return 0;
            }
        }

        public override int PointId
        {
            get
            {
                if (Waypoint != null)
                {
                    return Waypoint.PointId;
                }

                return 0;
            }
        }

        public override double MagneticVariation
        {
            get
            {
                if (Waypoint != null)
                {
                    return Waypoint.MagneticVariation;
                }

                return 0;
            }
        }

        public override string Frequency
        {
            get
            {
                if (Waypoint != null)
                {
                    // Passed through as the entity stores it, without the numeric formatting the
                    // NDB and VHF items apply.
                    return Waypoint.Frequency;
                }

                return string.Empty;
            }
        }

        public override string Name
        {
            get
            {
                if (Waypoint != null)
                {
                    return Waypoint.Name;
                }

                return string.Empty;
            }
        }

        public string WaypointType
        {
            get
            {
                if (Waypoint != null)
                {
                    // The raw code as stored on the entity, and empty when there is no entity.
                    return Waypoint.WaypointType;
                }

                return string.Empty;
            }
        }

        public string WaypointTypeText
        {
            get
            {
                // Recomputed from WaypointType on each read, so it is empty when there is no
                // entity.
                return GetWaypointTypeText(WaypointType);
            }
        }

        public EWaypoint.WaypointUsageType UsageType
        {
            get
            {
                if (Waypoint != null)
                {
                    return Waypoint.UsageType;
                }

                // NoChange is the fallback for a missing entity, so it cannot be told apart from a
                // waypoint whose usage really is NoChange.
                return EWaypoint.WaypointUsageType.NoChange;
            }
        }

        public override bool IsTerminalPoint
        {
            // A plain flag set by callers, not derived from the entity.
            get; set;
        }

        /// <summary>
        /// Null when no entity is wrapped.
        /// </summary>
        public override IPoint Point => Waypoint;

        #endregion

        /// <summary>
        /// Reads at most the first three characters, and characters after the third are ignored.
        /// Position one gives the waypoint type, position two its role in procedures, and position
        /// three where it is published, each on its own line. For example "RAE" yields Named
        /// Intersection, Final Approach Fix and Published for Use in STAR, separated by
        /// Environment.NewLine.
        /// </summary>
        public static string GetWaypointTypeText(string waypointType)
        {
            string tmp = string.Empty;

            if (string.IsNullOrEmpty(waypointType))
            {
                // A null or empty code returns an empty string before any Substring call could
                // fail.
                return tmp;
            }

            // An unrecognised first letter adds nothing, so a later line can then start the text
            // with a line break.
            switch (waypointType.Substring(0, 1))
            {
                case "A":
                    tmp += "ARC Center Fix";
                    break;
                case "C":
                    tmp += "Combined Named Intersection and RNAV Waypoint";
                    break;
                case "I":
                    tmp += "Unnamed, Charted Intersection";
                    break;
                case "M":
                    tmp += "Middle or Inner Marker as Waypoint";
                    break;
                case "N":
                    tmp += "NDB or Terminal NDB Navaid as Waypoint";
                    break;
                case "O":
                    tmp += "Outer or Back Marker as Waypoint";
                    break;
                case "R":
                    tmp += "Named Intersection";
                    break;
                case "U":
                    tmp += "Uncharted Airway Intersection";
                    break;
                case "V":
                    tmp += "VFR Waypoint";
                    break;
                case "W":
                    tmp += "RNAV Waypoint";
                    break;
            }

            // Guards the one-character Substring. A one-letter code such as "W" yields only RNAV
            // Waypoint.
            if (waypointType.Length > 1)
            {
                // Trimmed, so a blank in position two adds neither a line break nor text.
                string second = waypointType.Substring(1, 1).Trim();

                // A non-blank letter adds a line break even when the switch below does not
                // recognise it, which leaves an empty line.
                if (!string.IsNullOrEmpty(second))
                {
                    tmp += Environment.NewLine;
                }

                switch (second)
                {
                    case "A":
                        tmp += "Final Approach Fix";
                        break;
                    case "B":
                        tmp += "Initial Approach Fix and Final Approach Fix";
                        break;
                    case "C":
                        tmp += "Final Approach Course Fix";
                        break;
                    case "D":
                        tmp += "Intermediate Approach Fix";
                        break;
                    case "F":
                        tmp += "Off-Route Intersection";
                        break;
                    case "I":
                        tmp += "Initial Approach Fix";
                        break;
                    case "K":
                        tmp += "Final Approach Course Fix and Initial Approach Fix";
                        break;
                    case "L":
                        tmp += "Final Approach Course Fix and Intermediate Approach Fix";
                        break;
                    case "M":
                        tmp += "Missed Approach Fix";
                        break;
                    case "N":
                        tmp += "Initial Approach Fix and Missed Approach Fix";
                        break;
                    case "O":
                        tmp += "Oceanic Gateway Fix";
                        break;
                    case "P":
                        tmp += "Unnamed Stepdown Fix";
                        break;
                    case "R":
                        tmp += "RF Leg Fix Not at Procedure Fix";
                        break;
                    case "S":
                        tmp += "Named Stepdown Fix";
                        break;
                    case "U":
                        tmp += "FIR/UIR or Controlled Airspace Intersection";
                        break;
                    case "V":
                        tmp += "Latitude/Longitude Fix, Half Degree of Latitude";
                        break;
                    case "W":
                        tmp += "Latitude/Longitude Fix, Half Degree of Longitude";
                        break;
                }
            }

            if (waypointType.Length > 2)
            {
                // The third position is trimmed like the second. "W" and "W  " give the same
                // single line, while "W D" skips position two and adds Published for Use in SID on
                // a second line.
                string second = waypointType.Substring(2, 1).Trim();

                if (!string.IsNullOrEmpty(second))
                {
                    tmp += Environment.NewLine;
                }

                switch (second)
                {
                    case "D":
                        tmp += "Published for Use in SID";
                        break;
                    case "E":
                        tmp += "Published for Use in STAR";
                        break;
                    case "F":
                        tmp += "Published for Use in Approach Procedures";
                        break;
                    case "G":
                        tmp += "Source provided Enroute Waypoint";
                        break;
                    case "Z":
                        tmp += "Published for Use in Multiple Terminal Procedure Types";
                        break;
                }
            }

            // Codes with no recognised letter leave tmp empty, so "X", for example, returns an
            // empty string.
            return tmp;
        }
    }
}
