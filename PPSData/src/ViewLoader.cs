/*
 * Loads named views from FRViews.XML and returns them in a Hashtable keyed by view name. The file
 * is looked for first in the assets folder and then in the FlightProfile program folder. If
 * neither file exists, the table comes back empty. Each child of dataroot/FRViews becomes a
 * clsView; a view named EROPS, in any letter case, is renamed EROPS/ETOPS, and when a name repeats
 * only the first view is kept.
 */
using System;
using System.Collections;
using SelnoTix.Legacy;
using System.Xml;
using System.IO;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace PPSData
{
    public class ViewLoader
    {
        public static Hashtable LoadViews()
        {
            XmlDocument XMLDocLeg = new XmlDocument();
            XmlNode Node;
            int i;
            string Key;
            clsView NewView;
            Hashtable LegsViews = new Hashtable();

            try
            {
                string LegsViewsXMLFile = Path.Combine(PPS2CBSettings.get_AssetsDir(), "FRViews.XML");
                if (!File.Exists(LegsViewsXMLFile))
                {
                    LegsViewsXMLFile = Path.Combine(EApplicationAccessor.GenericInstance.ApplicationSettings.GetProgramFilesDir(PPSPrograms.FlightProfile).Path, "FRViews.XML");
                    if (!File.Exists(LegsViewsXMLFile))
                    {
                        return LegsViews;
                    }
                }
                XMLDocLeg.Load(LegsViewsXMLFile);
                // If the document has no dataroot/FRViews node, Node is null, and the resulting
                // exception is wrapped as "GeneralData".
                Node = XMLDocLeg.SelectSingleNode(@"dataroot/FRViews");
                int lastIndex = Node.ChildNodes.Count - 1;
                for (i = 0; i <= lastIndex; i++)
                {
                    NewView = new clsView(Node.ChildNodes[i]);
                    if (NewView.Name.ToUpper() == "EROPS")
                    {
                        NewView.Name = "EROPS/ETOPS";
                    }

                    Key = NewView.Name;
                    if (!LegsViews.ContainsKey(Key))
                    {
                        LegsViews.Add(Key, NewView);
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception("GeneralData", exception);
            }
            return LegsViews;

        }
    }
}
