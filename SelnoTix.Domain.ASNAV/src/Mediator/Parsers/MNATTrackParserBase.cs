/*
 * Parses a NAT track message text into message parts, each with a header (FLS line and validity
 * period) and a collection of organized tracks whose route points are resolved against the
 * navigation database. ParseMessageParts splits the text at NAT-n/n lines. Each part then goes
 * through ParseHeader, which consumes the header lines through a ref string, and ParseTracks,
 * which splits the remaining text into per-track blocks up to a REMARKS: line. Each track block is
 * read line by line into an identifier, a route, two level definitions and two connecting-route
 * lines. Route tokens are normalized and looked up in the repository chosen in the constructor;
 * when a name matches several waypoints, the choice is revisited afterwards by whichever candidate
 * makes the whole route shortest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using SelnoTix.Domain.ASInterfaces.Entity_Interfaces;
using SelnoTix.Domain.ASNAV.Converter;
using SelnoTix.Domain.ASNAV.Entity;
using SelnoTix.Domain.ASNAV.Entity.OrganizedTracks;
using SelnoTix.Domain.ASNAV.Entity.OrganizedTracks.NATTrack;
using SelnoTix.Domain.ASRoute;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASAviationCodes.ICAO;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASUnits.Length;
using NavigationDatabase.Route;

namespace SelnoTix.Domain.ASNAV.Mediator.Parsers
{
    /// <summary>
    /// The only state is the repository. Parse methods report malformed input by returning false
    /// and hand results back through out and ref parameters, but a route token that cannot be
    /// resolved throws instead. Subclasses supply the log sink and, through their type, the
    /// reference point used for an ambiguous first waypoint.
    /// </summary>
    public abstract class MNATTrackParserBase
    {
        /// <summary>
        /// Set once in the constructor and read only by GetNAVItems.
        /// </summary>
        private readonly NavigationRepository m_NAVRepo;

        /// <summary>
        ///   This method should be overridden in child classes.
        ///   It provides the classes inheriting with the possibility to log information, using the Log-system implemented there.
        /// </summary>
        /// <param name="logText"></param>
        protected abstract void WriteDebugInfoToLog(string logText);

        /// <summary>
        ///   Constructor
        /// </summary>
        /// <param name="dateTime">Date of message to be parsed</param>
        protected MNATTrackParserBase(DateTime dateTime)
        {
            // The repository is selected by the message date passed in, so every waypoint lookup
            // in GetNAVItems uses that date's navigation data.
            m_NAVRepo = NavigationDataManagerAccessor.Instance(dateTime, true)
                                                     .Repository;
        }

        /// <summary>
        /// Splits the message into parts and parses each one in order, returning false at the first
        /// part that fails. The parts list still holds every part found, parsed or not. An
        /// exception thrown by route lookup propagates out of this method instead of producing
        /// false.
        /// </summary>
        protected bool ParseMessageParts(string fileContent, out List<ENATTrackMessagePart> parts)
        {
            parts = new List<ENATTrackMessagePart>();
            // Null or empty text gives false and an empty list.
            if (string.IsNullOrEmpty(fileContent))
                return false;

            //A Navtrack message consists of multiple NAT messages.
            //Each NATTrackmessage should be parsed separately

            var reader = new StringReader(fileContent);
            string line = reader.ReadLine();
            StringBuilder messagePartBuilder = new StringBuilder();
            // Reading stops at the first empty line as well as at the end of the text, so a blank
            // line ends the whole message.
            while (!string.IsNullOrEmpty(line))
            {
                // A line such as NAT-1/3 opens a new part. The length check keeps the first header
                // line from flushing an empty part.
                if (Regex.IsMatch(line, "^NAT\\-\\d\\/\\d")
                    && messagePartBuilder.Length > 0)
                {
                    parts.Add(new ENATTrackMessagePart { Text = messagePartBuilder.ToString() });
                    messagePartBuilder = new StringBuilder();
                }
                messagePartBuilder.AppendLine(line);
                line = reader.ReadLine();
            }
            // The last part is added unconditionally because no later header line closes it. If
            // the text starts with a blank line, this adds one empty part, which then fails in
            // ParseHeader.
            parts.Add(new ENATTrackMessagePart { Text = messagePartBuilder.ToString() });

            if (parts.Count <= 0)
                return false;

            foreach (var messagePart in parts)
            {
                if (!ParseMessagePart(messagePart))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Header and tracks are assigned only when both parse. ParseHeader shortens tempString to
        /// the text after the header lines, and that remainder is what ParseTracks receives.
        /// </summary>
        private bool ParseMessagePart(ENATTrackMessagePart messagePart)
        {
            ENATTrackMessageHeader header;

            var tempString = messagePart.Text;
            if (!ParseHeader(ref tempString, out header))
            {
                WriteDebugInfoToLog("Error parsing Header");
                return false;
            }

            EOrganizedTrackCollection trackList;

            if (!ParseTracks(ref tempString, out trackList))
            {
                WriteDebugInfoToLog("Error parsing TrackList");
                return false;
            }

            messagePart.Header = header;
            messagePart.Tracks = trackList;
            return true;
        }

        /// <summary>
        /// Splits the text into track blocks. A block starts at a line whose first character is an
        /// uppercase A–Z and whose second is a space, and it runs until the next such line or a
        /// REMARKS: line. At REMARKS:, fileContent is replaced by that line plus everything after
        /// it, and the lines before it stay with the last track.
        /// </summary>
        private bool ParseTracks(ref string fileContent, out EOrganizedTrackCollection trackList)
        {
            trackList = null;
            if (string.IsNullOrEmpty(fileContent))
                return false;

            var reader = new StringReader(fileContent);
            string line = reader.ReadLine();
            StringBuilder trackTextBuilder = new StringBuilder();
            List<string> trackLines = new List<string>();
            while (line != null)
            {
                if (!string.IsNullOrEmpty(line)
                    && (line.Length > 1))
                {
                    int firstCharacter = line[0];
                    int secondCharacter = line[1];

                    // Detection runs only once something is buffered, so the first line always
                    // opens the first block without flushing an empty one.
                    if (trackTextBuilder.Length > 0)
                    {
                        //Is the line the beginning of a new track?
                        if (firstCharacter >= 65 && firstCharacter <= 90 && secondCharacter == 32) //Only 1 letter(s) and 1 space
                        {
                            //New track is found
                            trackLines.Add(trackTextBuilder.ToString());

                            trackTextBuilder = new StringBuilder();
                        }


                        if (line.ToUpperInvariant()
                                .StartsWith("REMARKS:"))
                        {
                            StringBuilder remainingText = new StringBuilder(line);
                            remainingText.AppendLine();
                            remainingText.Append(reader.ReadToEnd());
                            fileContent = remainingText.ToString();
                            break;
                        }
                    }
                }
                trackTextBuilder.AppendLine(line);
                line = reader.ReadLine();
            }
            // Flushes the final block when no REMARKS line ended the loop.
            if (trackTextBuilder.Length > 0)
                trackLines.Add(trackTextBuilder.ToString());

            trackList = new EOrganizedTrackCollection();

            // A failing track aborts with false, and trackList then holds only the tracks before
            // it.
            foreach (var trackString in trackLines)
            {
                EOrganizedTrack track = new EOrganizedTrack();
                if (!ParseTrack(trackString, out track))
                {
                    return false;
                }
                trackList.Add(track);
            }

            return true;
        }

        /// <summary>
        /// Expects the block's first line to hold the identifier and route. Then come two level
        /// lines and two connecting-route lines. Any further lines are ignored here but kept in
        /// TrackDefinition.
        /// </summary>
        private bool ParseTrack(string trackText, out EOrganizedTrack track)
        {
            WriteDebugInfoToLog("Start parsing track");
            track = null;
            if (string.IsNullOrEmpty(trackText))
                return false; //Should not be possible
            var reader = new StringReader(trackText);
            string line = reader.ReadLine();

            EOrganizedTrackIdentifier trackId = null;

            // ParseTrackIdentifier strips the leading letter and space from line, so
            // ParseTrackRoute receives only the waypoint tokens.
            if (!ParseTrackIdentifier(ref line, out trackId))
                return false;

            EOrganizedTrackRoute route = null;

            if (!ParseTrackRoute(ref line, out route))
                return false;

            string eastBoundLevelDef = reader.ReadLine();
            EOrganizedTrackLevelDefinition eastboundDef = null;

            // Each level line is classified by its own EAST/WEST prefix, so these two variables
            // hold whatever the third and fourth lines say. A line with neither prefix fails the
            // track.
            if (!ParseLevelDefinitions(ref eastBoundLevelDef, out eastboundDef))
                return false;

            string westBoundLevelDef = reader.ReadLine();
            EOrganizedTrackLevelDefinition westboundDef = null;

            if (!ParseLevelDefinitions(ref westBoundLevelDef, out westboundDef))
                return false;

            List<IEOrganizedTrackLevelDefinition> levelDefinitions = new List<IEOrganizedTrackLevelDefinition> { eastboundDef, westboundDef };

            string consecutiveRouteStr = reader.ReadLine();

            EOrganizedTrackConnectingRouteDefinition consecutiveRoutes = null;

            // Connecting-route lines are stored verbatim, and this call never fails.
            if (!ParseConnectingRouteDefinitions(ref consecutiveRouteStr, out consecutiveRoutes))
                return false;

            string flightLevelGroupStr = reader.ReadLine();
            EOrganizedTrackConnectingRouteDefinition flightLevelGroups = null;

            if (!ParseConnectingRouteDefinitions(ref flightLevelGroupStr, out flightLevelGroups))
                return false;

            List<IEOrganizedTrackConnectingRouteDefinition> connectingTracks = new List<IEOrganizedTrackConnectingRouteDefinition> { consecutiveRoutes, flightLevelGroups };


            // Level definitions and connecting routes are kept in the order their lines appeared.
            track = new ENATTrack
            {
                TrackDefinition = trackText,
                Identifier = trackId,
                LevelDefinitions = levelDefinitions,
                ConnectingRouteDefinitions = connectingTracks,
                Route = route
            };

            WriteDebugInfoToLog(string.Format("Track: {0} parsed", trackText));
            return true;
        }

        /// <summary>
        /// Wraps the text unchanged and always returns true, even for null.
        /// </summary>
        private bool ParseConnectingRouteDefinitions(ref string trackConnectingRoutesText, out EOrganizedTrackConnectingRouteDefinition connectingRoutes)
        {
            connectingRoutes = new EOrganizedTrackConnectingRouteDefinition { Definition = trackConnectingRoutesText };

            return true;
        }

        /// <summary>
        /// Example: "WEST LVLS 310 320 330" gives a westbound definition with Levels [310, 320,
        /// 330]. "EAST LVLS NIL" gives an eastbound definition with Levels left unset. Tokens that
        /// are not integers, such as WEST and LVLS, are skipped.
        /// </summary>
        private bool ParseLevelDefinitions(ref string levelDefinitionText, out EOrganizedTrackLevelDefinition levelDefinition)
        {
            levelDefinition = null;
            if (levelDefinitionText.Trim()
                                       .ToUpperInvariant()
                                       .StartsWith("EAST"))
                levelDefinition = new ENATTrackEastboundLevelDefinition();

            if (levelDefinitionText.Trim()
                                       .ToUpperInvariant()
                                       .StartsWith("WEST"))
                levelDefinition = new ENATTrackWestboundLevelDefinition();

            if (levelDefinition == null)
                return false;

            // A NIL line returns true before Levels is assigned.
            if (levelDefinitionText.Trim()
                                       .ToUpperInvariant()
                                       .IndexOf("LVLS NIL", StringComparison.Ordinal) >= 0)
                return true;

            string[] levelStrings = levelDefinitionText.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            List<int> levelValues = new List<int>();
            foreach (string levelString in levelStrings)
            {
                int levelValue;
                if (int.TryParse(levelString, out levelValue))
                    levelValues.Add(levelValue);
            }
            levelDefinition.Levels = levelValues;
            return true;
        }

        /// <summary>
        /// Turns the space-separated tokens into route points. Each token is normalized and looked
        /// up, and p carries the previously chosen point across tokens so the next ambiguous name
        /// is resolved near it.
        /// </summary>
        private bool ParseTrackRoute(ref string routeText, out EOrganizedTrackRoute route)
        {
            WriteDebugInfoToLog("Start parsing track route");
            route = null;

            if (string.IsNullOrEmpty(routeText))
            {
                WriteDebugInfoToLog("Error parsing track route - routeText is missing");
                return false;
            }

            EOrganizedTrackRoutePointCollection eRoutePoints = new EOrganizedTrackRoutePointCollection();
            Dictionary<string, List<IEOrganizedTrackRoutePoint>> duplicateRoutePoints = new Dictionary<string, List<IEOrganizedTrackRoutePoint>>();

            var routePoints = routeText.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            INAVBase p = null;

            foreach (string routePoint in routePoints)
            {
                var changedRoutePoint = routePoint;
                // Example: "5230/40" becomes "H" + "52" + "40" = "H5240". Both tests check the
                // original token, and the '/' positions (fifth character here, third in the next
                // test) mean at most one of them applies.
                if (Regex.IsMatch(routePoint, "^\\w{4}\\/\\w{2}"))
                {
                    changedRoutePoint = "H" + routePoint.Trim()
                                                        .Substring(0, 2) + routePoint.Trim()
                                                                                     .Substring(routePoint.Length - 2, 2); //Starts with coordinate
                }

                // Example: "52/40" becomes "5240N".
                if (Regex.IsMatch(routePoint, "^\\w{2}\\/\\w{2}"))
                {
                    changedRoutePoint = routePoint.Trim()
                                                  .Replace("/", "") + "N"; //Starts with coordinate
                }

                IEnumerable<INAVBase> navs = GetNAVItems(changedRoutePoint);

                // Fallback: the first two characters are read as latitude and the next two as
                // longitude, which is made negative. For example, "5240N" gives (52, -40) as a
                // virtual point in FIR "EGGX". A token whose first two pairs are not both numbers,
                // such as "H5240" with "H5", throws.
                if (!navs.Any())
                {
                    int lat = 0;
                    int lon = 0;
                    if (int.TryParse(changedRoutePoint.Substring(0, 2), out lat)
                        && int.TryParse(changedRoutePoint.Substring(2, 2), out lon))
                    {
                        lon *= -1;
                        navs = new List<INAVBase> { new ENAVVirtualPoint(new ASPoint(new ASSphereCoord2D(lat, lon)), new ICAOFir("EGGX")) };
                    }
                    else
                    {
                        // This exception is not caught anywhere in this class, so it reaches the
                        // caller of ParseMessageParts.
                        throw new Exception(string.Format("NAV Item: {0} not found", changedRoutePoint));
                    }
                }

                if (navs.Count() == 1)
                {
                    p = navs.FirstOrDefault();
                }
                // Several waypoints share the name. The one nearest the previously chosen point
                // wins. Because p is set for every token, it is null only when the first token is
                // ambiguous, and then a fixed reference is used that depends on whether this is an
                // MEastboundNATTrackParser. Every candidate is also recorded for the later
                // shortest-route check.
                if (navs.Count() > 1)
                {
                    ASPoint refPoint;

                    if (p == null)
                    {
                        if (this is MEastboundNATTrackParser)
                            refPoint = new ASPoint(new ASSphereCoord2D(50, -90));
                        else
                        {
                            refPoint = new ASPoint(new ASSphereCoord2D(50, 30));
                        }

                    }
                    else
                    {
                        refPoint = p.Point;
                    }

                    // The smallest 2D distance wins, and OrderBy is stable, so ties keep
                    // repository order.
                    p = navs.OrderBy(n => n.Point.Calculate2DDistance(refPoint))
                            .FirstOrDefault();

                    // If the same name appears again later in the route, its candidates are
                    // appended to the same list.
                    if (!duplicateRoutePoints.ContainsKey(changedRoutePoint))
                    {
                        duplicateRoutePoints.Add(changedRoutePoint, new List<IEOrganizedTrackRoutePoint>());
                    }
                    foreach (var navItem in navs)
                    {
                        duplicateRoutePoints[changedRoutePoint].Add(new EOrganizedTrackRoutePoint { Position = navItem.Point.SpherePos2D, Name = changedRoutePoint });
                    }
                }

                // p is not null here, because each branch above either set it or threw.
                eRoutePoints.Add(new EOrganizedTrackRoutePoint { Position = p.Point.SpherePos2D, Name = changedRoutePoint });
            }

            WriteDebugInfoToLog("Checking route points for duplicates");
            // The nearest-neighbour choice only looks at the preceding point, so ambiguous names
            // are revisited here against the length of the whole route.
            CheckRoutePointsForDuplicates(eRoutePoints, duplicateRoutePoints);
            WriteDebugInfoToLog("Route points has been checked for duplicates");
            route = new EOrganizedTrackRoute
            {
                Definition = routeText,
                RoutePointCollection = eRoutePoints
            };

            WriteDebugInfoToLog("Track route parsed");
            return true;
        }

        /// <summary>
        /// Works greedily from left to right. For each position whose name has candidates, each
        /// candidate is put into a copy of the current list and kept if the whole route gets
        /// shorter. routePoints is updated in place, so later candidates and later positions are
        /// compared against the improved route. Example: current length 900 NM, candidates giving
        /// 900, 870 and 880 NM; the 870 candidate is kept, and 880 is not shorter than that.
        /// </summary>
        private void CheckRoutePointsForDuplicates(EOrganizedTrackRoutePointCollection routePoints,
                                                   Dictionary<string, List<IEOrganizedTrackRoutePoint>> duplicateRoutePoints)
        {
            // Null or empty inputs leave the route unchanged.
            if (routePoints == null || !routePoints.Any()
                || duplicateRoutePoints == null || !duplicateRoutePoints.Any())
            {
                WriteDebugInfoToLog("No duplicates found in route points");
                return;
            }

            //Check if route points contain some route points, with the same name
            if (!routePoints.Any(r => r != null
                                      && duplicateRoutePoints.ContainsKey(r.Name)))
                return;

            for (int idx = 0; idx < routePoints.Count; idx++)
            {
                var originalRoutePoint = routePoints[idx];
                if (duplicateRoutePoints.ContainsKey(originalRoutePoint.Name))
                {
                    WriteDebugInfoToLog(string.Format("Duplicate: {0} - {1} found in route points", originalRoutePoint.Name, originalRoutePoint.Position.ToIcaoString()));

                    foreach (var newRoutePoint in duplicateRoutePoints[originalRoutePoint.Name])
                    {
                        // The copy reflects the current state of routePoints, so only position idx
                        // differs from it.
                        List<IEOrganizedTrackRoutePoint> newRoutePointsList = new List<IEOrganizedTrackRoutePoint>(routePoints.ToList());

                        newRoutePointsList[idx] = newRoutePoint;

                        WriteDebugInfoToLog(string.Format("Compare with new point: {0} - {1}", newRoutePoint.Name, newRoutePoint.Position.ToIcaoString()));

                        if (IsNewRoutePointListShorterThanOriginal(routePoints, newRoutePointsList))
                        {
                            WriteDebugInfoToLog(string.Format("Replacing route point with new point: {0} - {1}", newRoutePoint.Name, newRoutePoint.Position.ToIcaoString()));
                            routePoints[idx] = newRoutePoint;
                            // continue moves on to the next candidate, not the next position, so a
                            // later candidate can still replace this one if it is shorter still.
                            continue;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the new total is strictly shorter. The candidate already in place
        /// gives an equal length and so never counts as a replacement.
        /// </summary>
        private bool IsNewRoutePointListShorterThanOriginal(EOrganizedTrackRoutePointCollection originalRoutePointsList, List<IEOrganizedTrackRoutePoint> newRoutePointsList)
        {
            //We do not calculate together!
            //Line from 61/43 to 61/50 would be calculated with  a height of 7 minutes, becomes 7 nautical miles and not 3.5 nautical miles, as they should be.

            var originalLength = MeasureRoutePointList(originalRoutePointsList.ToList());

            var newLength = MeasureRoutePointList(newRoutePointsList);

            return newLength < originalLength;
        }

        /// <summary>
        /// Sums the distances between consecutive points. Example: A, B, C gives d(A,B) + d(B,C),
        /// and a list of zero or one points gives 0.
        /// </summary>
        private ASLength MeasureRoutePointList(List<IEOrganizedTrackRoutePoint> routePointsList)
        {
            ISphericalCoordinate prevPos = null;
            double totalDistance = 0;
            foreach (var routePointItem in routePointsList)
            {
                if (prevPos != null)
                {
                    //Length in lat/long distance
                    totalDistance += prevPos.CalcDistanceTo(routePointItem.Position, false);
                }
                prevPos = routePointItem.Position;
            }

            // The summed distance is treated as nautical miles.
            ASLength length = ASLength.Create(new NauticalMile(), totalDistance);

            return length;
        }

        /// <summary>
        /// Converts the repository's matches for navId and keeps only those whose ICAO code equals
        /// navId exactly. The Where is lazy, so each time ParseTrackRoute enumerates the result
        /// (Any, Count, OrderBy, foreach) the filter runs again over the same list.
        /// </summary>
        private IEnumerable<INAVBase> GetNAVItems(string navId)
        {
            List<INAVBase> navItemList = new List<INAVBase>(500);
            List<IPoint> searchedRoutePoints = m_NAVRepo.GetAllWaypointsByIdentifier(navId, true);

            navItemList.AddRange(NAVConverter.ConvertToINAVBase(searchedRoutePoints));
            return navItemList.Where(n => ((ICAOCode)n.NAVId.NAVId).Code == navId);
        }

        /// <summary>
        /// Needs one uppercase letter followed by whitespace at the very start. Example: "A CYMON
        /// 51/50" gives Name "A" and leaves "CYMON 51/50". Regex.Match returns the leftmost match,
        /// so "AB ..." matches "B " at index 1 and fails.
        /// </summary>
        private bool ParseTrackIdentifier(ref string trackText, out EOrganizedTrackIdentifier identifier)
        {
            identifier = null;
            if (String.IsNullOrEmpty(trackText))
                return false;
            Match match = Regex.Match(trackText, "[A-Z]\\s");
            if (match.Success && match.Index == 0)
            {
                identifier = new EOrganizedTrackIdentifier { Name = match.Value.Replace(" ", "") };
                trackText = trackText.Remove(match.Index, match.Length);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Header layout: an FLS line, an optional line containing AMENDMENT that is skipped, a
        /// validity line, and a part line. On success, fileContent is replaced by the text after
        /// these lines. A missing second or third line gives false.
        /// </summary>
        protected bool ParseHeader(ref string fileContent, out ENATTrackMessageHeader header)
        {
            header = null;
            if (string.IsNullOrEmpty(fileContent))
                return false;

            var reader = new StringReader(fileContent);
            string line1 = reader.ReadLine();

            ENATTrackMessageHeaderFLSLine flsLine = null;
            // Returns true even when the FLS pattern is absent, so FLSLine can be null in the
            // built header.
            if (!ParseHeaderFLSLine(line1, out flsLine))
                return false;

            string line2 = reader.ReadLine();

            if (line2 == null)
                return false;

            if (line2.ToUpperInvariant()
                     .IndexOf("AMENDMENT", StringComparison.Ordinal) >= 0)
            {
                line2 = reader.ReadLine();
                if (line2 == null)
                    return false;
            }

            ENATTrackMessageHeaderValidity validityLine = null;
            if (!ParseHeaderValidityLine(line2, out validityLine))
                return false;

            string line3 = reader.ReadLine();
            ENATTrackMessageHeaderPartLine partLine = null;
            if (!ParseHeaderPartLine(line3, out partLine))
                return false;

            fileContent = reader.ReadToEnd();

            header = new ENATTrackMessageHeader
            {
                Validity = validityLine,
                FLSLine = flsLine
            };

            return true;
        }

        /// <summary>
        /// Normalizes the month names, then requires exactly two date tokens such as "JAN
        /// 15/1130Z". The first token is the start of validity and the second is the end. Any other
        /// count gives false.
        /// </summary>
        protected bool ParseHeaderValidityLine(string headerValidityLineText, out ENATTrackMessageHeaderValidity headerValidity)
        {
            headerValidity = null;

            MatchCollection matches = Regex.Matches(ReplaceMonth(headerValidityLineText), "\\w{3}\\s?\\d{2}\\/\\d{4}Z");

            string validFromMatch = null;
            string validToMatch = null;

            if (matches.Count != 2)
            {
                WriteDebugInfoToLog("Error parsing validityline - Should find 2 matches: ValidFrom and ValidTo");
                return false;
            }

            validFromMatch = matches[0].Value;
            validToMatch = matches[1].Value;

            headerValidity = new ENATTrackMessageHeaderValidity();
            headerValidity.ValidFrom = ConvertToDateTime(validFromMatch);
            headerValidity.ValidTo = ConvertToDateTime(validToMatch);

            return true;
        }

        /// <summary>
        /// Example: "FLS 310/390" gives Substring(4) = "310/390", split at '/' into "310" and
        /// "390". Without a match the method still returns true, with a null result.
        /// </summary>
        protected bool ParseHeaderFLSLine(string headerFlsLineText, out ENATTrackMessageHeaderFLSLine headerFLSLine)
        {
            headerFLSLine = null;

            Match flsMatch = Regex.Match(headerFlsLineText, "FLS \\d{3}\\/\\d{3}");

            if (flsMatch.Success)
            {
                string[] levelStrings = flsMatch.Value.Substring(4)
                                                .Trim()
                                                .Split("/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int maxlevel = 0, minLevel = 0;
                if (levelStrings.Count() != 2)
                    return false;

                int level;
                if (int.TryParse(levelStrings[0], out level))
                    maxlevel = level;

                if (int.TryParse(levelStrings[1], out level))
                    minLevel = level;

                headerFLSLine = new ENATTrackMessageHeaderFLSLine
                {
                    Text = headerFlsLineText,
                    MinimumLevel = maxlevel,
                    MaximumLevel = minLevel
                };
            }
            return true;
        }

        /// <summary>
        /// Stores the text unchanged and always returns true.
        /// </summary>
        protected bool ParseHeaderPartLine(string headerPartLineText, out ENATTrackMessageHeaderPartLine headerPartLine)
        {
            headerPartLine = new ENATTrackMessageHeaderPartLine();

            headerPartLine.Text = headerPartLineText;

            return true;
        }

        protected bool IsPointWithinNATArea(ASPoint point)
        {
            return IsPositionWithinNATArea(point.SpherePos2D);
        }

        /// <summary>
        /// The box is spanned by the corners (25, -90) and (75, 30), given in the same (lat, lon)
        /// order used for route points.
        /// </summary>
        protected bool IsPositionWithinNATArea(ISphericalCoordinate position)
        {
            ASBoundingBox bbox = new ASBoundingBox(new ASSphereCoord2D(25, -90), new ASSphereCoord2D(75, 30));

            if (bbox.IsInside(position, false))
                return true;

            return false;
        }

        protected string ReplaceMonth(string strToCheck)
        {
            //Sikrer sig at datoerne evt. er opskrevet ved fulde månedsnavne

            string normalized = strToCheck;
            // The whole string is uppercased and full month names are shortened. MAY needs no
            // entry. SEPT is replaced after SEPTEMBER, so it only affects a standalone SEPT.
            normalized = normalized.ToUpperInvariant()
                       .Replace("JANUARY", "JAN");
            normalized = normalized.ToUpperInvariant()
                       .Replace("FEBRUARY", "FEB");
            normalized = normalized.ToUpperInvariant()
                       .Replace("MARCH", "MAR");
            normalized = normalized.ToUpperInvariant()
                       .Replace("APRIL", "APR");
            normalized = normalized.ToUpperInvariant()
                       .Replace("JUNE", "JUN");
            normalized = normalized.ToUpperInvariant()
                       .Replace("JULY", "JUL");
            normalized = normalized.ToUpperInvariant()
                       .Replace("AUGUST", "AUG");
            normalized = normalized.ToUpperInvariant()
                       .Replace("SEPTEMBER", "SEP");
            normalized = normalized.ToUpperInvariant()
                       .Replace("SEPT", "SEP");
            normalized = normalized.ToUpperInvariant()
                       .Replace("OCTOBER", "OCT");
            normalized = normalized.ToUpperInvariant()
                       .Replace("NOVEMBER", "NOV");
            normalized = normalized.ToUpperInvariant()
                       .Replace("DECEMBER", "DEC");
            // Collects every run of three letters followed by optional spaces and digits. Runs
            // with no space get one after the third letter, for example "JAN15/1130Z" becomes "JAN
            // 15/1130Z". Matches are collected before any replacement, and Replace changes every
            // occurrence of the matched text.
            MatchCollection matches = Regex.Matches(normalized, "[A-Z]{3} *\\d*");
            for (int i = 0; i <= matches.Count - 1; i++)
            {
                if (matches[i]
                           .Value.IndexOf(" ", StringComparison.Ordinal)
                    < 0)
                {
                    string spaced = matches[i].Value;
                    spaced = spaced.Insert(3, " ");
                    normalized = normalized.Replace(matches[i].Value, spaced);
                }
            }
            return normalized;
        }

        /// <summary>
        /// Trace for "JAN 15/1130Z": the first token "JAN" gives month 1 and leaves "15/1130Z". The
        /// part from the slash, "/1130Z", is set aside as the time, and "15" becomes the day. The
        /// year comes from the current date, and the time step adds 11 h 30 min. The message
        /// carries no year.
        /// </summary>
        protected DateTime ConvertToDateTime(string strNATDate)
        {
            DateTime dt;
            dt = default(DateTime);

            string strTime = null;

            int intDay = 0;
            int intMonth = 0;

            string strTmp = strNATDate.ToUpperInvariant()
                                      .Trim();

            int firstIndexOfSpace = strTmp.IndexOf(" ", StringComparison.Ordinal);

            string firstPart = strTmp.Substring(0, firstIndexOfSpace)
                                     .Trim();
            //First string might be number - The day, or character sequence - The month.

            int dayNumber;
            // Day-first form: the day is read from the first token, and the month from the three
            // characters after the space.
            if (int.TryParse(firstPart, out dayNumber)) //If first part is number - Day comes before month
            {
                intDay = Convert.ToInt32(firstPart);

                firstPart = strTmp.Substring(firstIndexOfSpace + 1, 3);
            }

            switch (firstPart)
            {
                case "JAN":
                    intMonth = 1;
                    break;
                case "FEB":
                    intMonth = 2;
                    break;
                case "MAR":
                    intMonth = 3;
                    break;
                case "APR":
                    intMonth = 4;
                    break;
                case "MAY":
                    intMonth = 5;
                    break;
                case "JUN":
                    intMonth = 6;
                    break;
                case "JUL":
                    intMonth = 7;
                    break;
                case "AUG":
                    intMonth = 8;
                    break;
                case "SEP":
                    intMonth = 9;
                    break;
                case "OCT":
                    intMonth = 10;
                    break;
                case "NOV":
                    intMonth = 11;
                    break;
                case "DEC":
                    intMonth = 12;
                    break;

                default:
                    intMonth = 0;
                    break;
            }
            // An unrecognized month throws instead of returning a default date.
            if (intMonth > 0)
            {
                strTmp = strTmp.Substring(4);
                strTmp = strTmp.Trim();
            }
            else
            {
                throw new Exception("NatDate - Måned = 0. Hvad skal der så ske?");
            }

            //Check for Zulu
            if (strTmp.EndsWith("Z"))
            {
                //Find time
                int indexOfTimePreceding = strTmp.IndexOf("/", StringComparison.Ordinal);
                if (indexOfTimePreceding > 0)
                {
                    strTime = strTmp.Substring(indexOfTimePreceding);
                    strTmp = strTmp.Substring(0, indexOfTimePreceding);
                }
            }

            // When the day was not read from a first numeric token, it comes from the text left
            // before the slash.
            if (intDay == 0)
                //Could have been found before
                int.TryParse(strTmp, out intDay);

            // A day above 31 leaves dt at default(DateTime), which is DateTime.MinValue, and the
            // time step below is then skipped too.
            if (intDay <= 31) //Only accepting dates within the actual month - else return small date
            {
                //Ensuring the year is set correctly
                var year = DateTime.Now.Year;
                // The message carries no year, so the current year is assumed. A date more than
                // 200 days from today is moved forward or back by whole years until it is within
                // 200 days, so a message near the turn of the year lands in the right year.
                if (intDay == 1 && intMonth == 1)
                    --year;
                // The 1 January decrement only sets the starting year. The loops below still move
                // the date until it lies within 200 days of UtcNow.
                dt = new DateTime(year, intMonth, intDay);

                while (((dt - DateTime.UtcNow).TotalDays < -200))
                    dt = dt.AddYears(1);

                while (((dt - DateTime.UtcNow).TotalDays > 200))
                    dt = dt.AddYears(-1);
            }

            if (dt > DateTime.MinValue
                && !string.IsNullOrEmpty(strTime))
            {
                // "/1130Z" becomes "1130Z", giving hour "11", then "30Z", giving minute "30". The
                // trailing Z is ignored.
                strTime = strTime.Remove(0, 1)
                                 .Trim();
                string strHour = strTime.Substring(0, 2);
                strTime = strTime.Remove(0, 2)
                                 .Trim();
                string strMin = strTime.Substring(0, 2);

                dt = dt.AddHours(Convert.ToInt32(strHour));
                dt = dt.AddMinutes(Convert.ToInt32(strMin));
            }

            return dt;
        }
    }
}
