/*
 * Represents one stored route record and decodes it from a fixed-width text line in which each
 * field sits at a set character offset. The string constructor slices out airports, name, levels,
 * alternates, remarks, validity dates, distance and a failure flag, and takes the route text from
 * column 300 onward. Date columns that cannot be read fall back to DateTime.MinValue for start
 * dates and DateTime.MaxValue for end dates. UniqueRoute builds, on first read, a form of the
 * route used for comparison, with speed and level groups and DCT joins removed, and keeps it for
 * later reads.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PPSData
{
    /// <summary>
    /// Stored route object (PPS)
    /// </summary>
    public class clsStoredRoute
    {
        #region "Properties"
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Adep { get; set; }
        public string Dest { get; set; }
        /// <summary>
        /// These string properties start empty rather than null. Name, Adep, Dest and Source have
        /// no initializer.
        /// </summary>
        public string Alt1 { get; set; } = "";
        public string Alt1FL { get; set; } = "";
        public string Alt2 { get; set; } = "";
        public string Alt2FL { get; set; } = "";
        public string FL { get; set; } = "";
        /// <summary>
        /// Setting Route does not clear the cached UniqueRoute, so a value read earlier stays in
        /// place after the route text changes.
        /// </summary>
        public string Route
        {
            get
            {
                return pRoute;
            }

            set
            {
                pRoute = value;
            }
        }

        /// <summary>
        /// GetUniqueRoute always returns at least one character, so it runs at most once per
        /// instance and later reads return the stored text.
        /// </summary>
        public string UniqueRoute
        {
            get
            {
                if (string.IsNullOrEmpty(pUniqueRoute))
                    pUniqueRoute = GetUniqueRoute();
                return pUniqueRoute;
            }
        }
        public double Distance { get; set; }
        public bool CompanyRoute { get; set; }
        public string RouteType { get; set; } = "";
        /// <summary>
        /// The parameterless constructor keeps these 1900 and 2999 defaults. The parsing
        /// constructor replaces them with MinValue or MaxValue when a field is blank or cannot be
        /// read.
        /// </summary>
        public DateTime OprValidFrom { get; set; } = new DateTime(1900, 1, 1);
        public DateTime OprValidTo { get; set; } = new DateTime(2999, 12, 31);
        public DateTime DOLF { get; set; }
        public string DOW { get; set; } = "";
        public bool Failed { get; set; }
        public string MinFL { get; set; } = "";
        public string MaxFL { get; set; } = "";
        public string PPSName { get; set; } = "";
        public string Remarks { get; set; } = "";
        public string RouteVariant { get; set; } = "";
        public string ValidateError { get; set; } = "";
        public string ValidForNAVCycle { get; set; } = "";
        public DateTime ValidFrom { get; set; } = new DateTime(1900, 1, 1);
        public DateTime ValidTo { get; set; } = new DateTime(2999, 12, 31);
        public int Time { get; set; }
        /// <summary>
        /// Time is read as minutes and shown as a clock time. 95 gives "01:35", and 1500 minutes
        /// (25 hours) wraps to "01:00".
        /// </summary>
        public string TimeString
        {
            get
            {
                DateTime TmpTimeString = new DateTime(2000, 1, 1);
                TmpTimeString = TmpTimeString.AddMinutes(Convert.ToDouble(Time));
                string NewTimeString = TmpTimeString.ToString("HH:mm");
                return NewTimeString;
            }
        }
        public decimal OFC { get; set; }
        public int Fuel { get; set; }
        public decimal Cost { get; set; }
        public string Source { get; set; }
        private string pRoute = "";
        private string pUniqueRoute = "";
        public bool Selected { get; set; }
        #endregion

        /// <summary>
        /// Leaves every property at its initializer value.
        /// </summary>
        public clsStoredRoute()
        {
        }

        /// <summary>
        /// The input must be at least 300 characters long. Shorter text makes a Substring call
        /// throw, and Initialize rethrows that as a new exception carrying the original text.
        /// </summary>
        public clsStoredRoute(string PPSStoredRoute)
        {
            Initialize(PPSStoredRoute);
        }

        private void Initialize(string PPSStoredRoute)
        {
            try
            {
                // PPS 1.7.3
                // Decodes the data from PPS which fits the input format
                // "RWWWWW AAAAA            SSSSSSSSSSSSSSSSSSSSSS                              11771100   19980301   21000101"
                // Layout: RWWWWWAAAAABBBBBBBBBBSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSSCCCCCDDDDDDDDDDEEEEEEEEEEFFFFFFFFFFVVVVVVVVVVGGGGGHHHHHIIIIIJJJJJKKKKK
                // Meaning: R = Route Type [space] or C (Company), W = From [space], A = To [space], B = Route Name [space], S = Routetext, True to 26 Charcter Length,
                //          C = Flightlevel [space], D = Alternate 1 [space], E = Alternate 1 Flightlevel [space], F = Alternate 2 [space], G = Alternatae 2 Flightlevel [space],
                //          H = Remarks [space], I = Minimum Flightlevel, J = Maximum Flightlevel, V = Day of Week, G = Date of last flight (OLF) in format YYYYMMDD, H = Valid from in format YYYYMMDD,
                //          I = Valid to in format YYYYMMDD, J = Route Variant
                // example:
                // R          WSSSS     wsssss    nnnnnnnnnnssssssssssssssssssssssssssssssssssssssssssssssssssscccccddddddddddeeeeeeeeeeffffffffffvvvvvvvvvvgggggiiiiijjjjjkkkkkyyyyyyyyyyzzzzzzzzzzOOOOOPPPPPDDDDD
                // RCPH       EIDW      KSFO      156-BYTEN10+                          11771100          19980301  21000101

                Adep = PPSStoredRoute.Substring(0, 5).Trim();
                // Offsets are 0-based start and width: 0 to 4 departure, 5 to 9 destination, then
                // a 15-character name block from 10.
                Dest = PPSStoredRoute.Substring(5, 5).Trim();
                string TmpName = PPSStoredRoute.Substring(10, 15).Trim();
                if (TmpName is null)
                {
                    Name = "";
                }
                else if (TmpName.Length >= 10)
                {
                    // A trimmed block of 10 or more characters is split. The first 10 become Name,
                    // the 11th RouteType and the 12th RouteVariant, so "156-BYTEN1CA" gives
                    // "156-BYTEN1", "C" and "A". Because of the Trim, leading spaces shift these
                    // positions.
                    Name = TmpName.Substring(0, 10);
                    if (TmpName.Length >= 11)
                    {
                        RouteType = TmpName.Substring(10, 1);
                    }

                    if (TmpName.Length >= 12)
                    {
                        RouteVariant = TmpName.Substring(11, 1);
                    }
                }
                else
                {
                    // Shorter names are kept whole, and RouteType and RouteVariant keep their
                    // empty defaults.
                    Name = TmpName;
                }

                // Five-character fields follow, then 30 characters of remarks, 10 of days of week
                // and 10 for each date column.
                FL = PPSStoredRoute.Substring(25, 5).Trim();
                Alt1 = PPSStoredRoute.Substring(30, 5).Trim();
                Alt1FL = PPSStoredRoute.Substring(35, 5).Trim();
                Alt2 = PPSStoredRoute.Substring(40, 5).Trim();
                Alt2FL = PPSStoredRoute.Substring(45, 5).Trim();
                Remarks = PPSStoredRoute.Substring(50, 30).Trim();
                MinFL = PPSStoredRoute.Substring(80, 5).Trim();
                MaxFL = PPSStoredRoute.Substring(85, 5).Trim();
                DOW = PPSStoredRoute.Substring(90, 10).Trim();
                string tmpDOLF = PPSStoredRoute.Substring(100, 10).Trim();
                // Every date column is decoded the same way. Blank text, non-numeric text or a
                // length other than 8 or 6 gives the fallback, and an impossible month or day is
                // caught and gives it too.
                if (string.IsNullOrEmpty(tmpDOLF.Trim()) == true)
                {
                    DOLF = DateTime.MinValue;
                }
                else if (Information.IsNumeric(tmpDOLF) == true)
                {
                    if (tmpDOLF.Length == 8)
                    {
                        try
                        {
                            // Eight digits are read as YYYYMMDD.
                            DOLF = new DateTime(Conversions.ToInteger(tmpDOLF.Substring(0, 4)), Conversions.ToInteger(tmpDOLF.Substring(4, 2)), Conversions.ToInteger(tmpDOLF.Substring(6, 2)));
                        }
                        catch
                        {
                            DOLF = DateTime.MinValue;
                        }
                    }
                    else if (tmpDOLF.Length == 6)
                    {
                        try
                        {
                            // Six digits are read as YYMMDD with "20" put before the year, so the
                            // year always lands in the 2000s.
                            DOLF = new DateTime(Conversions.ToInteger("20" + tmpDOLF.Substring(0, 2)), Conversions.ToInteger(tmpDOLF.Substring(2, 2)), Conversions.ToInteger(tmpDOLF.Substring(4, 2)));
                        }
                        catch
                        {
                            DOLF = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        DOLF = DateTime.MinValue;
                    }
                }
                else
                {
                    DOLF = DateTime.MinValue;
                }

                string tmpValidFrom = PPSStoredRoute.Substring(110, 10).Trim();
                if (string.IsNullOrEmpty(tmpValidFrom.Trim()) == true)
                {
                    // Start dates fall back to DateTime.MinValue, not to the 1900 initializer, so
                    // a blank start means the earliest possible date.
                    ValidFrom = DateTime.MinValue;
                }
                else if (Information.IsNumeric(tmpValidFrom) == true)
                {
                    if (tmpValidFrom.Length == 8)
                    {
                        try
                        {
                            ValidFrom = new DateTime(Conversions.ToInteger(tmpValidFrom.Substring(0, 4)), Conversions.ToInteger(tmpValidFrom.Substring(4, 2)), Conversions.ToInteger(tmpValidFrom.Substring(6, 2)));
                        }
                        catch
                        {
                            ValidFrom = DateTime.MinValue;
                        }
                    }
                    else if (tmpValidFrom.Length == 6)
                    {
                        try
                        {
                            ValidFrom = new DateTime(Conversions.ToInteger("20" + tmpValidFrom.Substring(0, 2)), Conversions.ToInteger(tmpValidFrom.Substring(2, 2)), Conversions.ToInteger(tmpValidFrom.Substring(4, 2)));
                        }
                        catch
                        {
                            ValidFrom = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        ValidFrom = DateTime.MinValue;
                    }
                }
                else
                {
                    ValidFrom = DateTime.MinValue;
                }

                string tmpValidTo = PPSStoredRoute.Substring(120, 10).Trim();
                if (string.IsNullOrEmpty(tmpValidTo.Trim()) == true)
                {
                    // End dates fall back to DateTime.MaxValue, so a blank end is open-ended.
                    ValidTo = DateTime.MaxValue;
                }
                else if (Information.IsNumeric(tmpValidTo) == true)
                {
                    if (tmpValidTo.Length == 8)
                    {
                        try
                        {
                            ValidTo = new DateTime(Conversions.ToInteger(tmpValidTo.Substring(0, 4)), Conversions.ToInteger(tmpValidTo.Substring(4, 2)), Conversions.ToInteger(tmpValidTo.Substring(6, 2)));
                        }
                        catch
                        {
                            ValidTo = DateTime.MaxValue;
                        }
                    }
                    else if (tmpValidTo.Length == 6)
                    {
                        try
                        {
                            ValidTo = new DateTime(Conversions.ToInteger("20" + tmpValidTo.Substring(0, 2)), Conversions.ToInteger(tmpValidTo.Substring(2, 2)), Conversions.ToInteger(tmpValidTo.Substring(4, 2)));
                        }
                        catch
                        {
                            ValidTo = DateTime.MaxValue;
                        }
                    }
                    else
                    {
                        ValidTo = DateTime.MaxValue;
                    }
                }
                else
                {
                    ValidTo = DateTime.MaxValue;
                }

                // Kept as trimmed text, with no check on its form.
                ValidForNAVCycle = PPSStoredRoute.Substring(130, 10).Trim();
                // The operational dates follow the same rules and fallbacks as the validity dates
                // above.
                string tmpOprValidFrom = PPSStoredRoute.Substring(140, 10).Trim();
                if (string.IsNullOrEmpty(tmpOprValidFrom.Trim()) == true)
                {
                    OprValidFrom = DateTime.MinValue;
                }
                else if (Information.IsNumeric(tmpOprValidFrom) == true)
                {
                    if (tmpOprValidFrom.Length == 8)
                    {
                        try
                        {
                            OprValidFrom = new DateTime(Conversions.ToInteger(tmpOprValidFrom.Substring(0, 4)), Conversions.ToInteger(tmpOprValidFrom.Substring(4, 2)), Conversions.ToInteger(tmpOprValidFrom.Substring(6, 2)));
                        }
                        catch
                        {
                            OprValidFrom = DateTime.MinValue;
                        }
                    }
                    else if (tmpOprValidFrom.Length == 6)
                    {
                        try
                        {
                            OprValidFrom = new DateTime(Conversions.ToInteger("20" + tmpOprValidFrom.Substring(0, 2)), Conversions.ToInteger(tmpOprValidFrom.Substring(2, 2)), Conversions.ToInteger(tmpOprValidFrom.Substring(4, 2)));
                        }
                        catch
                        {
                            OprValidFrom = DateTime.MinValue;
                        }
                    }
                    else
                    {
                        OprValidFrom = DateTime.MinValue;
                    }
                }
                else
                {
                    OprValidFrom = DateTime.MinValue;
                }

                string tmpOprValidTo = PPSStoredRoute.Substring(150, 10).Trim();
                if (string.IsNullOrEmpty(tmpOprValidTo.Trim()) == true)
                {
                    OprValidTo = DateTime.MaxValue;
                }
                else if (Information.IsNumeric(tmpOprValidTo) == true)
                {
                    if (tmpOprValidTo.Length == 8)
                    {
                        try
                        {
                            OprValidTo = new DateTime(Conversions.ToInteger(tmpOprValidTo.Substring(0, 4)), Conversions.ToInteger(tmpOprValidTo.Substring(4, 2)), Conversions.ToInteger(tmpOprValidTo.Substring(6, 2)));
                        }
                        catch
                        {
                            OprValidTo = DateTime.MaxValue;
                        }
                    }
                    else if (tmpOprValidTo.Length == 6)
                    {
                        try
                        {
                            OprValidTo = new DateTime(Conversions.ToInteger("20" + tmpOprValidTo.Substring(0, 2)), Conversions.ToInteger(tmpOprValidTo.Substring(2, 2)), Conversions.ToInteger(tmpOprValidTo.Substring(4, 2)));
                        }
                        catch
                        {
                            OprValidTo = DateTime.MaxValue;
                        }
                    }
                    else
                    {
                        OprValidTo = DateTime.MaxValue;
                    }
                }
                else
                {
                    OprValidTo = DateTime.MaxValue;
                }

                string tmpDis = PPSStoredRoute.Substring(160, 5).Trim();
                if (string.IsNullOrEmpty(tmpDis.Trim()) == true)
                {
                    Distance = 0.0;
                }
                else if (Information.IsNumeric(tmpDis) == true)
                {
                    // Distance is a double but is filled with a whole number; a value with a
                    // fraction is rounded by ToInteger.
                    Distance = Conversions.ToInteger(tmpDis);
                }
                else
                {
                    Distance = 0.0;
                }

                // Column 165 is a one-character flag. Blank or "0" gives false and "1" gives true;
                // any other character leaves Failed unchanged, which for a new instance is false.
                if (string.IsNullOrEmpty(PPSStoredRoute.Substring(165, 1).Trim()) == true)
                {
                    Failed = false;
                }
                else if (PPSStoredRoute.Substring(165, 1).Trim() == "1")
                {
                    Failed = true;
                }
                else if (PPSStoredRoute.Substring(165, 1).Trim() == "0")
                {
                    Failed = false;
                }

                // Everything from column 300 to the end is route text, so its length is not fixed.
                // Columns 166 to 299 are not read.
                Route = PPSStoredRoute.Substring(300).Trim();
                ValidateError = "";
            }
            catch (Exception ex)
            {
                // The cause is flattened into the message text, and no InnerException is set.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// This returns a string containing the route without the "DCT" between any fixes and any speed/altitude group.
        /// It is to avoid duplicate storage of a route with the exact same fixes in the list.
        /// </summary>
        /// <returns>String contaign route</returns>
        /// <exception cref="Exception"></exception>
        private string GetUniqueRoute()
        {
            var routeUnique = new System.Text.StringBuilder();
            string strAfter = string.Empty;
            string strBefore = string.Empty;

            try
            {
                // route is typically written in all caps in database, even regex filters need to use uppercase letter pattern matching for N, F, etc.
                // Remove the altitude or speed groups from the string. mostly removed for MR routes used to test if filed route is represented in preferred route set
                string strRouteNoSpeedAlt = System.Text.RegularExpressions.Regex.Replace(pRoute, @"[N|M|K]\d{3,4}\s?(([F|S]\d{3,4})|(VFR))", "");  // there is no charactergroup holding 4 digits - TOWOW uses item 15's encoded in the remarks with 4 digit group identifiers
                // split the resulting route in general elements and iterate over them removing joining "DCT"s.
                foreach (string arrItem in strRouteNoSpeedAlt.Split())
                {
                    // Split() with no arguments splits on any whitespace, so runs of spaces and
                    // the gaps left by removed groups give empty items, which are skipped.
                    if (!string.IsNullOrEmpty(arrItem))
                    {
                        // strBefore holds the latest token and strAfter the one before it. A token
                        // is written only once it has moved two places back, and only if it is not
                        // DCT and differs from the incoming token.
                        if (!string.IsNullOrEmpty(strBefore) & !string.IsNullOrEmpty(strAfter))
                        {
                            if (strAfter != "DCT" & (arrItem ?? "") != (strAfter ?? ""))
                            {
                                routeUnique.AppendFormat("{0} ", strAfter);
                            }
                        }

                        // When the incoming token equals the one two places back, as in "B DCT B",
                        // the earlier copy is cleared so that only the later one is written. For
                        // DCT this shifts the tokens the same way as the normal case.
                        if ((arrItem ?? "") == (strAfter ?? ""))
                        {
                            if (arrItem == "DCT")
                            {
                                strAfter = strBefore;
                            }
                            else
                            {
                                // remove the joined same fix.
                                strAfter = "";
                            }
                        }
                        else
                        {
                            // Normal case: both held tokens move back one place.
                            strAfter = strBefore;
                        }

                        strBefore = arrItem;
                    }
                }

                // Flushes the two tokens still being held back, leaving out a joining "DCT".
                if (strAfter != "DCT")
                {
                    // For "A B DCT B C": A and B are held, the DCT causes A to be written, the
                    // second B clears the held B, and this flush writes B and then C, giving "A B
                    // C".
                    routeUnique.AppendFormat("{0} ", strAfter);
                }
                // A single-token route comes out with a leading space, so "X" gives " X", and an
                // empty route gives a single space.
                routeUnique.Append(strBefore);
                return routeUnique.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
    }
}
