using System.Collections.Generic;
using SelnoTix.Legacy.AutorouteClasses;

namespace SelnoTix.Legacy.AutoFastroutingWrapper.Interfaces
{
    // The shapes that FastRouting hands the automatic route generator (WebAutoRouteGenerator's
    // AutoFastroutingGenerator over WebAutoRouteGenerator) and gets back from it.

    /// <summary>A route the generator found; clsRoute is one.</summary>
    public interface IAutoFastroutingWrapperRoute
    {
        List<clsAutoRouteSegment> RouteStart { get; }
        List<clsAutoRouteSegment> RouteSegments { get; }
        double RouteDistance { get; }
        bool Complete { get; }
    }

    /// <summary>The user the routes are generated for.</summary>
    public interface IAutoFastroutingWrapperUser
    {
        string AccountIdentifier { get; }
    }

    /// <summary>A navigation database point, by its id.</summary>
    public interface IAutoFastroutingWrapperPoint
    {
        int PointId { get; set; }
    }

    public interface IAutoFastroutingWrapperUserWaypoint : IAutoFastroutingWrapperPoint
    {
    }

    public interface IAutoFastroutingWrapperProcedureIdentifier
    {
        string AirportIdentifier { get; set; }
        string ProcedureIdentifier { get; set; }
        string EnroutePointIdentifier { get; set; }
    }

    public interface IAutoFastroutingWrapperSRSPoint
    {
        int PointId { get; set; }
        SelnoTix.Geography.Calculations.Position Position { get; set; }
        string Identifier { get; set; }
        string FIR { get; set; }
    }

    /// <summary>An organised track (PACOTS) and its points.</summary>
    public interface IAutoFastroutingWrapperSRSData
    {
        string Identifier { get; set; }
        int SRSId { get; set; }
        bool IsOTSTrack { get; set; }
        List<IAutoFastroutingWrapperSRSPoint> Points { get; set; }
    }

    /// <summary>The search's settings (StartData) and the lists that come with them.</summary>
    public interface IAutoFastroutingWrapperInput
    {
        clsAutorouteStartData StartData { get; }
        List<IAutoFastroutingWrapperPoint> ViaList { get; set; }
        List<IAutoFastroutingWrapperPoint> NotViaList { get; set; }
        List<IAutoFastroutingWrapperUserWaypoint> UserWaypoints { get; set; }
        List<IAutoFastroutingWrapperProcedureIdentifier> NoUseSids { get; set; }
        List<IAutoFastroutingWrapperProcedureIdentifier> NoUseStars { get; set; }
        string MetDirectoryPath { get; set; }
        string WXDirectoryPath { get; set; }
        string AccountIdentifier { get; set; }
        List<IAutoFastroutingWrapperSRSData> PacotsList { get; set; }
        bool AllowReturningPseudoWaypoints { get; set; }
    }
}
