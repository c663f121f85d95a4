/*
 * Reads a temporary price-calculation file into a list of trimmed lines, and separately splits
 * comma-separated route strings into lists. Load gets its reader from LoadStreamReader, which
 * opens the file for shared reading or returns null when the file is absent. Load then filters the
 * lines and drops the final kept one. clsViaNotVia does all its work in its four-argument
 * constructor, which passes each of the From, To, Via and NotVia strings through the same
 * splitting rule into its own list. The parameterless constructor leaves every list empty.
 */
using SelnoTix.Domain.Aircraft;
using SelnoTix.Legacy;
using SelnoTix.NavigationDatabase.Interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PPSClasses;

namespace PPSData
{
    /// <summary>
    /// Reads PPSPRPAX.pps from the PPSTemp folder under the home path.
    /// </summary>
    public class clsPriceCalcFile
    {

        /// <summary>
        /// Returns null when the file is missing. Lines starting with "0,0," after trimming are
        /// skipped, and the last kept line is dropped.
        /// </summary>
        public List<string> Load()
        {
            try
            {
                // The path is built by plain string concatenation, so whatever GetHomepath returns
                // is joined directly to the backslash-led relative part.
                string fileName = PPSFileSystem.GetHomepath() + @"\PPSTemp\PPSPRPAX.pps";
                var oreader = LoadStreamReader(fileName);
                // A null reader means the file was not found, and Load then returns null instead
                // of an empty list, so callers must check for null separately from checking for no
                // lines.
                if (oreader is null)
                    return null;
                var prefList = new List<string>();
                string line = oreader.ReadLine();
                while (line != null)
                {
                    // The prefix test runs on the trimmed line, so leading spaces do not hide it.
                    // For example, "  0,0,5" is skipped, while "0,0" (no third comma) and "0,1,5"
                    // are kept.
                    if (!line.Trim().StartsWith("0,0,"))
                    {
                        // Kept lines are stored trimmed, so whitespace at both ends is lost.
                        prefList.Add(line.Trim());
                    }

                    line = oreader.ReadLine();
                }

                // A file with no kept lines makes RemoveAt(-1) throw, which is rethrown wrapped.
                prefList.RemoveAt(prefList.Count - 1);
                // Closing the StreamReader also closes the FileStream it wraps, which releases the
                // read-share lock on the file.
                oreader.Close();
                oreader = null;
                return prefList;
            }
            catch (Exception e)
            {
                // Failures from LoadStreamReader arrive already wrapped, so after this second wrap
                // the original error can sit two InnerException levels deep.
                throw new Exception("PPSData - clsStartData", e);
            }
        }

        private StreamReader LoadStreamReader(string fileName)
        {
            try
            {
                // The FileStream uses FileShare.Read, so other readers may open the file while it
                // is held, but writers are refused until the reader is closed.
                if (File.Exists(fileName))
                {
                    return new StreamReader(
                        new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read));
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new Exception("PPSData - clsPriceCalcFile", e);
            }
        }

