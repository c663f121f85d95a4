/*
 * Stores a position as signed decimal degrees and provides spherical great-circle maths plus
 * conversion to and from text. Parsing accepts decimal degrees, hemisphere-lettered axes with
 * 2-digit latitude and 3-digit longitude degrees, and route positions matched by one pattern.
 * Output goes through one per-axis switch that rounds to whole seconds, tenths of minutes or whole
 * minutes, depending on the format. Course, distance and projection all work in radians on the
 * same sphere radius, so the result of one can be passed to another. Equality allows a small
 * tolerance, and the hash rounds to six decimals.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SelnoTix.Legacy.Navigation
{
    /// <summary>
    /// A geographic position in degrees (north and east positive) with great-circle course,
    /// distance (nautical miles) and time, and the text formats the legacy code writes and reads.
    /// </summary>
    public class clsPosition
    {
        public enum PositionFormats
        {
            Degrees,
            DegMinSec,
            DegDecMin,
            DegreesMinutesDecSecondsCompact,
            ICAO_format,
            format_3,
            LatLonDec,
            DecimalBothSigned,
            SelnoTixLatLonDecimalMinutes,
            eDDMMSS_XX_DDDMMSS_XX
        }

        public enum PositionParts
        {
            LatLon_DegMin,
            LatLon_Seconds,
            Latitude,
            Longitude
        }

        /// <summary>
        /// Every great-circle method here multiplies an angular distance in radians by this value
        /// to get nautical miles.
        /// </summary>
        private const double EarthRadiusNM = 3437.7467707849392;
        /// <summary>
        /// Degrees are required, 2 digits for latitude and 3 for longitude; minutes and seconds are
        /// optional; the hemisphere letter comes last. "55N020W" fills only groups 1, 4, 5 and 8.
        /// </summary>
        private static readonly Regex PositionPattern = new Regex(@"^(\d{2})(\d{2})?(\d{2})?([NS])(\d{3})(\d{2})?(\d{2})?([EW])$");

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int Elevation { get; set; }

        public clsPosition()
        {
        }

        public clsPosition(double Latitude, double Longitude)
        {
            this.Latitude = Latitude;
            this.Longitude = Longitude;
        }

        /// <summary>From text: decimal degrees ("55.5", "-20.25") or ICAO axes ("5530N", "0200000W", "N5530.0").</summary>
        public clsPosition(string Latitude, string Longitude)
        {
            // The latitude reads 2 degree digits and the longitude 3 before any minutes.
            this.Latitude = ParseAxis(Latitude, 2);
            this.Longitude = ParseAxis(Longitude, 3);
        }

        private static double ParseAxis(string Text, int DegreeDigits)
        {
            // This upper-cases the text, removes spaces and turns a decimal comma into a point
            // before parsing. Null is read as empty text and then throws below.
            string t = (Text ?? "").Trim().ToUpperInvariant().Replace(" ", "").Replace(",", ".");
            double value;
            // Plain numbers are tried first, so "-20.25" returns -20.25 with no hemisphere
            // handling.
            if (double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            // The hemisphere letter may come before or after the digits; any other text throws
            // FormatException.
            Match m = Regex.Match(t, @"^([NSEW]?)(\d+(?:\.\d+)?)([NSEW]?)$");
            if (!m.Success)
                throw new FormatException("Not a coordinate: " + Text);
            // The two letter groups are joined; when a letter appears on only one side, this is
            // that letter.
            string hemi = m.Groups[1].Value + m.Groups[3].Value, digits = m.Groups[2].Value;
            int dot = digits.IndexOf('.');
            string whole = dot < 0 ? digits : digits.Substring(0, dot), frac = dot < 0 ? "" : digits.Substring(dot);
            // The first DegreeDigits digits are degrees; a shorter digit run is all degrees.
            double deg = double.Parse(whole.Substring(0, Math.Min(DegreeDigits, whole.Length)), CultureInfo.InvariantCulture);
            string rest = whole.Length > DegreeDigits ? whole.Substring(DegreeDigits) : "";
            // Digits after the degrees are read as follows: none means the fraction is decimal
            // degrees; up to two are minutes with the fraction; more are two minute digits, then
            // seconds with the fraction. For example, "N5530.0" with 2 degree digits gives 55 +
            // 30.0/60 = 55.5.
            if (rest.Length == 0)
                deg += frac.Length > 0 ? double.Parse("0" + frac, CultureInfo.InvariantCulture) : 0;
            else if (rest.Length <= 2)
                deg += double.Parse(rest + frac, CultureInfo.InvariantCulture) / 60d;
            else
                deg += double.Parse(rest.Substring(0, 2), CultureInfo.InvariantCulture) / 60d + double.Parse(rest.Substring(2) + frac, CultureInfo.InvariantCulture) / 3600d;
            // S and W make the value negative; N, E or no letter leave it positive.
            return hemi == "S" || hemi == "W" ? -deg : deg;
        }

        /// <summary>Degrees, minutes and seconds of both axes; NS "S" makes the latitude south. A negative longitude degree is west.</summary>
        public clsPosition(int LatDeg, int LatMin, int LatSec, int LonDeg, int LonMin, int LonSec, string NS)
        {
            // Degrees, minutes and seconds are summed as given, and the latitude's sign comes only
            // from NS.
            Latitude = LatDeg + LatMin / 60d + LatSec / 3600d;
            if (string.Equals(NS, "S", StringComparison.OrdinalIgnoreCase))
                Latitude = -Latitude;
            // The sign of LonDeg applies to the whole sum, and 0 counts as positive. For example,
            // -20, 30, 0 gives -(20 + 0.5) = -20.5.
            Longitude = Math.Sign(LonDeg == 0 ? 1 : LonDeg) * (Math.Abs(LonDeg) + LonMin / 60d + LonSec / 3600d);
        }

        /// <summary>True for ICAO route positions such as "55N020W", "5530N02000W" or "553000N0200000W".</summary>
        public static bool IsPosition(string Text)
        {
            // Null returns false instead of throwing; the text is trimmed and upper-cased before
            // matching.
            return Text != null && PositionPattern.IsMatch(Text.Trim().ToUpperInvariant());
        }

        public static clsPosition GetPositionFromString(string Text)
        {
            Match m = PositionPattern.Match((Text ?? "").Trim().ToUpperInvariant());
            if (!m.Success)
                throw new FormatException("Not a position: " + Text);
            // Missing minute or second groups count as 0 through Part. For example, "5530N02000W"
            // gives 55.5 and -20.
            double lat = Part(m, 1) + Part(m, 2) / 60d + Part(m, 3) / 3600d;
            double lon = Part(m, 5) + Part(m, 6) / 60d + Part(m, 7) / 3600d;
            return new clsPosition(m.Groups[4].Value == "S" ? -lat : lat, m.Groups[8].Value == "W" ? -lon : lon);
        }

        private static int Part(Match m, int group)
        {
            return m.Groups[group].Success ? int.Parse(m.Groups[group].Value, CultureInfo.InvariantCulture) : 0;
        }

        #region Great circle

        private static double Rad(double deg) { return deg * Math.PI / 180d; }
        private static double Deg(double rad) { return rad * 180d / Math.PI; }

        /// <summary>Great-circle distance in nautical miles.</summary>
        public double GCDistanceTo(clsPosition Position)
        {
            double lat1 = Rad(Latitude), lat2 = Rad(Position.Latitude);
            double dLat = lat2 - lat1, dLon = Rad(Position.Longitude - Longitude);
            // This is the haversine form. Min(1, ...) keeps Asin in range when rounding pushes the
            // root just above 1.
            double a = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
            return 2 * Math.Asin(Math.Min(1d, Math.Sqrt(a))) * EarthRadiusNM;
        }

        /// <summary>Initial true course (0-360 degrees) of the great circle to Position.</summary>
        public double CourseTo(clsPosition Position)
        {
            double lat1 = Rad(Latitude), lat2 = Rad(Position.Latitude), dLon = Rad(Position.Longitude - Longitude);
            double y = Math.Sin(dLon) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
            // Atan2 gives -180 to 180. Adding 360 and taking the remainder maps this to 0 up to
            // but not including 360, so -90 becomes 270.
            return (Deg(Math.Atan2(y, x)) + 360d) % 360d;
        }

        /// <summary>The position Distance nautical miles away on true course Course.</summary>
        public clsPosition DistanceCourse(double Distance, double Course)
        {
            // Dividing the distance by the radius turns it into an angle; the course is measured
            // clockwise from true north.
            double d = Distance / EarthRadiusNM, crs = Rad(Course), lat1 = Rad(Latitude);
            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(d) + Math.Cos(lat1) * Math.Sin(d) * Math.Cos(crs));
            double lon2 = Rad(Longitude) + Math.Atan2(Math.Sin(crs) * Math.Sin(d) * Math.Cos(lat1), Math.Cos(d) - Math.Sin(lat1) * Math.Sin(lat2));
            // Only the longitude needs normalising, because the latitude from Asin already lies in
            // -90 to 90.
            return new clsPosition(Deg(lat2), NormalizeLongitude(Deg(lon2)));
        }

        private static double NormalizeLongitude(double lon)
        {
            // For inputs from -540 upward this gives -180 up to but not including 180. For
            // example, 190 gives 730 % 360 = 10, then 10 - 180 = -170.
            lon = (lon + 540d) % 360d - 180d;
            return lon;
        }

        /// <summary>The point Index of Sectors along the great circle to EndPosition (0 = here, Sectors = EndPosition).</summary>
        public clsPosition FindIntermediateGCPosition(clsPosition EndPosition, int Index, int Sectors)
        {
            double d = GCDistanceTo(EndPosition) / EarthRadiusNM;
            // A zero distance or zero sectors returns a copy of this position. Returning early
            // also avoids dividing by Sin(d) = 0 below.
            if (d == 0 || Sectors == 0)
                return new clsPosition(Latitude, Longitude);
            // This is the fraction of the way along; for example, Index 1 of 4 sectors gives 0.25.
            double f = (double)Index / Sectors;
            double lat1 = Rad(Latitude), lon1 = Rad(Longitude), lat2 = Rad(EndPosition.Latitude), lon2 = Rad(EndPosition.Longitude);
            // These are spherical linear interpolation weights for the two end points. The
            // weighted 3D point is then turned back into latitude and longitude.
            double a = Math.Sin((1 - f) * d) / Math.Sin(d), b = Math.Sin(f * d) / Math.Sin(d);
            double x = a * Math.Cos(lat1) * Math.Cos(lon1) + b * Math.Cos(lat2) * Math.Cos(lon2);
            double y = a * Math.Cos(lat1) * Math.Sin(lon1) + b * Math.Cos(lat2) * Math.Sin(lon2);
            double z = a * Math.Sin(lat1) + b * Math.Sin(lat2);
            return new clsPosition(Deg(Math.Atan2(z, Math.Sqrt(x * x + y * y))), Deg(Math.Atan2(y, x)));
        }

        /// <summary>Minutes to fly Distance nautical miles at Speed knots.</summary>
        public double TimeDistance(double Distance, double Speed)
        {
            // For example, 240 NM at 480 knots takes 30 minutes. A speed of 0 gives infinity, or
            // NaN for a zero distance, through floating-point division.
            return Distance / Speed * 60d;
        }

        /// <summary>Minutes to fly the great circle to Position at Speed knots.</summary>
        public double GCTimeToPos(clsPosition Position, double Speed)
        {
            return TimeDistance(GCDistanceTo(Position), Speed);
        }

        /// <summary>True when the course to Position lies in the clockwise band from MinCourse to MaxCourse (degrees, any turn).</summary>
        public bool CourseBetweenMinMax(clsPosition Position, double MinCourse, double MaxCourse)
        {
            double course = CourseTo(Position);
            // The band width and the course offset are both measured clockwise from MinCourse and
            // brought into 0-360, so bands across north work. For example, Min 350 and Max 10 give
            // a width of 20; course 5 gives an offset of 15, which lies inside.
            double width = ((MaxCourse - MinCourse) % 360d + 360d) % 360d;
            double offset = ((course - MinCourse) % 360d + 360d) % 360d;
            return offset <= width;
        }

        #endregion

        #region Text

        public override string ToString()
        {
            // The default text is degrees, minutes and seconds, with the hemisphere letter first.
            return ToString(PositionFormats.DegMinSec);
        }

        public string ToString(PositionFormats Format)
        {
            // A whole position is the latitude and longitude texts joined by one space. The
            // decimal formats write the two numbers directly.
            switch (Format)
            {
                case PositionFormats.ICAO_format:
                case PositionFormats.format_3:
                case PositionFormats.eDDMMSS_XX_DDDMMSS_XX:
                    return ToString(Format, PositionParts.Latitude) + " " + ToString(Format, PositionParts.Longitude);
                case PositionFormats.LatLonDec:
                    return Latitude.ToString("0.000000", CultureInfo.InvariantCulture) + " " + Longitude.ToString("0.000000", CultureInfo.InvariantCulture);
                case PositionFormats.DecimalBothSigned:
                    return Latitude.ToString("+0.000000;-0.000000", CultureInfo.InvariantCulture) + " " + Longitude.ToString("+0.000000;-0.000000", CultureInfo.InvariantCulture);
                default:
                    return ToString(Format, PositionParts.Latitude) + " " + ToString(Format, PositionParts.Longitude);
            }
        }

        /// <summary>
        /// One axis: Latitude (or LatLon_DegMin) gives the latitude, Longitude (or LatLon_Seconds)
        /// the longitude. ICAO_format/format_3 give "DDMMSSN" / "DDDMMSSE".
        /// </summary>
        public string ToString(PositionFormats Format, PositionParts Part)
        {
            // LatLon_DegMin is read as latitude; LatLon_Seconds, like Longitude, is read as
            // longitude.
            bool lat = Part == PositionParts.Latitude || Part == PositionParts.LatLon_DegMin;
            double value = lat ? Latitude : Longitude;
            string hemi = lat ? (value < 0 ? "S" : "N") : (value < 0 ? "W" : "E");
            string dd = lat ? "00" : "000";
            double abs = Math.Abs(value);
            // Rounding to whole seconds before splitting lets carries pass upward. For example,
            // 55.99999 gives 201600 s, which is 56°00'00" rather than 55°59'60".
            int totalSec = (int)Math.Round(abs * 3600d);
            int deg = totalSec / 3600, min = totalSec / 60 % 60, sec = totalSec % 60;
            // Decimal minutes are rounded to one place on their own, and a rounded 60.0 is carried
            // into the degrees.
            double decMin = Math.Round((abs - Math.Floor(abs)) * 60d, 1);
            int dmDeg = (int)Math.Floor(abs);
            if (decMin >= 60d) { dmDeg++; decMin = 0; }
            CultureInfo ic = CultureInfo.InvariantCulture;
            switch (Format)
            {
                case PositionFormats.ICAO_format:
                case PositionFormats.format_3:
                case PositionFormats.eDDMMSS_XX_DDDMMSS_XX:
                    // For example, latitude 55.5 gives "553000N" and longitude -20 gives
                    // "0200000W".
                    return deg.ToString(dd, ic) + min.ToString("00") + sec.ToString("00") + hemi;
                case PositionFormats.DegreesMinutesDecSecondsCompact:
                    {
                        // This floors instead of rounding. The seconds are the remainder with one
                        // decimal, capped at 59.9 so the field never shows 60.
                        int d = (int)Math.Floor(abs), m = (int)Math.Floor((abs - d) * 60d);
                        return d.ToString(dd, ic) + m.ToString("00") + Math.Min(59.9, Math.Round(abs * 3600d - d * 3600 - m * 60, 1)).ToString("00.0", ic) + hemi;
                    }
                case PositionFormats.SelnoTixLatLonDecimalMinutes:
                    {
                        // The value is rounded to whole minutes, so 55.999 gives 3360 minutes and
                        // "5600N".
                        int totalMin = (int)Math.Round(abs * 60d);
                        return (totalMin / 60).ToString(dd, ic) + (totalMin % 60).ToString("00") + hemi;
                    }
                case PositionFormats.DegDecMin:
                    // For example, longitude -20.25 gives "W020°15.0'".
                    return hemi + dmDeg.ToString(dd, ic) + "°" + decMin.ToString("00.0", ic) + "'";
                case PositionFormats.Degrees:
                    return hemi + abs.ToString(lat ? "00.0000" : "000.0000", ic) + "°";
                case PositionFormats.LatLonDec:
                    return value.ToString("0.000000", ic);
                case PositionFormats.DecimalBothSigned:
                    return value.ToString("+0.000000;-0.000000", ic);
                default:
                    // This covers DegMinSec and any format without its own case. For example,
                    // latitude 55.5 gives N55°30'00".
                    return hemi + deg.ToString(dd, ic) + "°" + min.ToString("00") + "'" + sec.ToString("00") + "\"";
            }
        }

        #endregion

        public override bool Equals(object obj)
        {
            clsPosition other = obj as clsPosition;
            // Positions within 1e-9 degree on both axes count as equal; Elevation is not compared.
            return other != null && Math.Abs(other.Latitude - Latitude) < 1e-9 && Math.Abs(other.Longitude - Longitude) < 1e-9;
        }

        public override int GetHashCode()
        {
            // Both axes are rounded to six decimals and their hashes combined with XOR; Elevation
            // takes no part.
            return Math.Round(Latitude, 6).GetHashCode() ^ Math.Round(Longitude, 6).GetHashCode();
        }
    }
}
