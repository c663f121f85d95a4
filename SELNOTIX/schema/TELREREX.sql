-- TELREREX: slot times (EOBT, CTOT) and filed FPL messages per flight (008 Flight.GetTelrerexTimesInfo_SingleFlightLog,
-- ChkForTelrerexCTOT_SingleFlightLog, GetAnyTelrerexFplMsgs_SingleFlt).
CREATE TABLE FlightTimes (PPSName NVARCHAR(50), FlightLogId NVARCHAR(50), SchTimeDep NVARCHAR(20), EOBT NVARCHAR(4), CTOT NVARCHAR(4));
CREATE TABLE FPLMessages (ID INT IDENTITY(1,1) PRIMARY KEY, PPSName NVARCHAR(50), FlightLogId NVARCHAR(50), ADEP NVARCHAR(4), DEST NVARCHAR(4), SchTimeDep NVARCHAR(20), [text] NVARCHAR(MAX));

-- PROCEDURE AS_TELREREX_GetEOBTAndCTOTForFlightByFlightlogIdSchTimeDep @PPSName, @FlightLogId, @SchTimeDep
SELECT EOBT, CTOT FROM FlightTimes WHERE PPSName = @PPSName AND FlightLogId = @FlightLogId AND SchTimeDep = @SchTimeDep;
-- PROCEDURE AS_TELREREX_GetFPLMsgsForFlightByFlightlogIdSchTimeDep @PPSName, @FlightLogId, @ADEP, @DEST, @SchTimeDep
SELECT [text] FROM FPLMessages WHERE PPSName = @PPSName AND FlightLogId = @FlightLogId AND ADEP = @ADEP AND DEST = @DEST AND SchTimeDep = @SchTimeDep ORDER BY ID;
-- END PROCEDURE
