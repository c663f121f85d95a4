-- NAV2 navigation database: the tables and columns SqlReader and NavigationRepository read.
CREATE TABLE Point (Id INT PRIMARY KEY, Latitude FLOAT, Longitude FLOAT, FIR NVARCHAR(10), UIR NVARCHAR(10), Identifier NVARCHAR(20), ICAO NVARCHAR(4), MagneticVariation NVARCHAR(10), Frequency NVARCHAR(10), Name NVARCHAR(100));
CREATE TABLE Airport (Id INT PRIMARY KEY, Point INT, IATA NVARCHAR(3), IFR BIT, LongestRunwayLength INT, AirportType INT, Elevation INT, AirportOfEntry BIT);
-- Length in feet; the runway's Point carries its identifier (e.g. "RW22L") and threshold.
CREATE TABLE Runway (Id INT PRIMARY KEY, Airport INT, Point INT, Length INT);
-- Type: 0 VOR, 1 VORDME, 2 DME, 3 TACAN, 4 VORTAC, 5 military TACAN, 6 ILS, 7 high-power VOR, 8 high-power VOR with DME
CREATE TABLE VHFNavaid (Id INT PRIMARY KEY, Point INT, Type INT);
CREATE TABLE NDBNavaid (Id INT PRIMARY KEY, Point INT);
-- The terminal (airport area) navaids, same columns as the en-route ones.
CREATE TABLE TerminalVHFNavaid (Id INT PRIMARY KEY, Point INT, Type INT);
CREATE TABLE TerminalNDBNavaid (Id INT PRIMARY KEY, Point INT);
-- WaypointType: ARINC 424 type letters ("V" first: VFR waypoint)
CREATE TABLE Waypoint (Id INT PRIMARY KEY, Point INT, WaypointType NVARCHAR(3), UsageType INT);
CREATE TABLE TerminalPoint (Id INT PRIMARY KEY, Point INT, Airport INT, PointType NVARCHAR(3));
CREATE TABLE Airway (Id INT PRIMARY KEY, Identifier NVARCHAR(10));
-- Direction: 0 both ways, 1 forward only, 2 reverse only, 3 closed
CREATE TABLE AirwaySegment (Id INT PRIMARY KEY, Airway INT, [Order] INT, FromPoint INT, ToPoint INT, Direction INT, MinFlightLevel NVARCHAR(10), MaxFlightLevel NVARCHAR(10), MinFlightLevelReverse NVARCHAR(10), CruiseTable NVARCHAR(10));
-- Type: 1 SID, 2 STAR, 3 approach
CREATE TABLE SidStar (Id INT PRIMARY KEY, Airport INT, Identifier NVARCHAR(20), Type INT);
-- PartType: 1 runway transition (Runway = runway identifier), 2 common route, 3 enroute transition, 4 missed approach
-- ByATCOnly: 0 not by ATC, 1 by ATC only, 2 by radar only
CREATE TABLE SIDSTARPart (Id INT PRIMARY KEY, PartType INT, Runway NVARCHAR(10), ByATCOnly INT);
CREATE TABLE SIDSTARComposite (SIDSTAR INT, SIDSTARPart INT);
CREATE TABLE SIDSTARPoint (Id INT PRIMARY KEY, Point INT, AltitudeType NVARCHAR(10), Altitude INT, Altitude2 INT, ByAtcOnly BIT);
CREATE TABLE SIDSTARPartPathComposite (SIDSTARPart INT, SIDSTARPoint INT, [Order] INT);
-- Fixed routes; Type "APTAPT": airport to airport (Identifier "ADEP-DEST"); RADAnnex/Number set for RAD routes; ToFl 0: no upper limit
CREATE TABLE SRS (Id INT PRIMARY KEY, Identifier NVARCHAR(50), Type NVARCHAR(20), FromFl INT, ToFl INT, RADAnnex NVARCHAR(10), Number INT);
CREATE TABLE SRS_RouteItems (Id INT PRIMARY KEY, SRSId INT, Number INT, PointId INT);
-- Conditional routes: one availability string per weekday (state digits spread over the day), valid WEF..UNT
CREATE TABLE CDR (Air_Route_Id NVARCHAR(10), From_Point_Id NVARCHAR(20), To_Point_Id NVARCHAR(20), Min INT, Max INT, FS NVARCHAR(10), CDR_Cat NVARCHAR(2), Monday NVARCHAR(200), Tuesday NVARCHAR(200), Wednesday NVARCHAR(200), Thursday NVARCHAR(200), Friday NVARCHAR(200), Saturday NVARCHAR(200), Sunday NVARCHAR(200), WEF DATETIME, UNT DATETIME, Route NVARCHAR(500));
-- RAD restrictions: airway stretch FromPoint..ToPoint (point identifiers in the airway's order) closed from FromFl to ToFl
-- (ToFl 0: no upper limit) for flights departing Departure and arriving Destination (airport or start of ICAO codes; '' all)
CREATE TABLE RAD (Id INT PRIMARY KEY, Airway NVARCHAR(10), FromPoint NVARCHAR(20), ToPoint NVARCHAR(20), Annex NVARCHAR(10), Nummer NVARCHAR(10), FromFl INT, ToFl INT, Departure NVARCHAR(4), Destination NVARCHAR(4));
-- Shapes are WKT (longitude latitude, SRID 4326); limits in flight levels. FirUirType: 0 FIR, 1 UIR
CREATE TABLE FirUir (Id INT PRIMARY KEY, Identifier NVARCHAR(10), Name NVARCHAR(100), Address NVARCHAR(20), FirUirType INT, LowerLimit INT, UpperLimit INT, UirUpperLimit INT, Shape NVARCHAR(MAX));
-- Type: 0 ADIZ, 1 CLOSE, 2 DANGER, 3 MINIMUM, 4 NOFLY, 5 PROHIB, 6 RESTRICTED, 7 TRA, 8 TSA, 9 WARNING
CREATE TABLE RestrictedAirspace (Id INT PRIMARY KEY, Identifier NVARCHAR(20), Name NVARCHAR(100), Type INT, LowerLimit INT, UpperLimit INT, Shape NVARCHAR(MAX));
-- Grid MORA per grid square: Height in hundreds of feet or 'UNK'
CREATE TABLE GridMora ([Index] INT PRIMARY KEY, Height NVARCHAR(5));
CREATE TABLE PaxInfo (Id NVARCHAR(20), Type NVARCHAR(10), Text1 NVARCHAR(100), Text2 NVARCHAR(100), Latitude FLOAT, Longitude FLOAT);
CREATE TABLE MetaInformation (ProductionVersion NVARCHAR(50));
-- Direct segments: types grouped by category (NAT, APT, FIR, VOR, AREA), FIRList comma-separated; a segment's
-- FromAirport/ToAirport (Airport.Id, 0 none) mark airport DCTs
CREATE TABLE DCTSegmentCategory (Id INT PRIMARY KEY, Name NVARCHAR(20));
CREATE TABLE DCTSegmentType (Id INT PRIMARY KEY, TypeName NVARCHAR(20), Description NVARCHAR(100), Category INT, LowerFlightlevel INT, UpperFlightlevel INT, FIRList NVARCHAR(200));
CREATE TABLE DCTSegment (Id INT PRIMARY KEY, Type INT, FromPoint INT, ToPoint INT, LowerFl INT, UpperFl INT, FromAirport INT, ToAirport INT);
