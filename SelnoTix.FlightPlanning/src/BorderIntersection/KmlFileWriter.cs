/*
 * Writes a KML document for a route given as an ordered sequence of border intersection items. The
 * document has a header whose description comes from the first and last items, a set of styles,
 * one line placemark for the whole route and one point placemark per item. The line is built by
 * calling ConstructEllipsoidPathString for each pair of consecutive items. That method adds helper
 * coordinates along the WGS84 geodesic between the two items, spaced by a configured distance.
 * Coordinates are written longitude first with a period as decimal separator. The items sequence
 * is enumerated several times (first, last, count and two loops), so it must yield the same items
 * in the same order each time.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using SelnoTix.Domain.BorderIntersection.Entity;
using SelnoTix.Utility.ASGeometry.Algorithms.Geodesy;

namespace SelnoTix.FlightPlanning.BorderIntersection
{
   public static class KmlFileWriter
   {
      /// <summary>
      /// Returns a run of "longitude,latitude,elevation " tuples for one leg: the start, then a
      /// point every distanceBetweenCoords meters along the geodesic, then the end. Example: a
      /// 250000 m leg with spacing 100000 gives points at 0, 100000, 200000 and the end, because
      /// the loop stops once the remaining 50000 m is not greater than the spacing. The spacing
      /// must be positive; with zero or less, remainingDistance never falls and the loop does not
      /// end.
      /// </summary>
      private static string ConstructEllipsoidPathString(BorderIntersectionItem from,
                                                                                      BorderIntersectionItem to, 
                                                                                      double distanceBetweenCoords, 
                                                                                      NumberFormatInfo nfi)
      {
         Ellipsoid reference = Ellipsoid.WGS84;
         // Elevations are converted to double and carried in the positions, so the measurement
         // below can report the elevation change between the two items.
         GlobalPosition fromPosition = new GlobalPosition(new GlobalCoordinates(new Angle(from.Position.Latitude), new Angle(from.Position.Longitude)), Convert.ToDouble(from.Elevation));
         GlobalPosition toPosition   = new GlobalPosition(new GlobalCoordinates(new Angle(to.Position.Latitude), new Angle(to.Position.Longitude)), Convert.ToDouble(to.Elevation));

         string ellipsoidStr = "";
         // The start point is written unrounded. The format swaps the first two arguments so
         // longitude precedes latitude, and the trailing space separates tuples.
         ellipsoidStr += string.Format(nfi, "{1},{0},{2} ", fromPosition.Latitude.Degrees, fromPosition.Longitude.Degrees, fromPosition.Elevation);

         GeodeticCalculator calc = new GeodeticCalculator();
         // The inverse problem is solved once: every intermediate point uses this measurement's
         // distance, initial azimuth and elevation change.
         GeodeticMeasurement measurement = calc.CalculateGeodeticMeasurement(reference, fromPosition, toPosition);

         double remainingDistance = measurement.PointToPointDistance;
         // position stays at the start, so each intermediate point is computed from the start
         // along the initial azimuth at a growing distance, rather than by stepping on from the
         // previous point.
         GlobalCoordinates position = fromPosition.Coordinates;

         // distanceFromStart goes through 1, 2, 3 … times the spacing, while remainingDistance
         // counts down the part of the leg not yet covered.
         double distanceFromStart = distanceBetweenCoords;
         while (remainingDistance > distanceBetweenCoords)
         {
            // Elevation is interpolated linearly by the share of distance covered. Example:
            // starting at 1000 with an ElevationChange of 2000 on a 250000 m leg, the point at
            // 100000 m gets 1000 + 0.4 × 2000 = 1800, which is rounded to a whole number when
            // written.
            double elevationChange = fromPosition.Elevation + ((distanceFromStart / measurement.PointToPointDistance) * measurement.ElevationChange);
            GlobalCoordinates tmp = calc.CalculateEndingGlobalCoordinates(reference, position, measurement.Azimuth, distanceFromStart);

            ellipsoidStr += string.Format(nfi, "{1},{0},{2} ", tmp.Latitude.Degrees, tmp.Longitude.Degrees, Math.Round(elevationChange));

            distanceFromStart += distanceBetweenCoords;
            remainingDistance -= distanceBetweenCoords;
         }

         // The end point is always written, unrounded, and the next leg starts with the same item,
         // so each inner item's coordinate appears twice in a row in the combined line.
         ellipsoidStr += string.Format(nfi, "{1},{0},{2} ", toPosition.Latitude.Degrees, toPosition.Longitude.Degrees, toPosition.Elevation);

         return ellipsoidStr;
      }

      /// <summary>
      /// Creates or overwrites fileName as UTF-8 KML with three-space indentation; the file is
      /// flushed and closed at the end of the method.
      /// </summary>
      public static void WriteKMLFile(string fileName, IEnumerable<BorderIntersectionItem> items)
      {
         XmlTextWriter writer = new XmlTextWriter(fileName, Encoding.UTF8);
         writer.Formatting = Formatting.Indented;
         writer.Indentation = 3;
         writer.WriteStartDocument();

         // The root element uses the KML 2.2 namespace, and the Document element holds everything
         // else.
         writer.WriteStartElement("kml", "http://www.opengis.net/kml/2.2");
         writer.WriteStartElement("Document");
         writer.WriteElementString("name", "Border Intersection path");
         // With an empty sequence both ends are null and the description reads "(Missing) -
         // (Missing) path with 0 nodes".
         BorderIntersectionItem firstItem = items.FirstOrDefault();
         BorderIntersectionItem lastItem = items.LastOrDefault();
         writer.WriteElementString("description", string.Format("{0} - {1} path with {2} nodes",
                           firstItem != null ? firstItem.CountryName : "(Missing)",
                           lastItem != null ? lastItem.CountryName : "(Missing)",
                           items.Count()));


         // These elements define pushpin styles at normal and highlight scale, plus two line and
         // polygon styles; yellowLineGreenPoly is the one the path placemark refers to.
         writer.WriteStartElement("Style");
         writer.WriteAttributeString("id", "s_ylw-pushpin");
         writer.WriteStartElement("IconStyle");
         writer.WriteElementString("scale", "1.1");
         writer.WriteStartElement("Icon");
         writer.WriteElementString("href", "http://maps.google.com/mapfiles/kml/pushpin/ylw-pushpin.png");
         writer.WriteEndElement();
         writer.WriteElementString("hotSpot", "x=\"20\" y=\"2\" xunits=\"pixels\" yunits=\"pixels\"");
         writer.WriteEndElement();
         writer.WriteEndElement();
         writer.WriteStartElement("Style");
         writer.WriteAttributeString("id", "s_ylw-pushpin_hl");
         writer.WriteStartElement("IconStyle");
         writer.WriteElementString("scale", "1.3");
         writer.WriteStartElement("Icon");
         writer.WriteElementString("href", "http://maps.google.com/mapfiles/kml/pushpin/ylw-pushpin.png");
         writer.WriteEndElement();
         writer.WriteElementString("hotSpot", "x=\"20\" y=\"2\" xunits=\"pixels\" yunits=\"pixels\"");
         writer.WriteEndElement();
         writer.WriteEndElement();
         // The style map ties the two pushpin styles to the normal and highlight keys by their
         // ids.
         writer.WriteStartElement("StyleMap");
         writer.WriteAttributeString("id", "m_ylw-pushpin");
         writer.WriteStartElement("Pair");
         writer.WriteElementString("key", "normal");
         writer.WriteElementString("styleUrl", "#s_ylw-pushpin");
         writer.WriteEndElement();
         writer.WriteStartElement("Pair");
         writer.WriteElementString("key", "highlight");
         writer.WriteElementString("styleUrl", "#s_ylw-pushpin_hl");
         writer.WriteEndElement();
         writer.WriteEndElement();
         writer.WriteStartElement("Style");
         writer.WriteAttributeString("id", "yellowLineGreenPoly");
         writer.WriteStartElement("LineStyle");
         writer.WriteElementString("color", "7f00ffff");
         writer.WriteElementString("width", "4");
         writer.WriteEndElement();
         writer.WriteStartElement("PolyStyle");
         writer.WriteElementString("color", "7dff0000");
         writer.WriteEndElement();
         writer.WriteEndElement();
         writer.WriteStartElement("Style");
         writer.WriteAttributeString("id", "greenLineYellowPoly");
         writer.WriteStartElement("LineStyle");
         writer.WriteElementString("color", "7dff0000");
         writer.WriteElementString("width", "4");
         writer.WriteEndElement();
         writer.WriteStartElement("PolyStyle");
         writer.WriteElementString("color", "7f00ffff");
         writer.WriteEndElement();
         writer.WriteEndElement();

         // Write main way point intersection string
         writer.WriteStartElement("Placemark");
         writer.WriteElementString("name", "path");
         writer.WriteElementString("styleUrl", "#yellowLineGreenPoly");
         writer.WriteStartElement("LineString");
         // extrude joins the line to the ground, and absolute altitude mode reads each tuple's
         // third value as height above sea level.
         writer.WriteElementString("extrude", "1");
         writer.WriteElementString("tessellate", "1");
         writer.WriteElementString("altitudeMode", "absolute");
         writer.WriteStartElement("coordinates");
         // This is the spacing in meters between helper coordinates, read from app settings;
         // 100000 is the default when the key is absent.
         double distanceInMeterBetweenHelperCoords = Convert.ToDouble(ConfigurationManager.AppSettings["kmlExportDistanceInMeterBetweenHelperCoords"] ?? "100000");
         // The period separator keeps coordinate numbers in the form KML reads, whatever the
         // current culture is.
         NumberFormatInfo nfi = new NumberFormatInfo() {NumberDecimalSeparator = "."};

         // Holds the previous item so each pass writes the leg from it to the current item; with
         // fewer than two items the coordinates element stays empty.
         BorderIntersectionItem lastSpaceItem = null;
         foreach (BorderIntersectionItem item in items)
         {
            if (lastSpaceItem != null)
            {
               // Each leg's string ends with a space, so the legs written one after another form a
               // single coordinate list.
               writer.WriteValue(ConstructEllipsoidPathString(lastSpaceItem, item, distanceInMeterBetweenHelperCoords, nfi));
            }

            lastSpaceItem = item;
         }
         // Closes coordinates, LineString and the path Placemark, in that order.
         writer.WriteEndElement();
         writer.WriteEndElement();
         writer.WriteEndElement();

         // write way point markers with description
         foreach (BorderIntersectionItem item in items)
         {
            // Writes one placemark per item, in sequence order. Its name and description depend on
            // the item type, and a type the switch does not handle gets only the point geometry.
            writer.WriteStartElement("Placemark");
            switch (item.BorderIntersectionItemType)
            {
               case BorderIntersectionItemType.WayPoint:
                  // A way point without a name is labelled by its position in ICAO notation.
                  string wayPoint = string.IsNullOrEmpty(item.WayPoint) ? item.Position.ToIcaoString() : item.WayPoint;
                  writer.WriteElementString("name", wayPoint + " - Way point");
                  // The description is an HTML table giving distance in NM as fixed-point text,
                  // position, elevation and airway.
                  writer.WriteElementString("description", "<![CDATA[<h1>" + wayPoint + " - Way point.</h1><table>" +
                                                         string.Format("<tr><td><font color=\"red\">Distance</font></td><td><font color=\"blue\">{0}NM </font></td>", item.DistanceFromStart.ToString("F")) +
                                                         string.Format("<tr><td><font color=\"red\">Position</font></td><td><font color=\"blue\">{0}</font></td>", item.Position) +
                                                         string.Format("<tr><td><font color=\"red\">Elevation</font></td><td><font color=\"blue\">{0}</font></td>", item.Elevation) +
                                                         string.Format("<tr><td><font color=\"red\">Airway</font></td><td><font color=\"blue\">{0}</font></td>", item.ConnectionToNextItem) +
                                                         "</table>");
                  break;
               case BorderIntersectionItemType.CountryIntersection:
                  // An empty country name shows as "No name" in the placemark name, while the
                  // description heading uses the name as it is.
                  writer.WriteElementString("name", (string.IsNullOrEmpty(item.CountryName) ? "No name" : item.CountryName) + " - Country intersection");
                  writer.WriteElementString("description", "<![CDATA[<h1>" + item.CountryName + " - Country intersection.</h1><table>" +
                                                         string.Format("<tr><td><font color=\"red\">Distance</font></td><td><font color=\"blue\">{0}NM </font></td>", item.DistanceFromStart.ToString("F")) +
                                                         string.Format("<tr><td><font color=\"red\">Position</font></td><td><font color=\"blue\">{0}</font></td>", item.Position) +
                                                         string.Format("<tr><td><font color=\"red\">ISO</font></td><td><font color=\"blue\">{0}</font></td>", item.CountryISO) +
                                                         string.Format("<tr><td><font color=\"red\">Elevation</font></td><td><font color=\"blue\">{0}</font></td>", item.Elevation) +
                                                         "</table>");
                  break;
               case BorderIntersectionItemType.FIRIntersection:
                  writer.WriteElementString("name", (string.IsNullOrEmpty(item.FIRName) ? "No name" : item.FIRName) + " - FIR intersection");
                  writer.WriteElementString("description", "<![CDATA[<h1>" + item.FIRName + " - FIR intersection.</h1><table>" +
                                                         string.Format("<tr><td><font color=\"red\">Distance</font></td><td><font color=\"blue\">{0}NM </font></td>", item.DistanceFromStart.ToString("F")) +
                                                         string.Format("<tr><td><font color=\"red\">Position</font></td><td><font color=\"blue\">{0}</font></td>", item.Position) +
                                                         string.Format("<tr><td><font color=\"red\">ICAO</font></td><td><font color=\"blue\">{0}</font></td>", item.FIRICAOCode) +
                                                         string.Format("<tr><td><font color=\"red\">Elevation</font></td><td><font color=\"blue\">{0}</font></td>", item.Elevation) +
                                                         "</table>");
                  break;
               case BorderIntersectionItemType.CountryAndFIRIntersection:
                  // The combined label lists country and FIR, each falling back to "No name", and
                  // the same text heads the description.
                  string crossingName = (string.IsNullOrEmpty(item.CountryName) ? "No name" : item.CountryName) + " / " +
                                        (string.IsNullOrEmpty(item.FIRName) ? "No name" : item.FIRName) +
                                        " - Country / FIR intersection";
                  writer.WriteElementString("name", crossingName);
                  writer.WriteElementString("description", "<![CDATA[<h1>" + crossingName + ".</h1><table>" +
                                                         string.Format("<tr><td><font color=\"red\">Distance</font></td><td><font color=\"blue\">{0}NM </font></td>", item.DistanceFromStart.ToString("F")) +
                                                         string.Format("<tr><td><font color=\"red\">Position</font></td><td><font color=\"blue\">{0}</font></td>", item.Position) +
                                                         string.Format("<tr><td><font color=\"red\">ISO</font></td><td><font color=\"blue\">{0}</font></td>", item.CountryISO) +
                                                         string.Format("<tr><td><font color=\"red\">Distance</font></td><td><font color=\"blue\">{0}NM </font></td>", item.DistanceFromStart.ToString("F")) +
                                                         string.Format("<tr><td><font color=\"red\">Position</font></td><td><font color=\"blue\">{0}</font></td>", item.Position) +
                                                         string.Format("<tr><td><font color=\"red\">ICAO</font></td><td><font color=\"blue\">{0}</font></td>", item.FIRICAOCode) +
                                                         string.Format("<tr><td><font color=\"red\">Elevation</font></td><td><font color=\"blue\">{0}</font></td>", item.Elevation) +
                                                         "</table>");
                  break;
            }
            // A MultiGeometry holding a single Point with absolute altitude.
            writer.WriteStartElement("MultiGeometry");
            writer.WriteStartElement("Point");
            writer.WriteElementString("altitudeMode", "absolute");
            // The point uses the item's own position and elevation with invariant culture,
            // longitude first, with no interpolation or rounding.
            writer.WriteElementString("coordinates", string.Format(CultureInfo.InvariantCulture, "{1},{0},{2}", item.Position.Latitude, item.Position.Longitude, item.Elevation));
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
         }
         // Closes Document; WriteEndDocument then closes the kml root, and Close releases the
         // file.
         writer.WriteEndElement();
         writer.WriteEndDocument();
         writer.Flush();
         writer.Close();
      }
   }
}
