-- The brarafen (CB) database as 005 SelnoTix.Legacy reads it: portal users and their companies,
-- one-time URL tokens, flight crews and the messages for the flight info PDF.
CREATE TABLE CBCompanies (PPSName NVARCHAR(50) PRIMARY KEY, ThreeLetterICAOCode NVARCHAR(3), ValidTo NVARCHAR(12),
    RedirectVirtDir NVARCHAR(100) NOT NULL DEFAULT '');
CREATE TABLE CBUsers (UserName NVARCHAR(50) PRIMARY KEY, PPSName NVARCHAR(50), Password NVARCHAR(50), Code NVARCHAR(50),
    AdminRights BIT NOT NULL DEFAULT 0, CompanySettingsAdminRights BIT NOT NULL DEFAULT 0, Secure BIT NOT NULL DEFAULT 0,
    ActiveUser BIT NOT NULL DEFAULT 1, FirstName NVARCHAR(50) NOT NULL DEFAULT '', LastName NVARCHAR(50) NOT NULL DEFAULT '',
    Remarks NVARCHAR(200) NOT NULL DEFAULT '', RedirectVirtDir NVARCHAR(100) NOT NULL DEFAULT '', SearchRights BIT, WriteMsgRights BIT);
CREATE TABLE CBSettings (DefaultRedirectVirtDir NVARCHAR(100));
CREATE TABLE UserValidationIDs (GUID NVARCHAR(36) PRIMARY KEY, Created DATETIME);
CREATE TABLE FlightRecords (ID INT PRIMARY KEY, PPSName NVARCHAR(50));
CREATE TABLE FlightCrews (FlightIDInt INT, CrewCode NVARCHAR(10));
CREATE TABLE Messages (MsgID UNIQUEIDENTIFIER PRIMARY KEY, MsgFrom NVARCHAR(50), MsgSubject NVARCHAR(200), MsgText NVARCHAR(MAX),
    MsgAttachment NVARCHAR(200), MsgValidFrom NVARCHAR(12), MsgValidTo NVARCHAR(12), MsgImportant NVARCHAR(50), MsgCategory NVARCHAR(50));
CREATE TABLE MessageRecipients (MsgID UNIQUEIDENTIFIER, PPSName NVARCHAR(50), MsgRecipient NVARCHAR(50), RecipCat NVARCHAR(20));

-- PROCEDURE as_CBUser_GetData @UserName
SELECT u.PPSName, u.AdminRights, u.CompanySettingsAdminRights, u.Secure, u.ActiveUser, u.Password, u.FirstName, u.LastName,
    u.Remarks, u.RedirectVirtDir, c.RedirectVirtDir, c.ThreeLetterICAOCode, c.ValidTo, u.SearchRights, u.WriteMsgRights
FROM CBUsers u JOIN CBCompanies c ON c.PPSName = u.PPSName WHERE u.UserName = @UserName;
-- PROCEDURE as_WebCBLogin_GetDefaultRedirectVirtDir @UserName
SELECT TOP 1 DefaultRedirectVirtDir FROM CBSettings;
-- PROCEDURE GetCode @UserName, @Password
SELECT Code FROM CBUsers WHERE UserName = @UserName AND UPPER(Password) = UPPER(@Password);
-- PROCEDURE CheckCode @UserName, @Code
SELECT CASE WHEN EXISTS (SELECT 1 FROM CBUsers WHERE UserName = @UserName AND Code = @Code AND ActiveUser = 1) THEN 'OK' ELSE 'INVALID' END;
-- PROCEDURE as_WebCB_SaveUserValidationID @GUID
INSERT INTO UserValidationIDs (GUID, Created) VALUES (@GUID, GETDATE());
-- PROCEDURE as_WebCB_DeleteUserValidationID @GUID
DELETE FROM UserValidationIDs WHERE GUID = @GUID;
-- PROCEDURE as_WebCB_FlightRecordStillAliveCheck @ID
SELECT COUNT(*) FROM FlightRecords WHERE ID = @ID;
-- PROCEDURE as_WebCB_FlightRecordsStillAliveCheck @sIDInts
SELECT ID FROM FlightRecords WHERE '-' || @sIDInts || '-' LIKE '%-' || ID || '-%';
-- PROCEDURE as_WebCB_GetCrewCodesForFlight @iFlightIDInt
SELECT CrewCode FROM FlightCrews WHERE FlightIDInt = @iFlightIDInt;
-- PROCEDURE as_PdfMaker_GetMsgsToRecipient @MsgRecipient, @RecipCat, @PPSName, @Now
SELECT r.MsgRecipient, r.MsgID FROM MessageRecipients r JOIN Messages m ON m.MsgID = r.MsgID
WHERE r.MsgRecipient = @MsgRecipient AND r.RecipCat = @RecipCat AND r.PPSName = @PPSName AND m.MsgValidFrom <= @Now AND m.MsgValidTo >= @Now;
-- PROCEDURE as_PdfMaker_GetMsgRecord @MsgID
SELECT MsgID, MsgFrom, MsgSubject, MsgText, MsgAttachment, MsgValidFrom, MsgValidTo, MsgImportant, MsgCategory FROM Messages WHERE MsgID = @MsgID;
-- END PROCEDURE