        /// <summary>
        /// Each coordinate is converted with "." replaced by the current culture's decimal
        /// separator. The results are discarded, so the only effect is an exception on a
        /// non-numeric value.
        /// </summary>
        private void SetADEPDESTALTStrings(string ADEPLat, string ADEPLon, string DESTLat, string DESTLon, string ALT1Lat,
            string ALT1Lon, string ALT2Lat, string ALT2Lon)
        {
            try
            {
                // Null or empty arguments are skipped, so only coordinates that are actually
                // supplied can raise an error.
                if (!string.IsNullOrEmpty(ADEPLat))
                {
                    // Strings.Replace with start 1, count -1 and a binary comparison replaces
                    // every "." from the first character onward. For example, under a culture
                    // whose separator is ",", "51.5" becomes "51,5" before conversion. Under a "."
                    // culture the string is unchanged.
                    Conversions.ToDouble(Strings.Replace(
                        ADEPLat,
                        ".",
                        NumberFormatInfo.CurrentInfo.NumberDecimalSeparator,
                        1, -1, CompareMethod.Binary)
                    );
                }

                if (!string.IsNullOrEmpty(ADEPLon))
                {
                    Conversions.ToDouble(Strings.Replace(
                        ADEPLon,
                        ".",
                        NumberFormatInfo.CurrentInfo.NumberDecimalSeparator,
                        1, -1, CompareMethod.Binary)
                    );
                }

                if (!string.IsNullOrEmpty(DESTLat))
                {
                    Conversions.ToDouble(Strings.Replace(
                        DESTLat,
                        ".",
                        NumberFormatInfo.CurrentInfo.NumberDecimalSeparator,
                        1, -1, CompareMethod.Binary)
                    );
                }

                if (!string.IsNullOrEmpty(DESTLon))
                {
                    Conversions.ToDouble(Strings.Replace(
                        DESTLon,
                        ".",
                        NumberFormatInfo.CurrentInfo.NumberDecimalSeparator,
                        1, -1, CompareMethod.Binary)
                    );
                }

                if (!string.IsNullOrEmpty(ALT1Lat))
                {
                    Conversions.ToDouble(
                        Strings.Replace(ALT1Lat, ".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, 1, -1, CompareMethod.Binary)
                    );
                }

                if (!string.IsNullOrEmpty(ALT1Lon))
                {
                    Conversions.ToDouble(
                        Strings.Replace(ALT1Lon, ".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, 1, -1, CompareMethod.Binary)
                    );
                }

                if (!string.IsNullOrEmpty(ALT2Lat))
                {
                    Conversions.ToDouble(
                        Strings.Replace(ALT2Lat, ".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, 1, -1, CompareMethod.Binary)
                    );
                }

                if (!string.IsNullOrEmpty(ALT2Lon))
                {
                    Conversions.ToDouble(
                        Strings.Replace(ALT2Lon, ".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, 1, -1, CompareMethod.Binary)
                    );
                }
            }
            catch (Exception e)
            {
                // The original conversion error is kept as the InnerException of the wrapper.
                throw new Exception("PPSData - clsStartData", e);
            }
        }
    }

    /// <summary>
    /// Splits comma-separated from, to, via and not-via strings into lists. The raw Via and NotVia
    /// strings are also kept.
    /// </summary>
    public class clsViaNotVia
    {
        /// <summary>
        /// All four lists start empty and are filled only through Initialize. Each holds untrimmed
        /// items in their input order.
        /// </summary>
        public List<string> ViaList { get; set; } = new List<string>();

        public List<string> NotViaList { get; set; } = new List<string>();

        public List<string> FromList { get; set; } = new List<string>();

        public List<string> ToList { get; set; } = new List<string>();

        /// <summary>
        /// The "" default holds only for the parameterless constructor. Initialize overwrites Via
        /// and NotVia with the raw arguments, which may be null.
        /// </summary>
        public string Via { get; set; } = "";

        public string NotVia { get; set; } = "";

        public clsViaNotVia()
        {
        }

        /// <summary>
        /// The call to this() runs the empty constructor first. The property initializers have
        /// already created the lists that Initialize appends to.
        /// </summary>
        public clsViaNotVia(string From, string To, string Via, string NotVia) : this()
        {
            Initialize(From, To, Via, NotVia);
        }

        private void Initialize(string From, string To, string Via, string NotVia)
        {
            try
            {
                if (string.IsNullOrEmpty(From))
                {
                }
                else
                {
                    // A comma at index 0 fails this test, so a string such as ",A" is added whole
                    // rather than split. Empty items from doubled or trailing commas are skipped;
                    // items are not trimmed.
                    if (From.IndexOf(",") > 0)
                    {
                        foreach (var item in From.Split(','))
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                FromList.Add(item);
                            }
                        }
                    }
                    else
                    {
                        FromList.Add(From);
                    }
                }

                // To follows the same rule as From: a null or empty string leaves the list empty.
                if (string.IsNullOrEmpty(To))
                {
                }
                else
                {
                    // For example, "A,,B," yields A and B, "A" yields A, and ",A" yields the
                    // single item ",A" because its only comma is at index 0.
                    if (To.IndexOf(",") > 0)
                    {
                        foreach (var item in To.Split(','))
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                ToList.Add(item);
                            }
                        }
                    }
                    else
                    {
                        ToList.Add(To);
                    }
                }

                // The raw strings are stored before splitting, so they keep any empty items,
                // leading commas and spacing that the lists drop or keep differently.
                this.Via = Via;
                this.NotVia = NotVia;
                if (string.IsNullOrEmpty(Via))
                {
                }
                else
                {
                    if (Via.IndexOf(",") > 0)
                    {
                        foreach (var item in Via.Split(','))
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                ViaList.Add(item);
                            }
                        }
                    }
                    else
                    {
                        ViaList.Add(Via);
                    }
                }

                if (string.IsNullOrEmpty(NotVia))
                {
                }
                else
                {
                    if (NotVia.IndexOf(",") > 0)
                    {
                        foreach (var item in NotVia.Split(','))
                        {
                            if (!string.IsNullOrEmpty(item))
                            {
                                NotViaList.Add(item);
                            }
                        }
                    }
                    else
                    {
                        NotViaList.Add(NotVia);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only ex.ToString() is carried forward as the message text, which includes the
                // original type and stack trace. The new exception has no InnerException and is
                // always of the base Exception type.
                throw new Exception(ex.ToString());
            }
        }
    }
}
