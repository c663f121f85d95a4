/*
 * Maps a data file made of equal-sized units, each holding GRIDPointsNumber values for one element
 * at one level in one area. Units are ordered by area first, then by level in enum order, then by
 * element in the order GetLevelParameters lists them. DataUnit turns an area, level and element
 * into a 1-based unit position and a start offset. The static helpers in CustomFilesCalculator
 * list units, sizes and offsets using that same ordering, so every method here agrees on where a
 * unit sits.
 */
using System;
using System.Collections;

namespace CALVELIA.DMIFILES
{
    /// <summary>
    /// Identifies one unit only by its area, level and element; position and offset are recomputed
    /// from these on every call, so changing any of the three moves the unit.
    /// </summary>
    public class DataUnit
    {
        // This class describes DataUnit from the big file. It contains data about the element, level and area
        // of a unit and provides methods which convert geographical data (level, area) into absolute unit position.
        private CustomElements _element;
        private Level_Name _level;
        private ArrayList _levelParameters;
        private GRID_Area _area;
        private byte[] _byteDataBuffer;
        private ArrayList _dataBuffer;

        public DataUnit()
        {
        }

        public CustomElements element
        {
            get { return _element; }
            set { _element = value; }
        }

        public Level_Name level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// The getter rebuilds the list from the current level each time, so it always matches the
        /// level that FindUnitPositionWithinOneAreaUnits searches.
        /// </summary>
        public ArrayList levelParameters
        {
            get { return CustomFilesCalculator.GetLevelParameters(level); }
            set { _levelParameters = value; }
        }

        public GRID_Area Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <summary>
        /// Start of this unit's values: every earlier unit is GRIDPointsNumber values long, so the
        /// 1-based position is shifted to 0-based first. Position 1 gives 0; position 4 gives 3 *
        /// 3447 = 10341.
        /// </summary>
        public int offset
        {
            get { return CustomFilesCalculator.GRIDPointsNumber * (FindAbsoluteUnitPosition() - 1); }
        }

        /// <summary>
        /// Skips every unit of every earlier area, adds this unit's index inside its own area, then
        /// adds 1 so numbering starts at 1.
        /// </summary>
        public int FindAbsoluteUnitPosition()
        {
            int absoluteUnitPosition;
            int areaOffset = (int)Area;
            int x = 0;
            int i;
            // Runs once per earlier area (an area with value 0 runs it zero times), each time
            // adding the unit count of one whole area, summed over all levels.
            for (i = 1; i <= areaOffset; i++)
            {
                int j;
                for (j = 0; j <= CustomFilesCalculator.numberOflevels - 1; j++)
                {
                    x += CustomFilesCalculator.GetLevelParameters((Level_Name)j).Count;
                }
            }
            // Example: with 2 earlier areas of 35 units each and an in-area index of 7, the
            // position is 70 + 7 + 1 = 78.
            absoluteUnitPosition = x + FindUnitPositionWithinOneAreaUnits() + 1;
            return absoluteUnitPosition;
        }

        /// <summary>
        /// Returns a 0-based index inside one area: the parameter counts of all levels before this
        /// one, plus the element's index in its own level's list. If earlier levels hold 6 units
        /// and the element is second in its list, the result is 6 + 1 = 7.
        /// </summary>
        public int FindUnitPositionWithinOneAreaUnits()
        {
            // 10 marks "not found". An element absent from its level's list adds nothing, so it
            // gets the same index as that level's first element.
            int elementPositionInLevel = 10;
            int x = 0;
            int i;
            for (i = 0; i <= (int)level - 1; i++)
            {
                x += CustomFilesCalculator.GetLevelParameters((Level_Name)i).Count;
            }
            int j;
            for (j = 0; j <= levelParameters.Count - 1; j++)
            {
                if (element == (CustomElements)levelParameters[j]) elementPositionInLevel = j;
            }
            if (elementPositionInLevel != 10) x += elementPositionInLevel;
            return x;
        }
    }

    public class CustomFilesCalculator
    {
        /// <summary>
        /// Counts of enum members. They size every loop below, so the enums must be numbered 0 to
        /// count-1 for the casts from loop indexes to reach each member.
        /// </summary>
        public static int numberOfAreas = Enum.GetValues(typeof(GRID_Area)).Length;
        public static int numberOflevels = Enum.GetValues(typeof(Level_Name)).Length;
        /// <summary>
        /// Parses the two characters starting at index 5 of the first GRID_Area member's name. A
        /// shorter name, or non-digits there, makes the type's static initialization throw.
        /// </summary>
        public static int firstArea = Convert.ToInt32(Enum.GetValues(typeof(GRID_Area)).GetValue(0).ToString().Substring(5, 2));
        /// <summary>
        /// Length of one unit in the offset arithmetic; every unit has this same size.
        /// </summary>
        public static int GRIDPointsNumber = 3447;

