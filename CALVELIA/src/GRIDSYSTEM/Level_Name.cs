/*
 * Pressure levels from 850 to 100, plus the tropopause and max-wind levels.
 */
namespace CALVELIA.GRIDSYSTEM
{
    public enum Level_Name
    {
        Mb_850, Mb_700, Mb_600, Mb_500, Mb_400, Mb_300, Mb_250, Mb_200, Mb_150, Mb_100, Tropopause, MaxWind
    }
}
