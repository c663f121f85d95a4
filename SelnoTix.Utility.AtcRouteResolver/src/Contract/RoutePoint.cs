/*
 * Describes one point of a resolved route: position and type, where it came from in the ATC route,
 * airspace data, speed and altitude limits, and distances along the route. Points are mutable and
 * can be copied property by property, or copied while taking a new source, ATC token, speed,
 * altitude and connection, which also clears the flight rule, stay info and both distances.
 * ToString renders a one-line summary of the connection, identifier, speed, altitude and limits.
 */
using System;

namespace SelnoTix.Utility.AtcRouteResolver.Contract
{
    public class RoutePoint
    {
        public string Identifier { get; set; }
        public string Name { get; set; }
        
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        public PointType Type { get; set; }

        public PointSource Source { get; set; }
        public string ATCSource { get; set; }

        public string FIR { get; set; }
        public string MagneticVariation { get; set; }

        public string Connection { get; set; }

        public int LowerLimit { get; set; }
        public int UpperLimit { get; set; }
        public string CruiseTable { get; set; }
        public string Altitude { get; set; }
        public string Speed { get; set; }

        public string FlightRule { get; set; }
        public string StayInfo { get; set; }
        public double DistanceFromPreviousPoint { get; set; }
        public double AccumulatedDistance { get; set; }


        public bool IsBorderCrossing { get; set; }

        public string IcaoAreaCode { get; set; }

        /// <summary>
        /// Alias for Altitude: reading or writing FL reads or writes the same value.
        /// </summary>
        [Obsolete("Use 'Altitude' instead")]
        public string FL { get => Altitude; set => Altitude = value; }

        /// <summary>
        /// Default point: zero position and distances, Unknown type and source, empty strings,
        /// altitude "0", lower limit 0, upper limit 660 and no border crossing.
        /// </summary>
        public RoutePoint() : this(0, 0, "", PointType.Unknown, PointSource.Unknown, "", "", "", "", 0, 660, "", "0", "", "", "", "", 0, 0, false, "")
        {
        }

        /// <summary>
        /// Argument order differs from property order (latitude and longitude come first, name
        /// after FIR), so callers must match this list exactly; the isFirUirConnection argument is
        /// what sets IsBorderCrossing.
        /// </summary>
        internal RoutePoint(double latitude, double longitude, string identifier, PointType type, PointSource source, string atcSource, string fir, string name,
            string magneticVariation, int lowerLimit, int upperLimit, string cruiseTable, string altitude, string speed, string connection, string flightRule,
            string stayInfo, double distanceFromPreviousPoint, double accumulatedDistance, bool isFirUirConnection, string icaoAreaCode)
        {
            Identifier = identifier;
            Name = name;
            Latitude = latitude;
            Longitude = longitude;
            Type = type;
            Source = source;
            ATCSource = atcSource; ;
            FIR = fir;
            MagneticVariation = magneticVariation;
            Connection = connection;
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
            CruiseTable = cruiseTable;
            Altitude = altitude;
            Speed = speed;
            FlightRule = flightRule;
            StayInfo = stayInfo;
            DistanceFromPreviousPoint = distanceFromPreviousPoint;
            AccumulatedDistance = accumulatedDistance;
            IsBorderCrossing = isFirUirConnection;
            IcaoAreaCode = icaoAreaCode;
        }

        /// <summary>
        /// Copies each property of point onto the new instance; all are value types or strings, so
        /// later setter calls on either point leave the other unchanged. A null point throws
        /// NullReferenceException.
        /// </summary>
        public RoutePoint(RoutePoint point)
        {
            this.Identifier = point.Identifier;
            this.Name = point.Name;
            this.Latitude = point.Latitude;
            this.Longitude = point.Longitude;
            this.Type = point.Type;
            this.Source = point.Source;
            this.ATCSource = point.ATCSource;
            this.FIR = point.FIR;
            this.MagneticVariation = point.MagneticVariation;
            this.Connection = point.Connection;
            this.LowerLimit = point.LowerLimit;
            this.UpperLimit = point.UpperLimit;
            this.CruiseTable = point.CruiseTable;
            this.Altitude = point.Altitude;
            this.Speed = point.Speed;
            this.FlightRule = point.FlightRule;
            this.StayInfo = point.StayInfo;
            this.DistanceFromPreviousPoint = point.DistanceFromPreviousPoint;
            this.AccumulatedDistance = point.AccumulatedDistance;
            this.IsBorderCrossing = point.IsBorderCrossing;
            this.IcaoAreaCode = point.IcaoAreaCode;
        }

        /// <summary>
        /// Same as the six-argument overload with an empty connection.
        /// </summary>
        public RoutePoint(RoutePoint point, PointSource npsource, string atcsource, string altitude, string speed) : this(point, npsource, atcsource, altitude, speed, "")
        {

        }

        /// <summary>
        /// Starts from a full copy, then replaces source, ATC token, altitude, speed and connection
        /// and resets flight rule, stay info and both distances, so the new point carries none of
        /// the original's position-along-route data.
        /// </summary>
        public RoutePoint(RoutePoint point, PointSource npsource, string atcsource, string altitude, string speed, string connection) : this(point)
        {
            this.Source = npsource;
            this.ATCSource = atcsource;
            this.Altitude = altitude;
            this.Speed = speed;
            this.FlightRule = "";
            this.StayInfo = "";
            this.DistanceFromPreviousPoint = 0;
            this.AccumulatedDistance = 0;
            this.Connection = connection;
        }

        public override string ToString()
        {
            // Optional parts get a leading comma only when present, so empty stay info or flight
            // rule adds no stray separator.
            string stayInfo_str = string.IsNullOrEmpty(StayInfo) ? string.Empty : ", " + StayInfo;
            string flightRule_str = string.IsNullOrEmpty(FlightRule) ? string.Empty : ", " + FlightRule;
            // Limits are zero-padded to three digits: connection "UL612", identifier "ABC", speed
            // "N0450", altitude "F350", ATC source "UL612", empty cruise table and limits 0 and
            // 660 give "UL612 -> ABC/N0450F350 (ATC=UL612, CT=), FL000-660".
            return string.Format( "{0} -> {1}/{2}{3} (ATC={4}, CT={5}), FL{6:000}-{7:000}{8}{9}", Connection, Identifier, Speed, Altitude, ATCSource, CruiseTable, LowerLimit, UpperLimit, stayInfo_str, flightRule_str );
        }
    }
}
