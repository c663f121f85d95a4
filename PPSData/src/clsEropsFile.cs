/*
 * Reads the text file named by EROPSAltTxtFileName in the given directory into a list of
 * clsEropsData, one entry per comma-separated field on every line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SelnoTix.Legacy;
using SelnoTix.Legacy.MapItems;

namespace PPSData
{
    public class clsEropsFile
    {
        public List<clsEropsData> Load(DirectoryInfo EROPSDir)
        {
            try
            {
                var EropsData = new List<clsEropsData>();
                var pathP = Path.Combine(EROPSDir.FullName, MFileLocationsManager.Instance().EROPSAltTxtFileName());
                // A missing file yields an empty list, not an error.
                if (!File.Exists(pathP))
                {
                    return EropsData;
                }

                string lineP;
                StringReader sr = new StringReader(File.ReadAllText(pathP));
                lineP = sr.ReadLine();
                while (lineP != null)
                {
                    // Fields are passed on untrimmed; an empty line still yields one entry built
                    // from an empty string.
                    string[] srx = lineP.Split(',');
                    foreach (string s in srx)
                    {
                        clsEropsData eropsDataP = new clsEropsData(s);
                        EropsData.Add(eropsDataP);
                    }

                    lineP = sr.ReadLine();
                }

                return EropsData;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with a fixed message and the original as inner
                // exception.
                throw new Exception("PPSData - clsEropsData", ex);
            }
        }
    }
}
