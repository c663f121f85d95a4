/*
 * Computes the forecast wind direction and speed at one position and flight level by reading
 * single bytes from one or two gridded forecast files through Service.ReadByteFromFile. The
 * constructor first resolves the grid area and the nearest grid point, because every record number
 * adds that point's index to an offset for area, level and element. It then fills the two wind
 * values. Without interpolation, the level is snapped to the nearest standard level in the current
 * file. With interpolation, values are interpolated vertically between standard levels and the
 * maximum-wind level, then linearly in time between the two files when a second one is given.
 */
using CALVELIA.DMIFILES;
using CALVELIA.GRIDSYSTEM;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using DataUnit=CALVELIA.DMIFILES.DataUnit;
using Level_Name = CALVELIA.GRIDSYSTEM.Level_Name;

namespace CALVELIA
{
    public class FcstPointWind
    {
        private double _lat;
        private double _lon;
        private int _fl;
        private int _windDir;
        private int _windSpeed;
        private DateTime _currentDT;
        /// <summary>
        /// Bare file names as passed in; Service prepends its directory to them. _nextFileName
        /// stays null when only one name is given.
        /// </summary>
        private string _currentFileName;
        private string _nextFileName;
        /// <summary>
        /// Chooses in FindCurrentData between a nearest-level lookup and vertical/time
        /// interpolation.
        /// </summary>
        private bool pInterpolate;
        /// <summary>
        /// Zero-based index of the nearest grid point within pArea, added to every DataUnit offset
        /// in GetRecordNumber.
        /// </summary>
        private int pLocalRecordNumber;
        private GridArea pArea;

        /// <summary>
        /// Only the first two names are used: a list of three or more keeps just the first, and an
        /// empty list throws on the index.
        /// </summary>
        public FcstPointWind(double Lat, double Lon, int fl, DateTime currentDT, List<string> fileNames, bool interpolate)
        {
            pInterpolate = interpolate;
            _lat = Lat;
            _lon = Lon;
            _fl = fl;
            _currentDT = currentDT;
            _currentFileName = fileNames[0];
            if (fileNames.Count == 2)
                _nextFileName = fileNames[1];
            // Must run before FindCurrentData, because GetRecordNumber reads pArea and
            // pLocalRecordNumber, which stay null and 0 until this sets them.
            SetLocalRecordNumber();
            FindCurrentData();
        }

        public int WindDirection
        {
            get { return this._windDir; } set { this._windDir = value; }
        }

        public int WindSpeed
        {
            get { return this._windSpeed; } set { this._windSpeed = value; }
        }

        private void SetLocalRecordNumber()
        {
            // FindRelevantArea moves the longitude into the -30..330 band. GetClosestGridPoint
            // returns the point's one-based number minus one, giving a zero-based record offset.
            GridSystem gridSystem = new GridSystem();
            this.pArea = gridSystem.FindRelevantArea(this._lat, this._lon);
            this.pLocalRecordNumber = gridSystem.GetClosestGridPoint(this._lat, this._lon, this.pArea);
        }

        private void FindCurrentData()
        {
            if (this.pInterpolate)
            {
                // CompareString treats a null string as empty, so a single file name takes this
                // branch and only vertical interpolation is done.
                if (Operators.CompareString(this._nextFileName, "", false) == 0)
                {
                    WindData windData = this.FindOneFileData(ref this._currentFileName);
                    this._windDir = windData.wd_data;
                    this._windSpeed = windData.ws_data;
                }
                else
                    this.FindTimeInterpolatedData();
                return;
            }
            WindData nonInterpolatedData = this.FindNonInterpolatedData(ref this._currentFileName);
            this._windDir = nonInterpolatedData.wd_data;
            this._windSpeed = nonInterpolatedData.ws_data;
        }

