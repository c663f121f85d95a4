/*
 * Converts FastRouting's autoroute objects (FR) into the generator's (LR) for start data and start
 * and end items. It converts found routes back into FR routes that FastRouting can list. Enums are
 * cast by numeric value, so each FR and LR enum pair must keep the same underlying values. The
 * classes after the converter are plain property holders implementing the wrapper interfaces.
 */
using System.Collections.Generic;
using System.Linq;
using ASInterfaces.UserInterfaces;
using SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using FR = global::AutorouteClasses;
using LR = SelnoTix.Legacy.AutorouteClasses;

namespace SelnoTix.Legacy.AutoFastroutingWrapper.Converter
{
    /// <summary>
    /// Between FastRouting's autoroute model (AutorouteClasses) and the generator's
    /// (SelnoTix.Legacy.AutorouteClasses): start data, start/end items, routes found, the user.
    /// </summary>
    public static class AutoFastroutingConverter
    {
        public static IAutoFastroutingWrapperInput ConvertAutorouteStartData(FR.clsAutorouteStartData s)
        {
            // Seven values go through the LR constructor and the rest through the initializer. The
            // start and end items are converted here and may be null.
            var data = new LR.clsAutorouteStartData(s.NavDatabaseConnectionString, s.ADEP, s.DEST, (LR.AutorouteCalcMethod)s.CalcMethod, s.Speed, s.UseWeekendRoutes, s.UseNATTracks)
            {
                MaxRouteDistFactor = s.MaxRouteDistFactor,
                MaxCourseDiff = s.MaxCourseDiff,
                StarArrDist = s.StarArrDist,
                ArrDist = s.ArrDist,
                UseLowerAwysNearDest = s.UseLowerAwysNearDest,
                STD = s.STD,
                OrigBLPos = s.OrigBLPos,
                OrigTRPos = s.OrigTRPos,
                Flightlevel = s.Flightlevel,
                ATCFlightlevel = s.ATCFlightlevel,
                CDR2Closed = s.CDR2Closed,
                ACFTType = s.ACFTType,
                AvoidFIR = s.AvoidFIR,
                FromItem = ConvertAutorouteStartItem(s.FromItem),
                ToItem = ConvertAutorouteEndItem(s.ToItem),
            };
            // The debug flag is applied through SetDebug rather than a property.
            data.SetDebug(s.Debug);
            // The corner positions are copied only when both are set; otherwise LR keeps whatever
            // its constructor left. OrigBLPos and OrigTRPos, by contrast, are always copied.
            if (s.BottomLeftPosition != null && s.TopRightPosition != null)
            {
                data.BottomLeftPosition = s.BottomLeftPosition;
                data.TopRightPosition = s.TopRightPosition;
            }
            // The returned input has empty lists and null paths and account; the caller fills them
            // in.
            return new AutoFastroutingInput(data);
        }

        public static LR.AutorouteStartItem ConvertAutorouteStartItem(FR.AutorouteStartItem item)
        {
            // A null item stays null, as does the end item below.
            return item == null ? null : new LR.AutorouteStartItem(item.Point) { Type = (LR.AutorouteItemType)item.Type };
        }

        public static LR.AutorouteEndItem ConvertAutorouteEndItem(FR.AutorouteEndItem item)
        {
            return item == null ? null : new LR.AutorouteEndItem(item.Point) { Type = (LR.AutorouteItemType)item.Type };
        }

        /// <summary>A route found, as FastRouting lists and draws it: from ADEP over each segment's end to DEST.</summary>
        public static FR.clsRoute ConvertToFastroutingRoute(clsAPT ADEP, IAutoFastroutingWrapperRoute route, clsAPT DEST)
        {
            // The start segments go into the constructor, and the remaining segments are appended
            // after them, so the FR route keeps that order.
            var result = new FR.clsRoute(ADEP, route.RouteStart.Select(ConvertSegment).ToList(), DEST);
            result.AddSegments(route.RouteSegments.Select(ConvertSegment).ToList());
            result.RouteDistance = route.RouteDistance;
            result.Complete = route.Complete;
            return result;
        }

        private static FR.clsAutoRouteSegment ConvertSegment(LR.clsAutoRouteSegment s)
        {
            // Both ends keep their identifier, position and point id. The calc method and type are
            // cast by value, and the airway is set after construction.
            return new FR.clsAutoRouteSegment(s.Id, s.FromPoint.Identifier, ToPosition(s.FromPoint), s.FromPoint.PointId, s.ToPoint.Identifier, ToPosition(s.ToPoint), s.ToPoint.PointId, s.Dist,
                (FR.AutorouteCalcMethod)s.CalcMethod, s.Flightlevel, s.ATCFlightlevel, (FR.ASType)s.Type) { Airway = s.Airway };
        }

