/*
 * Northern or southern half of the grid; GridRow uses it to place row latitudes.
 */
namespace CALVELIA.GRIDSYSTEM
{
    public enum Hemisphere
    {
        North, South
    }
}
