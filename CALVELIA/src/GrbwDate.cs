/*
 * Works out which six-hourly forecast files cover a time and builds their names, encoding the year
 * as one character followed by month, day and hour.
 */
using CALVELIA.DMIFILES;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Text;

namespace CALVELIA
{
    public class GrbwDate
    {
        public GrbwDate()
        {
        }

        /// <summary>
        /// Steps from midnight of the rounded time in 6-hour steps; midnight of the next day is
        /// always later, so the loop ends by hour 24 with one or two times. An exact match yields
        /// only that time. Otherwise, interpolation returns the file times before and after, and
        /// without it the nearer one is returned, the later on a tie. For example, 08:25 gives
        /// 06:00 and 12:00, or 06:00 alone.
        /// </summary>
        public static List<DateTime> FindDmiFileTimes(DateTime currentDT, bool interpolate)
        {
            List<DateTime> DateTimeList = new List<DateTime>();
            try
            {
                currentDT = RoundTimeToNearestMinute(currentDT);
                int hours = 0;
                do
                {
                    DateTime fileTime = currentDT.Date.AddHours((double)hours);
                    DateTime previousFileTime = fileTime.AddHours(-6.0);
                    if (DateTime.Compare(fileTime, currentDT) == 0)
                    {
                        DateTimeList.Add(fileTime);
                        break;
                    }
                    if (DateTime.Compare(fileTime, currentDT) > 0)
                    {
                        if (interpolate)
                        {
                            DateTimeList.Add(previousFileTime);
                            DateTimeList.Add(fileTime);
                        }
                        else
                        {
                            if (currentDT.Subtract(previousFileTime) < fileTime.Subtract(currentDT))
                                DateTimeList.Add(previousFileTime);
                            else
                                DateTimeList.Add(fileTime);
                        }
                        break;
                    }
                    hours = checked(hours + 6);
                } while (hours <= 60);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                throw new Exception(exception.ToString());
            }
            return DateTimeList;
        }

        public static DateTime RoundTimeToNearestMinute(DateTime InputDate)
        {
            DateTime wholeMinute = new DateTime(InputDate.Year, InputDate.Month, InputDate.Day, InputDate.Hour, InputDate.Minute, 0);
            // Seconds of 30 or more round up: 10:14:30 becomes 10:15, and 10:14:29 becomes 10:14.
            return InputDate.Subtract(wholeMinute).TotalSeconds >= 30.0 ? wholeMinute.AddMinutes(1.0) : wholeMinute;
        }

        public static string GetCurrentCharPrefix(DateTime dt)
        {
            int baseYear = 2010;
            int baseNumber = 65;
            // Character code 65 plus the years since 2010, so each year moves one code up; 2012
            // gives code 67.
            return Strings.Chr(checked(dt.Year - baseYear + baseNumber)).ToString();
        }

        public static string GetDmiFileName(DateTime fileTime)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("D");
            stringBuilder.Append(GetCurrentCharPrefix(fileTime));
            // MMddHH gives six digits, placing the hour at characters 6-7 of the name, where
            // FcstPointWind reads it.
            stringBuilder.Append(fileTime.ToString("MMddHH"));
            stringBuilder.Append(".DMI");
            return stringBuilder.ToString();
        }
    }
}
