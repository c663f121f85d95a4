/*
 * Looks up wind direction, wind speed and temperature for one position and flight level from one
 * or two GRIB files. All the work happens in the constructor, so the three properties are ready
 * afterwards. Each value is read as a byte from a record whose number combines an element/level
 * offset with the position's closest grid point. Flight levels that are not standard are
 * interpolated linearly between the standard levels around them, with the file's max-wind level
 * replacing one bracket when it lies between them. When a second file is given, the results from
 * both files are interpolated in time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Grb2Fastrouting.DMIFILES;
using CALVELIA.DMIFILES;
using CustomFilesCalculator = Grb2Fastrouting.DMIFILES.CustomFilesCalculator;
using Microsoft.VisualBasic.CompilerServices;

namespace Grb2Fastrouting
{
    public class PointData
    {
        double _lat;
        double _lon;
        int _fl;
        int _windDir;
        int _windSpeed;
        int _temperature;
        DateTime _currentDT;
        string _currentFileName;
        string _nextFileName;

        GrbFileReader _grbReader;

        List<string> pFileNames;

        /// <summary>
        /// fileNames[0] is the current file. A second entry, only when the list has exactly two, is
        /// the next file and switches on time interpolation; with three or more entries only the
        /// first is used.
        /// </summary>
        public PointData(double Lat, double Lon, int fl, DateTime currentDT, List<string> fileNames, GrbFileReader grbReader)
        {
            _grbReader = grbReader;


            _lat = Lat;
            _lon = Lon;
            _fl = fl;
            _currentDT = currentDT;
            pFileNames = fileNames;
            _currentFileName = fileNames[0];
            if (fileNames.Count == 2) _nextFileName = fileNames[1];

            FindCurrentData();
        }


        public int WindDirection { get { return _windDir; } }
        public int WindSpeed { get { return _windSpeed; } }
        public int Temperature { get { return _temperature; } }


        private void FindCurrentData()
        {
            if (string.IsNullOrEmpty(_nextFileName))
            {
                GrbPackage pack = FindOneFileData(ref _currentFileName);
                _windDir = pack.wd_data;
                _windSpeed = pack.ws_data;
                _temperature = pack.t_data;
            }
            else
            {
                FindTimeInterpolatedData();
            }

        }

        private GrbPackage FindOneFileData(ref string fileName)
        {
            // The max-wind level is read first because it decides which branch below applies.
            int maxWindFL = FindMaxWindFL(ref fileName);


            int wd_data;
            int ws_data;
            int t_data;
            // Standard levels are read directly. The wind direction byte is doubled (byte 135
            // gives 270°), and 100 is subtracted from the temperature byte (85 gives -15).
            if (IsStandardLevel(_fl))
            {
                Level_Name level = CustomFilesCalculator.GetLevel(_fl);
                wd_data = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.WindDirection, level), fileName) * 2;
                ws_data = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.WindSpeed, level), fileName);
                t_data = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.Temperature, level), fileName) - 100;
            }

            else if (maxWindFL == _fl)
            {
                // When _fl is exactly the file's max-wind level, wind comes straight from the
                // MaxWind records, but temperature is still interpolated between standard levels.
                wd_data = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.WindDirection, Level_Name.MaxWind), fileName) * 2;
                ws_data = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.WindSpeed, Level_Name.MaxWind), fileName);
                t_data = FindTemperatureInterpolatedVertically(ref fileName);
            }
            else
            {
                // Any other level has wind and temperature interpolated vertically.
                GrbPackage pack = FindInterpolatedVertically(ref fileName, ref maxWindFL);
                wd_data = pack.wd_data;
                ws_data = pack.ws_data;
                t_data = pack.t_data;
            }
            return new GrbPackage(wd_data, ws_data, t_data);
        }

        private void FindTimeInterpolatedData()
        {
            GrbPackage package1 = FindOneFileData(ref _currentFileName);
            GrbPackage package2 = FindOneFileData(ref _nextFileName);

            int n = 36; //6 hours*6 (6 hours to skip to the next grb file and each hour has six ten-min-fractions) 

            // Characters 6 and 7 of the current file name are parsed as an hour. With 06 and a
            // time of 08:20, the fraction is (2 × 60 + 20) / 10 = 14 of 36 steps. A midpoint such
            // as 14.5 rounds to the even step.
            int wholeHour = Conversions.ToInteger(_currentFileName.Substring(6, 2));
            int currentFraction = (int)Math.Round(((_currentDT.Hour - wholeHour) * 60 + _currentDT.Minute) / 10d);

            // For example, speeds of 40 and 76 at fraction 14 give 40 + round(14 × 36 / 36) = 54.
            _windDir = InterpolateWindDir(package1.wd_data, package2.wd_data, currentFraction, n);
            _windSpeed = InterpolateValue(package1.ws_data, package2.ws_data, currentFraction, n);
            _temperature = InterpolateValue(package1.t_data, package2.t_data, currentFraction, n);

        }

        private GrbPackage FindInterpolatedVertically(ref string fileName, ref int maxWindFL)
        {
            // Brackets _fl between standard levels, possibly with max wind replacing one side. A
            // bracket that is not a standard level can only be the max-wind level, so it reads the
            // MaxWind records.
            ArrayList flList = FindTwoFLToInterpolate(maxWindFL);
            int fl1 = Conversions.ToInteger(flList[0]);
            int fl2 = Conversions.ToInteger(flList[1]);
            Level_Name lvl1;
            if (IsStandardLevel(fl1)) lvl1 = CustomFilesCalculator.GetLevel(fl1);
            else lvl1 = Level_Name.MaxWind;
            Level_Name lvl2;
            if (IsStandardLevel(fl2)) lvl2 = CustomFilesCalculator.GetLevel(fl2);
            else lvl2 = Level_Name.MaxWind;


            int wd1 = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.WindDirection, lvl1), fileName) * 2;
            int wd2 = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.WindDirection, lvl2), fileName) * 2;
            int ws1 = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.WindSpeed, lvl1), fileName);
            int ws2 = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.WindSpeed, lvl2), fileName);

            // n is the gap between the two levels and fraction is the distance above the lower
            // one. For _fl 260 between 240 and 300 this gives 20/60, so speeds of 60 and 90
            // interpolate to 70.
            int n = fl2 - fl1;
            int fraction = _fl - fl1;
            int wd_data = InterpolateWindDir(wd1, wd2, fraction, n);
            int ws_data = InterpolateValue(ws1, ws2, fraction, n);
            // Temperature uses its own bracket of standard levels only, ignoring max wind.
            int t_data = FindTemperatureInterpolatedVertically(ref fileName);

            return new GrbPackage(wd_data, ws_data, t_data);
        }

        private int FindTemperatureInterpolatedVertically(ref string fileName)
        {
            ArrayList flList = FindTwoFLToInterpolateTemperature();
            int fl1 = Conversions.ToInteger(flList[0]);
            int fl2 = Conversions.ToInteger(flList[1]);
            Level_Name lvl1 = CustomFilesCalculator.GetLevel(fl1);
            Level_Name lvl2 = CustomFilesCalculator.GetLevel(fl2);
            int n = fl2 - fl1;
            int fraction = _fl - fl1;
            int t1 = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.Temperature, lvl1), fileName) - 100;
            int t2 = _grbReader.ReadByteFromFile(GetRecordNumber(CustomElements.Temperature, lvl2), fileName) - 100;

            return InterpolateValue(t1, t2, fraction, n);
        }

        /// <summary>
        /// A pair that straddles north (one value above 270°, the other below 90°) has its smaller
        /// value raised by 360 so the interpolation passes through 360. For example, 350 to 10
        /// becomes 350 to 370, and 27 of 36 steps gives 365, which wraps to 5. Only results above
        /// 360 wrap, so exactly 360 stays 360.
        /// </summary>
        private int InterpolateWindDir(int wd1, int wd2, int fraction, int n)
        {

            if (wd1 > 270 && wd2 < 90) wd2 = 360 + wd2;
            if (wd1 < 90 && wd2 > 270) wd1 = 360 + wd1;

            int result = (int)Math.Round(wd1 + Math.Round(fraction * (wd2 - wd1) / (double)n));
            if (result > 360) result = result - 360;
            return result;
        }

        /// <summary>
        /// Linear interpolation rounded to whole units: fraction 0 gives value1, and fraction n
        /// gives value2.
        /// </summary>
        private int InterpolateValue(int value1, int value2, int fraction, int n)
        {
            int result = (int)Math.Round(value1 + Math.Round(fraction * (value2 - value1) / (double)n));
            return result;
        }

        /// <summary>
        /// The position's area and closest point are found again on every call. The record number
        /// is DataUnit's offset for that level, area and element, plus the point number.
        /// </summary>
        private int GetRecordNumber(CustomElements element, Level_Name level)
        {
            int recordNumber;
            GRIDSYSTEM.GridSystem gr = new GRIDSYSTEM.GridSystem();

            GRIDSYSTEM.GridArea homeArea = gr.FindRelevantArea(_lat, _lon);
            int pointNr = gr.GetClosestGridPoint(_lat, _lon, homeArea);

            DataUnit du = new DataUnit();

            du.level = level;
            // The cast converts by underlying value, so the area keeps its number as long as both
            // area enums list Area_37 to Area_44 in the same order.
            du.Area = (GRID_Area)homeArea.AreaNumber;
            du.element = element;
            

            recordNumber =  du.offset + pointNr;

            return recordNumber;
        }

        /// <summary>
        /// Checks every FL member except the last (FL_MAXWIND), taking characters 3–5 of each name
        /// as the level: FL_050 gives 50. So 50, 100, 140, 180, 240, 300, 340, 390, 450 and 530 are
        /// standard, and 260 is not.
        /// </summary>
        private bool IsStandardLevel(int FL)
        {
            for (int i = 0; i <= Enum.GetValues(typeof(FL)).Length - 2; i++)
                if (FL == Conversions.ToInteger(Enum.GetValues(typeof(FL)).GetValue(i).ToString().Substring(3, 3)))
                    return true;
            return false;


        }
        private int FindMaxWindFL(ref string filename)
        {
            int recordnumber = GetRecordNumber(CustomElements.FL_Height, Level_Name.MaxWind);

            // The max-wind height byte is doubled, like the wind direction byte.
            int maxwindFL = _grbReader.ReadByteFromFile(recordnumber, filename) * 2;
            return maxwindFL;
        }

        /// <summary>
        /// Finds the first standard level above _fl and pairs it with the one before; _fl 260 gives
        /// 240 and 300. If max wind lies strictly between them, it replaces the bracket on its side
        /// of _fl: max wind 280 gives 240–280 for _fl 260, and 280–300 for _fl 290.
        /// </summary>
        private ArrayList FindTwoFLToInterpolate(int maxWindFL)
        {
            ArrayList list = new ArrayList();
            int higherFL;
            for (int i = 0; i <= Enum.GetValues(typeof(FL)).Length - 2; i++)
                if (list.Count == 0)
                {
                    higherFL = Conversions.ToInteger(Enum.GetValues(typeof(FL)).GetValue(i).ToString().Substring(3, 3));
                    if (_fl < higherFL)
                    {
                        int lowerFL = Conversions.ToInteger(Enum.GetValues(typeof(FL)).GetValue(i - 1).ToString().Substring(3, 3));
                        list.Add(lowerFL);
                        list.Add(higherFL);
                    }
                }

            if (maxWindFL < Conversions.ToInteger(list[1]) && maxWindFL > Conversions.ToInteger(list[0]))
                if (_fl > maxWindFL)
                    list[0] = maxWindFL;
                else
                    list[1] = maxWindFL;

            return list;
        }
        /// <summary>
        /// Runs the same search as FindTwoFLToInterpolate, without the max-wind substitution.
        /// </summary>
        private ArrayList FindTwoFLToInterpolateTemperature()
        {
            ArrayList list = new ArrayList();
            int higherFL;
            for (int i = 0; i <= Enum.GetValues(typeof(FL)).Length - 2; i++)
                if (list.Count == 0)
                {
                    higherFL = Conversions.ToInteger(Enum.GetValues(typeof(FL)).GetValue(i).ToString().Substring(3, 3));
                    if (_fl < higherFL)
                    {
                        int lowerFL = Conversions.ToInteger(Enum.GetValues(typeof(FL)).GetValue(i - 1).ToString().Substring(3, 3));
                        list.Add(lowerFL);
                        list.Add(higherFL);
                    }
                }

            return list;
        }

        /// <summary>
        /// Holds one file's decoded wind direction, wind speed and temperature for the requested
        /// level.
        /// </summary>
        class GrbPackage
        {
            public int wd_data;
            public int ws_data;
            public int t_data;

            public GrbPackage(int windDir, int windSpeed, int temperature)
            {
                wd_data = windDir;
                ws_data = windSpeed;
                t_data = temperature;
            }
        }
    }
}
