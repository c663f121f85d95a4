-- CB_PPSData: flight log texts and logos read by 008 (AS_FltInfoPdf.GetStrSrcFromDB, GetDBImageBLOBAsStream).
CREATE TABLE FlightLogs (ID INT PRIMARY KEY, PPSName NVARCHAR(50), LogTextPDF NVARCHAR(MAX));
CREATE TABLE FlightLogLogos (ID INT IDENTITY(1,1) PRIMARY KEY, PPSName NVARCHAR(50), FlightLogLogoFile VARBINARY(MAX));

-- PROCEDURE as_WebCB_GetPdfLogTxt @FlightIDInt
SELECT LogTextPDF FROM FlightLogs WHERE ID = @FlightIDInt;
-- PROCEDURE as_WebCB_GetFlightLogLogo @PPSName
SELECT FlightLogLogoFile FROM FlightLogLogos WHERE PPSName = @PPSName ORDER BY ID;
-- END PROCEDURE
