/*
 * Wraps an FIR shape's positions into a map shape tagged as an FIR item and drawn in the FIR
 * colour, rethrowing any failure inside a new exception.
 */
using SelnoTix.NavigationDatabase.Interfaces;
using System;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.Navigation;

namespace PPSData.FastroutingData
{
    public class FIRData
    {
        public static clsMapShape GetFIRMapShape(clsFIRShape FIRShape)
        {
            try
            {
                return new clsMapShape(MapItemType.FIR, FIRShape.Positions, Colors.FIRColor);
            }
            catch (Exception ex)
            {
                throw new Exception("Map - clsMap", ex);
            }
        }

    }
}
