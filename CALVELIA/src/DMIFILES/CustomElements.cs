/*
 * Declares enums for coverage regions, custom and raw elements, flight levels, grid areas 37–44
 * and pressure-level names. PointData parses FL names: characters 3–5 of each name are the level
 * number, the members rise in order, and FL_MAXWIND must stay last because it is skipped.
 */
namespace CALVELIA.DMIFILES
{
    public enum Coverage
    {
        EUR, NORTH, GLOBE
    }
    public enum CustomElements
    {
        WindDirection, WindSpeed, Temperature, FL_Height
    }

    public enum Elements
    {
        V_Wind, U_Wind, Temperature, RelativeHumidity, GP_Height
    }
    public enum FL
    {
        FL_050, FL_100, FL_140, FL_180, FL_240, FL_300, FL_340, FL_390, FL_450, FL_530, FL_MAXWIND
    }
    public enum GRID_Area
    {
        Area_37, Area_38, Area_39, Area_40, Area_41, Area_42, Area_43, Area_44
    }
    public enum Level_Name
    {
        Mb_850, Mb_700, Mb_600, Mb_500, Mb_400, Mb_300, Mb_250, Mb_200, Mb_150, Mb_100, Tropopause, MaxWind
    }
}