        private WindData FindNonInterpolatedData(ref string fileName)
        {
            // A non-standard flight level is snapped to the nearest standard level by GetESADFL,
            // with ties going to the upper level, before it is mapped to a file level.
            Level_Name THelperLevel = !this.IsStandardLevel(this._fl) ? (Level_Name)
                CALVELIA.DMIFILES.CustomFilesCalculator.GetLevel(this.GetESADFL(this._fl)) : 
                (Level_Name)CALVELIA.DMIFILES.CustomFilesCalculator.GetLevel(this._fl);
            // The direction byte is multiplied by 2, so a stored 135 yields 270; speed is used as
            // stored.
            int wdIndex = checked(Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindDirection, THelperLevel), fileName) * 2);
            int wsIndex = Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindSpeed, THelperLevel), fileName);
            return new WindData(wdIndex, wsIndex);
        }

        private WindData FindOneFileData(ref string fileName)
        {
            // The max-wind level's height is read first so that a flight level equal to it can be
            // served straight from the MaxWind records.
            int maxWindFL = this.FindMaxWindFL(ref fileName);
            int wdIndex, wsIndex;
            // A standard level wins even if it also equals the max-wind level; only otherwise is
            // an exact max-wind match tried, and anything else is interpolated.
            if (this.IsStandardLevel(this._fl))
            {
                Level_Name THelperLevel = (Level_Name)
                    CALVELIA.DMIFILES.CustomFilesCalculator.GetLevel(this._fl);
                wdIndex = checked(Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindDirection, THelperLevel), fileName) * 2);
                wsIndex = Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindSpeed, THelperLevel), fileName);
            }
            else if (maxWindFL == this._fl)
            {
                wdIndex = checked(Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindDirection, Level_Name.MaxWind), fileName) * 2);
                wsIndex = Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindSpeed, Level_Name.MaxWind), fileName);
            }
            else
            {
                WindData windData = this.FindInterpolatedVertically(ref fileName, ref maxWindFL);
                wdIndex = windData.wd_data;
                wsIndex = windData.ws_data;
            }
            return new WindData(wdIndex, wsIndex);
        }

        private void FindTimeInterpolatedData()
        {
            WindData oneFileData1 = this.FindOneFileData(ref this._currentFileName);
            WindData oneFileData2 = this.FindOneFileData(ref this._nextFileName);
            // 36 ten-minute steps span the six hours between consecutive file times produced by
            // GrbwDate.FindDmiFileTimes.
            int steps = 36;
            // For names built by GrbwDate.GetDmiFileName ("D", year character, MMddHH, ".DMI"),
            // characters 6-7 hold the file's hour.
            int fileHour = Conversions.ToInteger(this._currentFileName.Substring(6, 2));
            // Minutes since the file hour, divided by ten and rounded. For example, file hour 06
            // and time 08:25 give 145/10 = 14.5, which Math.Round's round-to-even rule makes step
            // 14 of 36.
            int index = checked((int)Math.Round((double)((this._currentDT.Hour - fileHour) * 60 + this._currentDT.Minute) / 10.0));
            this._windDir = this.InterpolateWindDir(oneFileData1.wd_data, oneFileData2.wd_data, index, steps);
            this._windSpeed = this.InterpolateWindSpeed(oneFileData1.ws_data, oneFileData2.ws_data, index, steps);
        }

        private WindData FindInterpolatedVertically(ref string fileName, ref int maxWindFL)
        {
            // Returns the standard levels that bracket _fl, with one side possibly replaced by the
            // max-wind level.
            ArrayList toInterpolate = this.FindTwoFLToInterpolate(maxWindFL);
            int level1FL = Conversions.ToInteger(toInterpolate[0]);
            int level2FL = Conversions.ToInteger(toInterpolate[1]);
            // A bound that is not a standard level can only be the max-wind level substituted by
            // FindTwoFLToInterpolate, so it reads the MaxWind records.
            Level_Name THelperLevel1 = !this.IsStandardLevel(level1FL) ? Level_Name.MaxWind : 
                (Level_Name)CALVELIA.DMIFILES.CustomFilesCalculator.GetLevel(level1FL);
            Level_Name THelperLevel2 = !this.IsStandardLevel(level2FL) ? Level_Name.MaxWind : 
                (Level_Name)CALVELIA.DMIFILES.CustomFilesCalculator.GetLevel(level2FL);
            int wd1 = checked(Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindDirection, THelperLevel1), fileName) * 2);
            int wd2 = checked(Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindDirection, THelperLevel2), fileName) * 2);
            int ws1 = Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindSpeed, THelperLevel1), fileName);
            int ws2 = Service.ReadByteFromFile(this.GetRecordNumber(CustomElements.WindSpeed, THelperLevel2), fileName);
            // The linear weight is (_fl - lower)/(upper - lower). Say levels 300 and 340 with _fl
            // 310: this gives fraction 10 of n 40, a quarter of the way up.
            int n = checked(level2FL - level1FL);
            int fraction = checked(this._fl - level1FL);
            int windDir = this.InterpolateWindDir(wd1, wd2, fraction, n);
            int windSpeed = this.InterpolateWindSpeed(ws1, ws2, fraction, n);
            return new WindData(windDir, windSpeed);
        }

        private int InterpolateWindDir(int wd1, int wd2, int fraction, int n)
        {
            // When one direction is above 270 and the other below 90, the smaller gets 360 added
            // so interpolation crosses north the short way. For example, 350 and 30 at halfway: 30
            // becomes 390, 350 + round(40/2) = 370, folded to 10.
            if (wd1 > 270 && wd2 < 90)
                wd2 = checked(360 + wd2);
            if (wd2 > 270 && wd1 < 90)
                wd1 = checked(360 + wd1);
            int windDir = checked((int)Math.Round(wd1 + 
                Math.Round(
                    (double)checked(fraction * (wd2 - wd1)) / 
                    (double)n)));
            // Only values above 360 are folded back, so a result of exactly 360 is returned as
            // 360, not 0.
            if (windDir > 360)
                windDir = checked(windDir - 360);
            return windDir;
        }

        private int InterpolateWindSpeed(int ws1, int ws2, int fraction, int n)
        {
            // The step is rounded before it is added to ws1. For example, ws1 20, ws2 31, fraction
            // 1, n 2 give 20 + round(5.5) = 20 + 6 = 26.
            int windSpeed = checked((int)Math.Round(ws1 + Math.Round((double)checked(fraction * (ws2 - ws1)) / (double)n)));
            return windSpeed;
        }

        private int GetRecordNumber(CustomElements element, Level_Name level)
        {
            // The result is the byte position passed to ReadByteFromFile: the DataUnit's offset
            // for this level, area and element, plus the grid point index.
            int recordNumber = checked(new DataUnit
            {
                level = (DMIFILES.Level_Name)level,
                Area = (GRID_Area)pArea.AreaNumber,
                element = element
            }.offset + pLocalRecordNumber);
            return recordNumber;
        }

        private bool IsStandardLevel(int FL)
        {
            // Scans every FL enum member except the last, reading characters 3-5 of each member's
            // name as a flight level number, the same parsing Service.IsStandardLevel uses.
            int lastIndex = checked(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).Length - 2);
            for (int index = 0; index <= lastIndex; ++index)
            {
                if (FL == Conversions.ToInteger(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).GetValue(index).ToString().Substring(3, 3)))
                    return true;
            }
            return false;
        }

        private int FindMaxWindFL(ref string filename)
        {
            int recordNumber = this.GetRecordNumber(CustomElements.FL_Height, Level_Name.MaxWind);
            // The height byte is doubled, as wind direction is.
            int maxWindFL = checked(Service.ReadByteFromFile(recordNumber, filename) * 2);
            return maxWindFL;
        }

        private ArrayList FindTwoFLToInterpolate(int maxWindFL)
        {
            ArrayList arrayList = new ArrayList();
            int upperFL;
            // Only the first standard level above _fl is taken (the Count check skips the later
            // ones), and it is paired with the standard level before it.
            int lastIndex = checked(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).Length - 2);
            for (int i = 0; i <= lastIndex; i = checked(i + 1))
            {
                if (arrayList.Count == 0)
                {
                    upperFL = Convert.ToInt32(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).GetValue(i).ToString().Substring(3, 3));
                    if (_fl < upperFL)
                    {
                        int lowerFL = Conversions.ToInteger(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).GetValue(checked(i - 1)).ToString().Substring(3, 3));
                        arrayList.Add(lowerFL);
                        arrayList.Add(upperFL);
                    }
                }
            }

            // If the max-wind level lies strictly inside the bracket, it replaces the bound on
            // _fl's side. Say standard levels 300 and 340 with max wind 320: _fl 330 gives
            // 320-340, and _fl 310 gives 300-320.
            if (Operators.ConditionalCompareObjectLess(maxWindFL, arrayList[1], false) && Operators.ConditionalCompareObjectGreater(maxWindFL, arrayList[0], false))
            {
                if (_fl > maxWindFL)
                    arrayList[0] = maxWindFL;
                else
                    arrayList[1] = maxWindFL;
            }
            return arrayList;
        }

        private int GetESADFL(int FL)
        {
            int calveliaFL = 0;
            List<int> intList = new List<int>();
            try
            {
                // Levels at or below 50 and at or above 530 are clamped to those two values
                // without consulting the enum.
                if (FL <= 50)
                    calveliaFL = 50;
                else if (FL >= 530)
                    calveliaFL = 530;
                else
                {
                    int lastLevelIndex = checked(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).Length - 2);
                    int levelIndex;
                    for (levelIndex = 0; levelIndex <= lastLevelIndex; levelIndex = checked(levelIndex + 1))
                        intList.Add(Convert.ToInt32(Enum.GetValues(typeof(CALVELIA.DMIFILES.FL)).GetValue(levelIndex).ToString().Substring(3, 3)));
                    int lastListIndex = checked(intList.Count - 1);
                    for (int index = 0; index <= lastListIndex; index = checked(index + 1))
                    {
                        if (intList[index] == FL)
                        {
                            calveliaFL = FL;
                            break;
                        }
                        // At the first standard level above FL, the nearer of it and the one
                        // before it is chosen; an exact midpoint goes to the upper level because
                        // the test is strict.
                        if (intList[index] > FL)
                        {
                            if (checked(FL - intList[index - 1] < intList[index] - FL))
                            {
                                calveliaFL = intList[checked(index - 1)];
                                break;
                            }
                            calveliaFL = intList[index];
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception exception = ex;
                throw new Exception(exception.ToString());
            }
            return calveliaFL;
        }
    }

}
