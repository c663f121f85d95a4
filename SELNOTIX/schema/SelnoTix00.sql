-- SelnoTix00: NOTAM Q-code descriptions by the code's 2nd and 3rd letters (008 AS_PdfDoc.LoadQCodeDescriptions).
CREATE TABLE QCodeDescriptions (QCode NVARCHAR(2) PRIMARY KEY, Description NVARCHAR(200));

-- PROCEDURE as_WebCB_GetQCodeDescriptions
SELECT QCode, Description FROM QCodeDescriptions;
-- END PROCEDURE
