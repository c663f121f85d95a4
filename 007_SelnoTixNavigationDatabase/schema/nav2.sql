-- NAV2 navigation database: the tables and columns SqlReader and NavigationRepository read.
CREATE TABLE Point (Id INT PRIMARY KEY, Latitude FLOAT, Longitude FLOAT, FIR NVARCHAR(10), UIR NVARCHAR(10), Identifier NVARCHAR(20), ICAO NVARCHAR(4), MagneticVariation NVARCHAR(10), Frequency NVARCHAR(10), Name NVARCHAR(100));
CREATE TABLE Airport (Id INT PRIMARY KEY, Point INT, IATA NVARCHAR(3), IFR BIT, LongestRunwayLength INT, AirportType INT, Elevation INT, AirportOfEntry BIT);
-- Length in feet; the runway's Point carries its identifier (e.g. "RW22L") and threshold.
CREATE TABLE Runway (Id INT PRIMARY KEY, Airport INT, Point INT, Length INT);
-- Type: 0 VOR, 1 VORDME, 2 DME, 3 TACAN, 4 VORTAC, 5 military TACAN, 6 ILS
CREATE TABLE VHFNavaid (Id INT PRIMARY KEY, Point INT, Type INT);
CREATE TABLE NDBNavaid (Id INT PRIMARY KEY, Point INT);
-- WaypointType: ARINC 424 type letters ("V" first: VFR waypoint)
CREATE TABLE Waypoint (Id INT PRIMARY KEY, Point INT, WaypointType NVARCHAR(3), UsageType INT);
CREATE TABLE TerminalPoint (Id INT PRIMARY KEY, Point INT, Airport INT, PointType NVARCHAR(3));
CREATE TABLE Airway (Id INT PRIMARY KEY, Identifier NVARCHAR(10));
-- Direction: 0 both ways, 1 forward only, 2 reverse only, 3 closed
CREATE TABLE AirwaySegment (Id INT PRIMARY KEY, Airway INT, [Order] INT, FromPoint INT, ToPoint INT, Direction INT, MinFlightLevel NVARCHAR(10), MaxFlightLevel NVARCHAR(10), MinFlightLevelReverse NVARCHAR(10), CruiseTable NVARCHAR(10));
-- Type: 1 SID, 2 STAR, 3 approach
CREATE TABLE SidStar (Id INT PRIMARY KEY, Airport INT, Identifier NVARCHAR(20), Type INT);
-- PartType: 1 runway transition (Runway = runway identifier), 2 common route, 3 enroute transition, 4 missed approach
CREATE TABLE SIDSTARPart (Id INT PRIMARY KEY, PartType INT, Runway NVARCHAR(10));
CREATE TABLE SIDSTARComposite (SIDSTAR INT, SIDSTARPart INT);
CREATE TABLE SIDSTARPoint (Id INT PRIMARY KEY, Point INT, AltitudeType NVARCHAR(10), Altitude INT, Altitude2 INT);
CREATE TABLE SIDSTARPartPathComposite (SIDSTARPart INT, SIDSTARPoint INT, [Order] INT);
-- Fixed routes; Type "APTAPT": airport to airport (Identifier "ADEP-DEST"); RADAnnex/Number set for RAD routes; ToFl 0: no upper limit
CREATE TABLE SRS (Id INT PRIMARY KEY, Identifier NVARCHAR(50), Type NVARCHAR(20), FromFl INT, ToFl INT, RADAnnex NVARCHAR(10), Number INT);
CREATE TABLE SRS_RouteItems (Id INT PRIMARY KEY, SRSId INT, Number INT, PointId INT);
-- Conditional routes: one availability string per weekday (state digits spread over the day), valid WEF..UNT
CREATE TABLE CDR (Air_Route_Id NVARCHAR(10), From_Point_Id NVARCHAR(20), To_Point_Id NVARCHAR(20), Min INT, Max INT, FS NVARCHAR(10), CDR_Cat NVARCHAR(2), Monday NVARCHAR(200), Tuesday NVARCHAR(200), Wednesday NVARCHAR(200), Thursday NVARCHAR(200), Friday NVARCHAR(200), Saturday NVARCHAR(200), Sunday NVARCHAR(200), WEF DATETIME, UNT DATETIME, Route NVARCHAR(500));
CREATE TABLE MetaInformation (ProductionVersion NVARCHAR(50));
