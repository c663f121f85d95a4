-- SelnoTix_PPS: customer logos for the information packet front page (008 AS_PdfDoc.AddCBInfoPackBoxToFrontPage).
CREATE TABLE PPSCustomers (PPSName NVARCHAR(50) PRIMARY KEY, LogoFile VARBINARY(MAX));
