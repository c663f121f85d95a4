/*
 * Element kinds for grid data, in the same order as CALVELIA's Elements enum.
 */
namespace Grb2Fastrouting.GRIDSYSTEM
{
    public enum Elements
    {
        V_Wind, U_Wind, Temperature, RelativeHumidity, GP_Height
    }
}