        /// <summary>
        /// Only latitude and longitude are carried into the position.
        /// </summary>
        private static clsPosition ToPosition(SelnoTix.NavigationDatabase.Interfaces.IPoint p) => new clsPosition(p.Position.Latitude, p.Position.Longitude);

        public static IAutoFastroutingWrapperUser ConvertUser(IUser user)
        {
            // A null user or a null account gives a null AccountIdentifier instead of throwing.
            return new AutoFastroutingUser { AccountIdentifier = user?.CurrentAccount?.ICAO_ID };
        }

        /// <summary>A PACOTS track for the generator; its points carry their database point.</summary>
        internal static clsSRSData ConvertSRSData(IAutoFastroutingWrapperSRSData track)
        {
            // IsOTSTrack is stored in IsMNPSTrack.
            var srs = new clsSRSData { Identifier = track.Identifier, SRSId = track.SRSId, IsMNPSTrack = track.IsOTSTrack };
            srs.SRSPoints.AddRange(track.Points.Select(p => new clsSRSData.clsSRSPoint
            {
                Point = new SelnoTix.NavigationDatabase.Entity.EPoint(p.PointId, p.Position.Latitude, p.Position.Longitude, p.FIR, p.FIR, p.Identifier, "", "0", "", p.Identifier)
            }));
            return srs;
        }
    }

    /// <summary>
    /// Every list starts out empty, so callers can Add to them without checking for null.
    /// </summary>
    public class AutoFastroutingInput : IAutoFastroutingWrapperInput
    {
        public AutoFastroutingInput(LR.clsAutorouteStartData startData) { StartData = startData; }
        public LR.clsAutorouteStartData StartData { get; }
        public List<IAutoFastroutingWrapperPoint> ViaList { get; set; } = new List<IAutoFastroutingWrapperPoint>();
        public List<IAutoFastroutingWrapperPoint> NotViaList { get; set; } = new List<IAutoFastroutingWrapperPoint>();
        public List<IAutoFastroutingWrapperUserWaypoint> UserWaypoints { get; set; } = new List<IAutoFastroutingWrapperUserWaypoint>();
        public List<IAutoFastroutingWrapperProcedureIdentifier> NoUseSids { get; set; } = new List<IAutoFastroutingWrapperProcedureIdentifier>();
        public List<IAutoFastroutingWrapperProcedureIdentifier> NoUseStars { get; set; } = new List<IAutoFastroutingWrapperProcedureIdentifier>();
        public string MetDirectoryPath { get; set; }
        public string WXDirectoryPath { get; set; }
        public string AccountIdentifier { get; set; }
        public List<IAutoFastroutingWrapperSRSData> PacotsList { get; set; } = new List<IAutoFastroutingWrapperSRSData>();
        /// <summary>
        /// Reads and writes StartData directly, so this property and the start data can never
        /// disagree.
        /// </summary>
        public bool AllowReturningPseudoWaypoints
        {
            get => StartData.AllowReturningPseudoWaypoints;
            set => StartData.AllowReturningPseudoWaypoints = value;
        }
    }

    public class AutoFastroutingUser : IAutoFastroutingWrapperUser
    {
        public string AccountIdentifier { get; set; }
    }

    public class AutoFastroutingPoint : IAutoFastroutingWrapperUserWaypoint
    {
        public int PointId { get; set; }
    }

    public class AutoFastroutingProcedureIdentifier : IAutoFastroutingWrapperProcedureIdentifier
    {
        public string AirportIdentifier { get; set; }
        public string ProcedureIdentifier { get; set; }
        public string EnroutePointIdentifier { get; set; }
    }

    public class AutoFastroutingSRSPoint : IAutoFastroutingWrapperSRSPoint
    {
        public int PointId { get; set; }
        public SelnoTix.Geography.Calculations.Position Position { get; set; }
        public string Identifier { get; set; }
        public string FIR { get; set; }
    }

    public class AutoFastroutingSRSData : IAutoFastroutingWrapperSRSData
    {
        public string Identifier { get; set; }
        public int SRSId { get; set; }
        public bool IsOTSTrack { get; set; }
        /// <summary>
        /// Points is not initialized and stays null until it is assigned.
        /// </summary>
        public List<IAutoFastroutingWrapperSRSPoint> Points { get; set; }
    }
}
