/*
 * Describes the layout of a buffer of gridded weather values. Each level has a fixed list of
 * parameters from GetLevelParameters, and each parameter of each level in each area forms one unit
 * of GRIDPointsNumber values. GetLevel, MbToFL and FLToMb map flight-level numbers and pressure
 * levels to each other. The counting methods multiply parameter counts by the number of areas.
 * GetAllUnits and GetOffsetsForAllUnits walk areas, then levels, then parameters, so a unit's
 * place in their output follows that nesting. All state is static and set once from the enums.
 */
using System;
using System.Collections;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using CALVELIA.DMIFILES;

namespace Grb2Fastrouting.DMIFILES
{
    public class CustomFilesCalculator
    {
        /// <summary>
        /// Member count of GRID_Area; the area loops below run from 0 to this count minus one.
        /// </summary>
        public static int numberOfAreas = Enum.GetValues(typeof(GRID_Area)).Length;
        public static int numberOflevels = Enum.GetValues(typeof(Level_Name)).Length;
        /// <summary>
        /// Reads the two characters at index 5 and 6 of the first GRID_Area member's name as an
        /// integer. Substring throws if that name is shorter than seven characters, and
        /// Conversions.ToInteger throws if the characters are not numeric.
        /// </summary>
        public static int firstArea = Conversions.ToInteger(Enum.GetValues(typeof(GRID_Area)).GetValue(0).ToString().Substring(5, 2));
        /// <summary>
        /// Number of values in one unit; GetTotalBufferLength and GetAreaBuffer add it once per
        /// parameter of a level.
        /// </summary>
        public static int GRIDPointsNumber = 3447;

        /// <summary>
        /// Builds a new list on each call, so callers may change it without affecting later calls;
        /// the entries are boxed ints and need a cast when read.
        /// </summary>
        public static ArrayList AllStandardFL()
        {
            var arrayList = new ArrayList { 0, 50, 100, 140, 180, 240, 300, 340, 390, 450, 530 };
            return arrayList;
        }

        /// <summary>
        /// A level not named in the switch gets an empty list, so it adds nothing to the counts and
        /// loops built on this method. The order of the Add calls fixes the order of units within a
        /// level.
        /// </summary>
        public static ArrayList GetLevelParameters(Level_Name level)
        {
            var arrayList = new ArrayList();
            switch (level)
            {
                case Level_Name.Mb_850:
                case Level_Name.Mb_700:
                case Level_Name.Mb_600:
                case Level_Name.Mb_500:
                case Level_Name.Mb_400:
                case Level_Name.Mb_300:
                case Level_Name.Mb_250:
                case Level_Name.Mb_200:
                case Level_Name.Mb_150:
                case Level_Name.Mb_100:
                    arrayList.Add(CustomElements.WindDirection);
                    arrayList.Add(CustomElements.WindSpeed);
                    arrayList.Add(CustomElements.Temperature);
                    break;
                case Level_Name.MaxWind:
                    arrayList.Add(CustomElements.WindDirection);
                    arrayList.Add(CustomElements.WindSpeed);
                    arrayList.Add(CustomElements.FL_Height);
                    break;
                case Level_Name.Tropopause:
                    arrayList.Add(CustomElements.FL_Height);
                    arrayList.Add(CustomElements.Temperature);
                    break;
            }

            return arrayList;
        }