        public CustomFilesCalculator()
        {
        }

        /// <summary>
        /// Builds a new list on each call, and its order sets each element's place inside a level.
        /// Any level without a case here gets an empty list and so holds no units.
        /// </summary>
        public static ArrayList GetLevelParameters(Level_Name level)
        {
            ArrayList levelParameters = new ArrayList();
            switch (level)
            {
                case Level_Name.Mb_850:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.Mb_700:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.Mb_600:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.Mb_500:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.Mb_400:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.Mb_300:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.Mb_250:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.Mb_200:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.Mb_150:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.Mb_100:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
                case Level_Name.MaxWind:
                    levelParameters.Add(CustomElements.WindDirection);
                    levelParameters.Add(CustomElements.WindSpeed);
                    levelParameters.Add(CustomElements.FL_Height);
                    break;
                case Level_Name.Tropopause:
                    levelParameters.Add(CustomElements.FL_Height);
                    levelParameters.Add(CustomElements.Temperature);
                    break;
            }
            return levelParameters;
        }

        /// <summary>
        /// Only the exact values listed match, and 10 and 11 select Tropopause and MaxWind. Any
        /// other input returns default(Level_Name), the member with value 0, without any error.
        /// </summary>
        public static Level_Name GetLevel(int fl)
        {
            Level_Name CALVELIALevel = default(Level_Name);
            switch (fl)
            {
                case 50:
                    CALVELIALevel = Level_Name.Mb_850;
                    break;
                case 100:
                    CALVELIALevel = Level_Name.Mb_700;
                    break;
                case 140:
                    CALVELIALevel = Level_Name.Mb_600;
                    break;
                case 180:
                    CALVELIALevel = Level_Name.Mb_500;
                    break;
                case 240:
                    CALVELIALevel = Level_Name.Mb_400;
                    break;
                case 300:
                    CALVELIALevel = Level_Name.Mb_300;
                    break;
                case 340:
                    CALVELIALevel = Level_Name.Mb_250;
                    break;
                case 390:
                    CALVELIALevel = Level_Name.Mb_200;
                    break;
                case 450:
                    CALVELIALevel = Level_Name.Mb_150;
                    break;
                case 530:
                    CALVELIALevel = Level_Name.Mb_100;
                    break;
                case 10:
                    CALVELIALevel = Level_Name.Tropopause;
                    break;
                case 11:
                    CALVELIALevel = Level_Name.MaxWind;
                    break;
            }
            return CALVELIALevel;
        }

        /// <summary>
        /// True only when the element appears in that level's list. Tropopause, for example,
        /// accepts FL_Height and Temperature but not wind.
        /// </summary>
        public static bool ParametersAreLegal(Level_Name level, CustomElements parameter)
        {
            bool result = false;
            ArrayList levelParameters = GetLevelParameters(level);
            int i;
            for (i = 0; i <= levelParameters.Count - 1; i++)
            {
                if (parameter == (CustomElements)levelParameters[i])
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Tropopause and any other unlisted level fall to the default branch, which returns 99
        /// cast to FL.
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
                default:
                    return (FL)99;
            }
        }

