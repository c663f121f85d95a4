/*
 * Builds a PaxInfo map shape, passing Color.Empty for both colour arguments, from one
 * passenger-information item with its single position, and labels it according to the item's Type.
 */
using System;

using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.MapItems;
using System.Drawing;

namespace PPSData
{
    namespace FastroutingData
    {
        public class PaxInfoData
        {
            public static clsMapShape GetMapShape(clsPaxInfo PaxInfoShape)
            {
                try
                {
                    clsMapShape MS = new clsMapShape(MapItemType.PaxInfo, Color.Empty, Color.Empty);

                    MS.Positions.Add(PaxInfoShape.Position);
                    // Type is compared case-sensitively. "City" gets Text2 above Text1 on two
                    // lines, "Ocean" gets Text1 alone, and any other type gets no label from this
                    // method.
                    if (PaxInfoShape.Type == "City")
                    {
                        MS.LabelText = PaxInfoShape.Text2 + "\r\n" + PaxInfoShape.Text1;                        
                    }
                    else if (PaxInfoShape.Type == "Ocean")
                    {
                        MS.LabelText = PaxInfoShape.Text1;
                    }
                    return MS;
                }
                catch (Exception ex)
                {
                    throw new Exception(ex.ToString());
                }
            }
        }
    }
}