        /// <summary>
        /// Unlisted numbers, including the 0 from AllStandardFL, fall through to
        /// default(Level_Name), the enum's zero value. A miss therefore looks the same as a level
        /// whose value is 0.
        /// </summary>
        public static Level_Name GetLevel(int fl)
        {
            var result = default(Level_Name);
            switch (fl)
            {
                case 10:
                    result = Level_Name.Tropopause;
                    break;
                case 11:
                    result = Level_Name.MaxWind;
                    break;
                case 50:
                    result = Level_Name.Mb_850;
                    break;
                case 100:
                    result = Level_Name.Mb_700;
                    break;
                case 140:
                    result = Level_Name.Mb_600;
                    break;
                case 180:
                    result = Level_Name.Mb_500;
                    break;
                case 240:
                    result = Level_Name.Mb_400;
                    break;
                case 300:
                    result = Level_Name.Mb_300;
                    break;
                case 340:
                    result = Level_Name.Mb_250;
                    break;
                case 390:
                    result = Level_Name.Mb_200;
                    break;
                case 450:
                    result = Level_Name.Mb_150;
                    break;
                case 530:
                    result = Level_Name.Mb_100;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Compares each boxed list entry with the parameter by value through the Visual Basic
        /// comparison operator and returns true at the first match. A level with an empty parameter
        /// list gives false, because lastIndex is -1 and the loop never runs.
        /// </summary>
        public static bool ParametersAreLegal(Level_Name level, CustomElements parameter)
        {
            var parameters = GetLevelParameters(level);
            var lastIndex = parameters.Count - 1;
            for (var i = 0; i <= lastIndex; i++)
            {
                if (!Operators.ConditionalCompareObjectEqual(parameter, parameters[i], false))
                    continue;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tropopause, and any level with no case, falls through to the cast value 99, which no
        /// case here returns; callers must check for it.
        /// </summary>
        public static FL MbToFL(Level_Name mBLevel)
        {
            switch (mBLevel)
            {
                case Level_Name.Mb_850:
                    return FL.FL_050;
                case Level_Name.Mb_700:
                    return FL.FL_100;
                case Level_Name.Mb_600:
                    return FL.FL_140;
                case Level_Name.Mb_500:
                    return FL.FL_180;
                case Level_Name.Mb_400:
                    return FL.FL_240;
                case Level_Name.Mb_300:
                    return FL.FL_300;
                case Level_Name.Mb_250:
                    return FL.FL_340;
                case Level_Name.Mb_200:
                    return FL.FL_390;
                case Level_Name.Mb_150:
                    return FL.FL_450;
                case Level_Name.Mb_100:
                    return FL.FL_530;
                case Level_Name.MaxWind:
                    return FL.FL_MAXWIND;
            }

            return (FL)99;
        }

        /// <summary>
        /// Inverse of MbToFL for the eleven listed flight levels; any other FL value maps to the
        /// cast value 99.
        /// </summary>
        public static Level_Name FLToMb(FL flLevel)
        {
            switch (flLevel)
            {
                case FL.FL_050:
                    return Level_Name.Mb_850;
                case FL.FL_100:
                    return Level_Name.Mb_700;
                case FL.FL_140:
                    return Level_Name.Mb_600;
                case FL.FL_180:
                    return Level_Name.Mb_500;
                case FL.FL_240:
                    return Level_Name.Mb_400;
                case FL.FL_300:
                    return Level_Name.Mb_300;
                case FL.FL_340:
                    return Level_Name.Mb_250;
                case FL.FL_390:
                    return Level_Name.Mb_200;
                case FL.FL_450:
                    return Level_Name.Mb_150;
                case FL.FL_530:
                    return Level_Name.Mb_100;
                case FL.FL_MAXWIND:
                    return Level_Name.MaxWind;
            }

            return (Level_Name)99;
        }

        /// <summary>
        /// Adds GRIDPointsNumber times numberOfAreas once for every parameter of every level index
        /// from 0 through numberOflevels. An index with no case in GetLevelParameters adds nothing.
        /// For example, a level with three parameters and 4 areas adds 3 * 3447 * 4 = 41364.
        /// </summary>
        public static int GetTotalBufferLength()
        {
            var total = default(int);
            var lastLevel = numberOflevels;
            for (var i = 0; i <= lastLevel; i++)
            {
                var level = (Level_Name)i;
                var levelParameters = GetLevelParameters(level);
                var lastIndex = levelParameters.Count - 1;
                for (var j = 0; j <= lastIndex; j++)
                {
                    var axis = (Elements)Conversions.ToInteger(levelParameters[j]);
                    // checked makes an int overflow throw OverflowException instead of wrapping
                    // round.
                    checked
                    {
                        var lengthOfUnit = GRIDPointsNumber;
                        total += lengthOfUnit * numberOfAreas;
                    }
                }
            }

            return total;
        }

        /// <summary>
        /// Sums GetUnitsAmountForTheLevel over level indices 0 through numberOflevels, giving the
        /// unit count across all areas; the checked addition throws on overflow.
        /// </summary>
        public static int GetTotalUnitsAmount()
        {
            var total = 0;
            var lastLevel = numberOflevels;
            for (var i = 0; i <= lastLevel; i++)
            {
                var unitsAmountForTheLevel = GetUnitsAmountForTheLevel((Level_Name)i);
                checked
                {
                    total += unitsAmountForTheLevel;
                }
            }

            return total;
        }

        /// <summary>
        /// One unit per parameter per area, e.g. 3 parameters and 4 areas give 12.
        /// </summary>
        public static int GetUnitsAmountForTheLevel(Level_Name level)
        {
            return checked(GetLevelParameters(level).Count * numberOfAreas);
        }

        /// <summary>
        /// Builds one DataUnit per area, level and parameter, in that nesting order, so a unit's
        /// list index is its 0-based position in that walk. FindAbsoluteUnitPosition is called on
        /// each unit only after its area, element and level are set.
        /// </summary>
        public static ArrayList GetAllUnits()
        {
            var arrayList = new ArrayList();
            var lastArea = checked(numberOfAreas - 1);
            for (var i = 0; i <= lastArea; i++)
            {
                var area = (GRID_Area)i;
                var lastLevel = checked(numberOflevels - 1);
                for (var j = 0; j <= lastLevel; j++)
                {
                    var level = (Level_Name)j;
                    var levelParameters = GetLevelParameters(level);
                    var lastIndex = levelParameters.Count - 1;
                    checked
                    {
                        for (var k = 0; k <= lastIndex; k++)
                        {
                            var dataUnit = new DataUnit();
                            // The boxed parameter is converted to an int, cast to Elements, and
                            // cast again to CustomElements when stored.
                            var axis = (Elements)Conversions.ToInteger(levelParameters[k]);
                            dataUnit.Area = area;
                            dataUnit.element = (CustomElements)axis;
                            dataUnit.level = level;
                            var unitNum = dataUnit.FindAbsoluteUnitPosition();
                            var offset = dataUnit.offset;
                            arrayList.Add(dataUnit);
                        }
                    }
                }
            }

            return arrayList;
        }

        /// <summary>
        /// unitNumber is 1-based: 1 returns the first unit of GetAllUnits. 0, or a number above the
        /// unit count, makes the ArrayList indexer throw ArgumentOutOfRangeException. The full list
        /// is rebuilt on every call.
        /// </summary>
        public static DataUnit GetUnit(int unitNumber)
        {
            var allUnits = GetAllUnits();
            return (DataUnit)allUnits[checked(unitNumber - 1)];
        }

        /// <summary>
        /// Walks units in the same order as GetAllUnits. It maps the number returned by
        /// FindAbsoluteUnitPosition to the unit's offset, which is read after that call.
        /// Hashtable.Add throws ArgumentException if two units return the same number.
        /// </summary>
        public static Hashtable GetOffsetsForAllUnits()
        {
            var hashtable = new Hashtable();
            var lastArea = checked(numberOfAreas - 1);
            checked
            {
                for (var i = 0; i <= lastArea; i++)
                {
                    var area = (GRID_Area)i;
                    var lastLevel = numberOflevels - 1;
                    for (var j = 0; j <= lastLevel; j++)
                    {
                        var level = (Level_Name)j;
                        var levelParameters = GetLevelParameters(level);
                        var lastIndex = levelParameters.Count - 1;
                        for (var k = 0; k <= lastIndex; k++)
                        {
                            var dataUnit = new DataUnit();
                            var element = (CustomElements)Conversions.ToInteger(levelParameters[k]);
                            dataUnit.Area = (GRID_Area)i;
                            dataUnit.element = element;
                            dataUnit.level = level;
                            var unitNum = dataUnit.FindAbsoluteUnitPosition();
                            hashtable.Add(unitNum, dataUnit.offset);
                        }
                    }
                }

                return hashtable;
            }
        }

        /// <summary>
        /// Total values for one area: GRIDPointsNumber for each parameter of each level index from
        /// 0 to numberOflevels - 1. For levels with 3, 3 and 2 parameters the result is (3 + 3 + 2)
        /// * 3447 = 27576.
        /// </summary>
        public static int GetAreaBuffer()
        {
            var bufferLength = default(int);
            var lastLevel = numberOflevels - 1;
            for (var i = 0; i <= lastLevel; i++)
            {
                var level = (Level_Name)i;
                var levelParameters = GetLevelParameters(level);
                var count = levelParameters.Count;
                checked
                {
                    for (var j = 1; j <= count; j++)
                    {
                        var gRIDPointsNumber = GRIDPointsNumber;
                        bufferLength += gRIDPointsNumber;
                    }
                }
            }

            return bufferLength;
        }

        /// <summary>
        /// Adds GetAreaBuffer once for each area value below the given one, so the offset equals
        /// (int)area * GetAreaBuffer(). Area value 0 makes lastIndex -1 and the offset 0; value 2
        /// gives twice the area buffer. GetAreaBuffer is recomputed on each pass.
        /// </summary>
        public static int GetAreaOffset(GRID_Area area)
        {
            var offset = default(int);
            var lastIndex = checked((int)area - 1);
            for (var i = 0; i <= lastIndex; i++)
            {
                var areaBuffer = GetAreaBuffer();
                checked
                {
                    offset += areaBuffer;
                }
            }

            return offset;
        }
    }
}
