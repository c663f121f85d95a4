/*
 * A base holding the route-search settings shared by the start data: airports and departure time,
 * track time windows, search filters, flight levels, calculation method and numeric tuning
 * parameters. Fields are public and are not checked on assignment. A few carry defaults, such as
 * the Distance calculation method, all four track flags set to true, and the buffer and distance
 * values.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Legacy.Navigation;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Legacy.NavItems;

namespace SelnoTix.Legacy.AutorouteClasses
{
    public class clsAutorouteStartDataBaseClass
    {
        #region Public properties
        /// <summary>
        /// ADEP, DEST and STD only wrap internal fields, so code in the same assembly can write
        /// pADEP, pDEST or pSTD directly and get the same effect.
        /// </summary>
        public clsAPT ADEP
        {
            get => pADEP;
            set => pADEP = value;
        }

        public clsAPT DEST
        {
            get => pDEST;
            set => pDEST = value;
        }

        public DateTime STD
        {
            get => pSTD;
            set => pSTD = value;
        }
        #endregion
        #region Variables
        public bool CSVViaNotViaLoaded;
        public int Speed;
        public bool UseWeekendRoutes;
        public DateTime NATStartTimeWestBound;
        public DateTime NATEndTimeWestBound;
        public DateTime NATStartTimeEastBound;
        public DateTime NATEndTimeEastBound;
        public DateTime AUSOTSStartTimeWestBound;
        public DateTime AUSOTSEndTimeWestBound;
        public DateTime AUSOTSStartTimeEastBound;
        public DateTime AUSOTSEndTimeEastBound;
        public DateTime PACOTSStartTimeWestBound;
        public DateTime PACOTSEndTimeWestBound;
        public DateTime PACOTSStartTimeEastBound;
        public DateTime PACOTSEndTimeEastBound;
        public clsRoute StartRoute;
        #endregion
        #region Navigation Info
        public clsPosition OrigBLPos;
        public clsPosition OrigTRPos;
        #endregion
        #region Filters
        public bool LoadAll;
        public bool CDR2Closed;
        public string ACFTType;
        public double MaxDistance;
        public bool UseLowerAwysNearDest;
        public bool UseTacanRoutes;
        public AutorouteStartItem FromItem;
        public AutorouteEndItem ToItem;
        public int Flightlevel;
        /// <summary>
        /// The Orig fields are separate values beside Flightlevel and ATCFlightlevel; nothing here
        /// copies one into the other.
        /// </summary>
        public int OrigFlightlevel;
        public int ATCFlightlevel;
        public int OrigATCFlightlevel;
        public string AvoidFIR;
        public AutorouteLimitSetting LimitSetting;
        public bool ReloadSegments;
        public int FindNAVPrecision;
        #endregion
        #region Other info
        public bool ArrivalRoutesExists;
        public string GuidString;
        #endregion
        #region Options
        public bool AllowReturningPseudoWaypoints;
        #endregion
        #region Calc Method Info
        /// <summary>
        /// Defaults to Distance, which GetDistanceCalculator maps to GCDistanceCalculator; the
        /// derived constructor overwrites it with its DistCalcMethod argument.
        /// </summary>
        public AutorouteCalcMethod CalcMethod = AutorouteCalcMethod.Distance;
        #endregion
        #region Specific Flags
        /// <summary>
        /// All four track flags start true; the derived constructor overrides only UseNATTracks.
        /// </summary>
        public bool UseNATTracks = true;
        public bool UseOppositeNATTracks = true;
        public bool UseAUSOTSTracks = true;
        public bool UsePACOTSTracks = true;
        #endregion
        #region Parameter related
        public double StopDistBuffer = 2;
        public int MaxDistMinBuffer = 50;
        public double MaxRouteDistFactor = 30;
        public int MaxCourseDiff = 70;
        public bool ForceUsingOTS;
        public int ArrDist = 100;
        public int StarArrDist = 25;
        /// <summary>
        /// Both lists start empty and, unlike the lazy lists in the derived class, are not
        /// recreated, so assigning null leaves them null.
        /// </summary>
        public List<IPoint> ViaList = new List<IPoint>();
        public List<IPoint> NotViaList = new List<IPoint>();
        #endregion
        #region Private variables
        internal clsAPT pADEP;
        internal clsAPT pDEST;
        internal DateTime pSTD;
        #endregion
    }
}
