-- Border database: country border polygons as the chart draws them (043 BorderDataLoader.DoDrawBorderFromSQL,
-- connection from 005 MSQLConnectionManager.GetBorderSQLConnection).
CREATE TABLE ChartPolygon (PolygonId INT PRIMARY KEY);
CREATE TABLE ChartPoint (PolygonId INT, PointId INT, Lat FLOAT, Lon FLOAT);
