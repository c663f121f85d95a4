/*
 * Numbers the eight grid areas, 37 to 44, starting from zero.
 */
namespace CALVELIA.GRIDSYSTEM
{
    public enum GRID_AreaNumber
    {
        Area_37, Area_38, Area_39, Area_40, Area_41, Area_42, Area_43, Area_44
    }
}