        /// <summary>
        /// The inverse of MbToFL for the listed values; anything else comes back as 99 cast to
        /// Level_Name.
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
                default:
                    return (Level_Name)99;
            }
        }

        /// <summary>
        /// Equals GRIDPointsNumber * numberOfAreas * total parameters over all levels. With 2 areas
        /// and 35 parameters that is 3447 * 2 * 35 = 241290.
        /// </summary>
        public static int GetTotalBufferLength()
        {
            int bufferLength;
            int totalBuffer = 0;
            int i;
            // The index can reach numberOflevels; an index with no case in GetLevelParameters gets
            // an empty list and adds nothing.
            for (i = 0; i <= numberOflevels; i++)
            {
                Level_Name levelName;
                levelName = (Level_Name)i;
                ArrayList levelParameters = GetLevelParameters(levelName);
                int j;
                for (j = 0; j <= levelParameters.Count - 1; j++)
                {
                    bufferLength = GRIDPointsNumber;
                    totalBuffer = totalBuffer + bufferLength * numberOfAreas;
                }
            }
            return totalBuffer;
        }

        /// <summary>
        /// Total units over all areas: the per-level parameter count times the area count, summed
        /// over every level index.
        /// </summary>
        public static int GetTotalUnitsAmount()
        {
            int totalUnitsAmount = 0;
            int i;
            for (i = 0; i <= numberOflevels; i++)
            {
                int unitsAmountForTheLevel = GetUnitsAmountForTheLevel((Level_Name)i);
                totalUnitsAmount += unitsAmountForTheLevel;
            }
            return totalUnitsAmount;
        }

        public static int GetUnitsAmountForTheLevel(Level_Name level)
        {
            return GetLevelParameters(level).Count * numberOfAreas;
        }

        /// <summary>
        /// Emits units in the same area, level, element order that FindAbsoluteUnitPosition counts,
        /// so the unit at list index n has position n + 1.
        /// </summary>
        public static ArrayList GetAllUnits()
        {
            ArrayList dataUnits = new ArrayList();
            int i;
            for (i = 0; i <= numberOfAreas - 1; i++)
            {
                GRID_Area area = (GRID_Area)i;
                int j;
                for (j = 0; j <= numberOflevels - 1; j++)
                {
                    Level_Name level = (Level_Name)j;
                    ArrayList levelParameters = GetLevelParameters(level);
                    int k;
                    for (k = 0; k <= levelParameters.Count - 1; k++)
                    {
                        CustomElements element = (CustomElements)levelParameters[k];
                        DataUnit tempUnit = new DataUnit();
                        tempUnit.Area = area;
                        tempUnit.element = element;
                        tempUnit.level = level;
                        dataUnits.Add(tempUnit);
                    }
                }
            }
            return dataUnits;
        }

        /// <summary>
        /// unitNumber is 1-based. An argument of 0, or one past the unit count, makes the ArrayList
        /// indexer throw. All units are rebuilt on every call.
        /// </summary>
        public static DataUnit GetUnit(int unitNumber)
        {
            ArrayList dataUnits = GetAllUnits();
            return (DataUnit)dataUnits[unitNumber - 1];
        }

        /// <summary>
        /// Maps each unit's 1-based position to its start offset, walking the units in the same
        /// order as GetAllUnits.
        /// </summary>
        public static Hashtable GetOffsetsForAllUnits()
        {
            Hashtable offsets = new Hashtable();
            int i;
            for (i = 0; i <= numberOfAreas - 1; i++)
            {
                GRID_Area area;
                area = (GRID_Area)i;
                int j;
                for (j = 0; j <= numberOflevels - 1; j++)
                {
                    Level_Name level;
                    level = (Level_Name)j;
                    ArrayList levelParameters = GetLevelParameters(level);
                    int k;
                    for (k = 0; k <= levelParameters.Count - 1; k++)
                    {
                        CustomElements element;
                        element = (CustomElements)levelParameters[k];
                        DataUnit tempUnit = new DataUnit();
                        tempUnit.Area = area;
                        tempUnit.element = element;
                        tempUnit.level = level;
                        int position = tempUnit.FindAbsoluteUnitPosition();
                        int offset = tempUnit.offset;
                        // Hashtable.Add throws on a repeated key, so each position produced here
                        // must be unique.
                        offsets.Add(position, offset);
                    }
                }
            }
            return offsets;
        }

        /// <summary>
        /// Size of one whole area: GRIDPointsNumber for each parameter of each level.
        /// </summary>
        public static int GetAreaBuffer()
        {
            int areaBuffer = 0;
            int i;
            for (i = 0; i <= numberOflevels - 1; i++)
            {
                Level_Name level;
                level = (Level_Name)i;
                ArrayList levelParameters = GetLevelParameters(level);
                int j;
                for (j = 1; j <= levelParameters.Count; j++)
                {
                    areaBuffer += GRIDPointsNumber;
                }
            }
            return areaBuffer;
        }

        /// <summary>
        /// Multiplies the area size by the area's number; area 0, or any value of 0 or less, gives
        /// 0. The result equals the offset of that area's first unit.
        /// </summary>
        public static int GetAreaOffset(GRID_Area area)
        {
            int areaOffset = 0;
            int i;
            for (i = 0; i <= (int)area - 1; i++)
            {
                areaOffset += GetAreaBuffer();
            }
            return areaOffset;
        }
    }
}
