using System;

namespace SelnoTix.Legacy
{
    namespace AutorouteClasses
    {

        /// <summary>
        /// The type of the AutorouteItem
        /// </summary>
        public enum AutorouteItemType
        {
            Airport = 0,
            Waypoint = 1,
            UserDefinedWaypoint = 2
        }

        /// <summary>
        /// The numeric values may be stored or exchanged, so existing numbers must not change. NAT
        /// and SRS are excluded from distance recalculation by default.
        /// </summary>
        public enum ASType
        {
            Airway = 0,
            SRS = 1,
            Random = 2,
            DCT = 3,
            NAT = 4,
            AUSOTS = 5,
            PACOTS = 6,
            /// <summary>A leg of no known kind (a start-route DCT leg, a user waypoint leg).</summary>
            Unknown = -1
        }

        /// <summary>
        /// The limit setting of the Autoroute
        /// </summary>
        public enum AutorouteLimitSetting
        {
            Normal = 0,
            Quick = 1,
            Default = 2
        }

        /// <summary>
        /// The method of distance calculation of the Autoroute
        /// </summary>
        public enum AutorouteCalcMethod
        {
            /// <summary>
            /// Numbering starts at 1, so a zero value matches neither method.
            /// </summary>
            Distance = 1,
            CALVELIA = 2
        }
    }
}
