-- TELREREX: the company's stored routes as FastRouting validates and deletes them
-- (054 ClsRouteListItem.UpdateValidationValuesInDB, DeleteFromDB; setting CONNECT_TELREREX).
CREATE TABLE Routes (ID INT IDENTITY(1,1) PRIMARY KEY, ValidForNavCycle NVARCHAR(10), ValidationError NVARCHAR(MAX), Dist FLOAT);
