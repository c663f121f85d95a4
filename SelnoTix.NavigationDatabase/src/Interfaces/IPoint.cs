/*
 * Declares the contracts of the navigation database: named points, airports with their runways,
 * runways with a length, and procedures bound to one runway and one enroute point. EPoint and
 * ESIDSTARPoint implement IPoint, ERunway implements IRunway, and the procedure wrapper returns
 * the ESIDSTARMultiPartPath and ASLength types of the entity classes. The enums classify airports,
 * procedure parts and approach transitions.
 */
using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.NavigationDatabase.Interfaces
{
    public interface Identifiable<T>
    {
        T GetIdentifier();
    }

    /// <summary>A named point of the navigation database.</summary>
    public interface IPoint
    {
        int PointId { get; }
        /// <summary>
        /// Identifier, Name and FIR are the only settable properties, which lets a wrapper such as
        /// ESIDSTARPoint forward edits to the point it holds.
        /// </summary>
        string Identifier { get; set; }
        string Name { get; set; }
        string ICAO { get; }
        string FIR { get; set; }
        string UIR { get; }
        string Frequency { get; }
        ISphericalCoordinate Position { get; }
        double MagneticVariation { get; }
        string MagneticVariationString { get; }
        /// <summary>
        /// The position can be replaced only through this method; the property itself is read-only.
        /// </summary>
        void SetPosition(ISphericalCoordinate position);
    }

    public enum AirportTypeEnum
    {
        AD,
        Civil,
        Intl
    }

    public interface IAirport : IPoint, Identifiable<string>
    {
        string IATA { get; set; }
        bool IFR { get; set; }
        int LongestRunwayLength { get; set; }
        AirportTypeEnum AirportType { get; set; }
        int AirportElevation { get; set; }
        bool AirportOfEntry { get; set; }
        string FAAIdent { get; set; }
        bool HasPseduoICAOCode { get; set; }
        /// <summary>
        /// The list property is read-only; runways are added through AddRunway.
        /// </summary>
        List<IRunway> Runways { get; }
        void AddRunway(IRunway runway);
        IAirport Clone();
    }

    public interface IRunway
    {
        string Identifier { get; }
        IAirport Airport { get; }
        /// <summary>
        /// ERunway fills this from a length given in feet.
        /// </summary>
        ASLength Length { get; }
    }

    /// <summary>Whether a procedure part may be planned: always, only when ATC gives it, or only under radar vectors.</summary>
    public enum ByATCType
    {
        NotByATC,
        ByATCOnly,
        ByRadarOnly
    }

    public enum ApproachTransitionOption
    {
        All,
        InitialPartIsTransition,
        InitialPartIsNotTransition
    }

    /// <summary>A SID, STAR or approach flown from or to one runway and ending or starting at one enroute point.</summary>
    public interface ISidStarWrapper
    {
        string Identifier { get; }
        string AirportIdentifier { get; }
        string RunwayIdentifier { get; }
        IPoint EnroutePoint { get; }
        string EnroutePointIdentifier { get; }
        IAirport Airport { get; }
        ESIDSTARMultiPartPath Path { get; }
        ASLength Distance { get; }
        double? AdditionalDistance { get; set; }
        bool IsLastPartManualTermination { get; }
        ASLength GetIntermediateDistance(ESIDSTARPoint point);
        bool HasPartsStartingAt(string pointIdentifier);
        bool IsFirstPartApproachTransition();
        List<ESIDSTARMultiPartPath> GetCompletePathsWithoutEnrouteTransitions(string runwayIdentifier);
        List<ESIDSTARMultiPartPath> GetCompletePathsFromPartsStartingAt(string pointIdentifier);
        ByATCType ATCOnly { get; }
        ASLength DistanceToApproachFix(ESIDSTARPoint approachFix);
        bool IsStarConnectedToApproach(ISidStarWrapper approach);
        ASLength CalculateNonConnectedStarApproachDistance(ISidStarWrapper approach);
    }

    public interface IMissedApproachWrapper : ISidStarWrapper
    {
    }
}
