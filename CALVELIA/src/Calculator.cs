using System;

namespace CALVELIA
{
    public class Calculator
    {
        // It contains a static method which is able to get a value for the wind component factor
        // from given wind direction, wind speed and route direction. Additionally there are static
        // methods which calculate great circle distance in nm and in radians from given route coordinates,
        // a method which calculates course and a method which calculates the CALVELIA.

        public Calculator()
        {
        }

        public static double FindGCDistanceInNM(double lat1, double lon1, double lat2, double lon2)
        {
            double distance;
            try
            {
                lat1 = lat1 * Math.PI / 180;
                lat2 = lat2 * Math.PI / 180;
                lon1 = lon1 * Math.PI / 180;
                lon2 = lon2 * Math.PI / 180;
                // Spherical law of cosines on a unit sphere. The result is the central angle in
                // radians, 0 to pi.
                double tempdistance = Math.Acos(Math.Sin(lat1) * Math.Sin(lat2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Cos(lon1 - lon2));
                // One nautical mile is one arc minute, so 10800 / pi converts radians to nm. For
                // example, pi/2 radians gives 5400 nm.
                distance = tempdistance * (10800 / Math.PI);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return distance;
        }

        public static double FindGCDistanceInRadians(double lat1, double lon1, double lat2, double lon2)
        {
            double distance;
            try
            {
                lat1 = lat1 * Math.PI / 180;
                lat2 = lat2 * Math.PI / 180;
                lon1 = lon1 * Math.PI / 180;
                lon2 = lon2 * Math.PI / 180;
                distance = Math.Acos(Math.Sin(lat1) * Math.Sin(lat2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Cos(lon1 - lon2));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return distance;
        }

        /// <summary>
        /// Returns windSpeed times the cosine of the angle between the two directions, rounded
        /// down. With speed 50 and an angle of 60 degrees the result is 25. The sign is positive
        /// when the wind direction lies within 90 degrees of the course.
        /// </summary>
        public static int GetHeadTailWindComponent(int windSpeed, double windDirection, double course)
        {
            windDirection = 0.017453292519943295 * windDirection;
            course = 0.017453292519943295 * course;
            return checked((int)Math.Floor(windSpeed * Math.Cos(windDirection - course)));
        }

        public static double FindGCCourse(double lat1, double lon1, double lat2, double lon2)
        {
            double course;
            try
            {
                // At a pole the longitude says nothing about direction, so a fixed course is used:
                // 180 from the north pole and 360 from the south.
                if (Math.Abs(lat1) == 90)
                {
                    if (lat1 > 0) course = 180; else course = 360;
                }
                else if (lon1 == lon2 && lat1 > lat2)
                {
                    course = 180;
                }
                else if (lon1 == lon2 && lat2 > lat1)
                {
                    course = 360;
                }
                else
                {
                    lat1 = lat1 * Math.PI / 180;
                    lat2 = lat2 * Math.PI / 180;
                    lon1 = lon1 * Math.PI / 180;
                    lon2 = lon2 * Math.PI / 180;
                    double centralAngle = Math.Acos(Math.Sin(lat1) * Math.Sin(lat2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Cos(lon1 - lon2));
                    // Acos only returns 0 to pi, so the sign of the longitude difference decides
                    // which half of the circle the course falls in.
                    if (Math.Sin(lon2 - lon1) < 0)
                    {
                        // The same point, or two antipodal points, make sin(centralAngle) zero.
                        // The divisor is then zero and the result is not a number.
                        course = Math.Acos((Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(centralAngle)) / (Math.Sin(centralAngle) * Math.Cos(lat1)));
                    }
                    else
                    {
                        double tempCourse = Math.Acos((Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(centralAngle)) / (Math.Sin(centralAngle) * Math.Cos(lat1)));
                        course = 2 * Math.PI - tempCourse;
                    }
                    course = course * (180 / Math.PI);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            return course;
        }

        /// <summary>
        /// CALVELIA = distance * tas / (tas - component). With 400 nm, TAS 400 and a component of 50,
        /// the result is 400*400/350, about 457 nm. A TAS equal to the component divides by zero.
        /// </summary>
        public static double FindCALVELIA(int tas, int windSpeed, double GCcourse, int windDirection, double distance)
        {
            // The course is passed as 360 - GCcourse, so the wind angle is measured against this
            // reflected course.
            int headTailWindComponent = GetHeadTailWindComponent(windSpeed, windDirection, 360 - GCcourse);
            double CALVELIA = distance * tas / checked(tas - headTailWindComponent);

            return CALVELIA;
        }
    }
}
