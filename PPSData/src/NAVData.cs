/*
 * Converts navigation map items into drawable map shapes and tests whether a point identifier fits
 * one of two five-character patterns. Outside derived classes, the only way to get an object is
 * Instance. It creates one NAVData the first time a given INAVDataSet is passed and returns that
 * same object afterwards. GetMapShape builds a new clsMapShape on every call from the item's type,
 * position and Id, so the static instance cache is the only state shared between calls.
 */
using System;
using System.Collections.Generic;

using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Legacy.NavItems;
using SelnoTix.Legacy.MapItems;

namespace PPSData
{
    namespace FastroutingData
    {
        public class NAVData
        {
            /// <summary>
            /// Keyed by the data set object. Entries are added but never removed, so each data set
            /// and its NAVData stay reachable for the life of the process.
            /// </summary>
            private static Dictionary<INAVDataSet, NAVData> m_Instances = new Dictionary<INAVDataSet, NAVData>();
            private INAVDataSet NAVDataSet;

            protected NAVData(INAVDataSet NAVDataSet)
            {
                this.NAVDataSet = NAVDataSet;
            }

            /// <summary>
            /// Returns the cached instance for this data set, adding it on first use.
            /// </summary>
            public static NAVData Instance(INAVDataSet NAVDataSet)
            {
                // Locking makes the ContainsKey check and the Add a single step, so two threads
                // asking for the same new data set cannot both try to add it.
                lock (m_Instances)
                {
                    if (!(m_Instances.ContainsKey(NAVDataSet)))
                    {
                        m_Instances.Add(NAVDataSet, (new NAVData(NAVDataSet)));
                    }
                    return m_Instances[NAVDataSet];
                }
            }

            public clsMapShape GetMapShape(clsMapItem MI)
            {
                // For an item type with no case below, the shape is returned as constructed here,
                // with no position, colour or label added.
                clsMapShape MS = new clsMapShape();
                   
                try
                {
                    switch (MI.Type)
                    {
                        case MapItemType.NDB:
                            {   
                                MS.Type = MapItemType.NDB;
                                MS.Positions.Add(MI.Position);
                                MS.LineColor = Colors.NDBColor;
                                MS.LabelText = MI.Id;
                                break;
                            }
                            

                        case MapItemType.TACAN:
                            {
                                MS.Type = MapItemType.TACAN;
                                MS.Positions.Add(MI.Position);
                                MS.LineColor = Colors.TACANColor;
                                MS.LabelText = MI.Id;
                                break;
                            }
                           
                        case MapItemType.VOR:
                            {
                                MS.Type = MapItemType.VOR;
                                MS.Positions.Add(MI.Position);
                                MS.LineColor = Colors.VORColor;
                                MS.LabelText = MI.Id;
                                break;
                            }
                            
                        case MapItemType.VORDME:
                            {
                                MS.Type = MapItemType.VORDME;
                                MS.Positions.Add(MI.Position);
                                MS.LineColor = Colors.UDWPColor;
                                MS.LabelText = MI.Id;
                                break;
                            }
                            
                        case MapItemType.RVSM:
                            {
                                MS.Type = MapItemType.RVSM;
                                MS.Positions.Add(MI.Position);
                                MS.LineColor = Colors.RVSMColor;
                                MS.LabelText = MI.Id;
                                break;
                            }
                            

                        case MapItemType.AWY_Fix:
                            {
                                try
                                {
                                    // An MNPSEnEx other than "0", null included, turns an airway
                                    // fix into an MNPS_PLOG_Fix with SubType "MNPS".
                                    if (((clsNAVItem)MI.Item).MNPSEnEx != "0")
                                    {
                                        MS.Type = MapItemType.MNPS_PLOG_Fix;
                                        MS.SubType = "MNPS";
                                    }
                                    else
                                    {
                                        MS.Type = MapItemType.AWY_Fix;
                                    }
                                }
                                catch (Exception ex)
                                {

                                }
                                // The catch above ignores a null Item or one that is not a
                                // clsNAVItem, leaving Type as the constructor set it. The fix
                                // still gets its position, colour and label.
                                MS.Positions.Add(MI.Position);
                                MS.LineColor = Colors.AWYFixColor;
                                MS.LabelText = MI.Id;
                                break;
                            }
                            
                        case MapItemType.MNPS_PLOG_Fix:
                            {
                                MS.Type = MapItemType.MNPS_PLOG_Fix;
                                // This cast has no inner try, so an Item that is null or not a
                                // clsNAVItem goes to the outer catch.
                                if (((clsNAVItem)MI.Item).MNPSEnEx != "0")
                                {
                                    MS.SubType = "MNPS";
                                }                                
                                MS.Positions.Add(MI.Position);
                                MS.LineColor = Colors.AWYFixColor;
                                MS.LabelText = MI.Id;
                                break;
                            }                            
                    }

                    return MS;
                }
                catch (Exception ex)
                {
                    // Callers get a plain Exception whose message is the original's full text,
                    // stack trace included, with no InnerException attached.
                    throw new Exception(ex.ToString());
                }
            }

            public bool IsMNPSPoint(string PointId)
            {
               
                try
                {
                    // The id must be five characters long, spaces included. A null id throws here
                    // and is wrapped by the catch below.
                    if (PointId.Length == 5)
                    {
                        // The id must end in n, s, e or w in either case, and removing every n, s,
                        // w, e and space must leave a numeric string. Example: "5530N" leaves
                        // "5530" and passes, while "ABCDN" fails.
                        if ((PointId.ToLower().EndsWith("n") | PointId.ToLower().EndsWith("s") | PointId.ToLower().EndsWith("e") | PointId.ToLower().EndsWith("w")) 
                            && Microsoft.VisualBasic.Information.IsNumeric(PointId.ToLower().Replace("n", "").Replace("s", "").Replace("w", "").Replace("e", "").Replace(" ","").Trim()))
                        {
                            return true;
                        }

                        // Second pattern: a leading h whose rest is numeric once every h and space
                        // is removed, e.g. "H5530" leaves "5530".
                        if (PointId.ToLower().StartsWith("h") && Microsoft.VisualBasic.Information.IsNumeric(PointId.ToLower().Replace("h","").Replace(" ", "").Trim()))
                        {
                            return true;
                        }

                    }                    
                    
                    return false;

                }
                catch (Exception ex)
                {
                    throw new Exception("clsSQLData - IsPosition", ex);
                }

            }
        }
    }
}
