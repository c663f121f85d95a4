/*
 * Builds map shapes for a single airport: a plain airport marker, and a label shape whose subtype
 * says whether the airport is the departure, the destination or one of the two alternates held in
 * StartData. Both shapes take the airport's position and use its id as the label text, adding the
 * name when the start-up mode is ShowRoute. Any exception is rethrown as a new Exception that
 * carries the original's text.
 */
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;
using System;

namespace PPSData.FastroutingData
{
    public class APTData
    {
        public static clsMapShape GetMapShape(clsAPT APT)
        {
            clsMapShape Result = new clsMapShape();
            try
            {
                Result.Type = MapItemType.Airport;
                Result.Positions.Add(APT.Position);
                Result.LineColor = Colors.APTColor;
                Result.LabelText = APT.Id;
                if (StartData.StartUpMode == FastroutingMode.ShowRoute)
                {
                    Result.LabelText = Result.LabelText + ", " + APT.Name;
                }
                return Result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public static clsMapShape GetLabelMapShape(clsAPT APT)
        {
            clsMapShape Result = new clsMapShape();
            try
            {
                Result.Type = MapItemType.FastRoutingLabel;

                // The role checks run in a fixed order and each match overwrites the one before
                // it. An airport that is both ADEP and DEST therefore ends as "DEST", and a match
                // on ALT2 wins over all the others. Null ids compare as empty strings, so an
                // airport with no id matches any role whose airport also has a null id.
                if (StartData.ADEP != null)
                {
                    if ((APT.Id ?? "") == (StartData.ADEP.Id ?? ""))
                    {
                        Result.SubType = "ADEP";
                    }
                }
                if (StartData.DEST != null)
                {
                    if ((APT.Id ?? "") == (StartData.DEST.Id ?? ""))
                    {
                        Result.SubType = "DEST";
                    }
                }
                if (StartData.ALT1 != null)
                {
                    if ((APT.Id ?? "") == (StartData.ALT1.Id ?? ""))
                    {
                        Result.SubType = "ALT1";
                    }
                }
                if (StartData.ALT2 != null)
                {
                    if ((APT.Id ?? "") == (StartData.ALT2.Id ?? ""))
                    {
                        Result.SubType = "ALT2";
                    }
                }
                // Only an airport that matched no role falls back to the plain "APT" subtype.
                if (string.IsNullOrEmpty(Result.SubType))
                {
                    Result.SubType = "APT";
                }
                Result.LabelText = APT.Id;
                if (StartData.StartUpMode == FastroutingMode.ShowRoute)
                {
                    Result.LabelText = Result.LabelText + ", " + APT.Name;
                }
                Result.Positions.Add(APT.Position);
                return Result;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
    }
}
