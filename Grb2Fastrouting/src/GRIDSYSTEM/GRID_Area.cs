/*
 * Grid areas 37–44; GridArea's table gives each area's borders and neighbours.
 */
namespace Grb2Fastrouting.GRIDSYSTEM
{
    public enum GRID_Area
    {
        Area_37, Area_38, Area_39, Area_40, Area_41, Area_42, Area_43, Area_44
    }
}
