/*
 * Holds one stored route record and can fill itself from a fixed-width text line. The string
 * constructor hands the line to the private Initialize method, which cuts it at fixed character
 * offsets into airports, name, route type and variant, flight levels, alternates, remarks, dates,
 * distance, two tri-state flags, procedure identifiers and the route text. Dates are read as
 * eight-digit yyyymmdd or six-digit yymmdd, and any empty, non-numeric, odd-length or impossible
 * value falls back to DateTime.MinValue for DOLF and the two From dates, or DateTime.MaxValue for
 * the two To dates. The parameterless constructor skips parsing and leaves every property at its
 * declared default.
 */
using System;

namespace SelnoTix.StoredRoutesFoundation
{
    public class clsStoredRoute
    {
        /// <summary>
        /// Initialize never assigns Id, CompanyRoute, PPSName, Source, LastUsedDate or
        /// OptimizedRouteId, so a parsed route keeps their defaults until a caller sets them.
        /// </summary>
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Alt1 { get; set; } = "";
        public string Alt1FL { get; set; } = "";
        public string Alt2 { get; set; } = "";
        public string Alt2FL { get; set; } = "";
        public string Route { get; set; } = "";
        public string Adep { get; set; }
        public string Dest { get; set; }
        public string FL { get; set; } = "";
        /// <summary>
        /// Although typed double, the parser only ever stores a whole number here, taken from a
        /// five-character field.
        /// </summary>
        public double Distance { get; set; }
        public string RouteType { get; set; } = "";
        public bool CompanyRoute { get; set; }
        public string DOW { get; set; } = "";
        public string MinFL { get; set; } = "";
        public string MaxFL { get; set; } = "";
        /// <summary>
        /// The 1900-01-01 default holds only for objects built with the parameterless constructor;
        /// parsing replaces it with a read date or DateTime.MinValue.
        /// </summary>
        public DateTime OprValidFrom { get; set; } = new DateTime(1900, 1, 1);
        /// <summary>
        /// Likewise the 2999-12-31 default is replaced during parsing by a read date or
        /// DateTime.MaxValue, so the two construction paths give different open-ended bounds.
        /// </summary>
        public DateTime OprValidTo { get; set; } = new DateTime(2999, 12, 31);
        public string PPSName { get; set; } = "";
        public string Remarks { get; set; } = "";
        public DateTime DOLF { get; set; }
        public string RouteVariant { get; set; } = "";
        public string RouteUniqueId { get; set; } = "";
        /// <summary>
        /// Null means column 165 was blank; a character other than 0 or 1 matches no branch in
        /// Initialize and also leaves it null.
        /// </summary>
        public bool? Failed { get; set; }
        public string Source { get; set; }
        public string ValidateError { get; set; } = "";
        public string ValidForNAVCycle { get; set; } = "";
        public DateTime LastUsedDate { get; set; }
        public DateTime ValidFrom { get; set; } = new DateTime(1900, 1, 1);
        public DateTime ValidTo { get; set; } = new DateTime(2999, 12, 31);
        /// <summary>
        /// Tri-state in the same way as Failed, read from column 204.
        /// </summary>
        public bool? UseSpecifiedATCRoutingForFiling { get; set; }
        public string SIDIdent { get; set; }
        public string STARIdent { get; set; }
        public int OptimizedRouteId { get; set; }

        /// <summary>
        /// Leaves all properties at their initializer values so the object can be filled one
        /// property at a time.
        /// </summary>
        public clsStoredRoute()
        {
        }

        /// <summary>
        /// Needs a line of at least 300 characters, because the last read is Substring(300); a
        /// shorter line or a null argument throws inside the try and is rethrown below as a plain
        /// Exception.
        /// </summary>
        private void Initialize(string PPSStoredRoute)
        {
            string s_OprValidFrom;
            string s_OprValidTo;
            string s_ValidFrom;
            string s_ValidTo;
            string s_DOLF = "";

            try
            {
                //route_unique_id
                RouteUniqueId = PPSStoredRoute.Substring(167, 36).Trim();
                if (string.IsNullOrEmpty(RouteUniqueId))
                {
                    RouteUniqueId = Guid.NewGuid().ToString();
                }

                Adep = PPSStoredRoute.Substring(0, 5).Trim();
                Dest = PPSStoredRoute.Substring(5, 5).Trim();
                // The 15-character name field is trimmed first, then split: characters 0-9 become
                // Name, character 10 RouteType and character 11 RouteVariant. For example
                // "ABCDEFGHIJKL" gives Name "ABCDEFGHIJ", RouteType "K", RouteVariant "L".
                string name = PPSStoredRoute.Substring(10, 15).Trim();
                if (name == null)
                {
                    Name = "";
                }
                else if (name.Length >= 10)
                {
                    Name = name.Substring(0, 10).Trim();
                    if (name.Length >= 11)
                    {
                        RouteType = name.Substring(10, 1).Trim();
                    }
                    if (name.Length >= 12)
                    {
                        RouteVariant = name.Substring(11, 1).Trim();
                    }
                }
                else
                {
                    // A trimmed name shorter than 10 characters is kept whole, and RouteType and
                    // RouteVariant stay empty.
                    Name = name;
                }
                // Cruise level, two alternates and their levels take five characters each, from
                // column 25 through column 49.
                FL = PPSStoredRoute.Substring(25, 5).Trim();
                Alt1 = PPSStoredRoute.Substring(30, 5).Trim();
                Alt1FL = PPSStoredRoute.Substring(35, 5).Trim();
                Alt2 = PPSStoredRoute.Substring(40, 5).Trim();
                Alt2FL = PPSStoredRoute.Substring(45, 5).Trim();
                // Remarks take 30 characters, then min and max level five each and the
                // days-of-week field ten, ending at column 99.
                Remarks = PPSStoredRoute.Substring(50, 30).Trim();
                MinFL = PPSStoredRoute.Substring(80, 5).Trim();
                MaxFL = PPSStoredRoute.Substring(85, 5).Trim();
                DOW = PPSStoredRoute.Substring(90, 10).Trim();
                // DOLF is columns 100 to 109; the same decoding below is repeated for each of the
                // five date fields.
                s_DOLF = PPSStoredRoute.Substring(100, 10).Trim();
                if (string.IsNullOrEmpty(s_DOLF))
                {
                    DOLF = DateTime.MinValue;
                }
                else if (Microsoft.VisualBasic.Information.IsNumeric(s_DOLF))
                {
                    //yyyymmdd
                    if (s_DOLF.Length == 8)
                    {
                        try
                        {
                            DOLF = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_DOLF.Substring(0, 4)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_DOLF.Substring(4, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_DOLF.Substring(6, 2)));
                        }
                        catch
                        {
                            DOLF = DateTime.MinValue;
                        }
                    }
                    //yymmdd
                    else if (s_DOLF.Length == 6)
                    {
                        try
                        {
                            DOLF = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger("20" + s_DOLF.Substring(0, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_DOLF.Substring(2, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_DOLF.Substring(4, 2)));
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

                // ValidFrom is columns 110 to 119 and falls back to DateTime.MinValue, leaving the
                // start of validity unbounded.
                s_ValidFrom = PPSStoredRoute.Substring(110, 10).Trim();
                if (string.IsNullOrEmpty(s_ValidFrom))
                {
                    ValidFrom = DateTime.MinValue;
                }
                else if (Microsoft.VisualBasic.Information.IsNumeric(s_ValidFrom))
                {
                    // yyyymmdd
                    if (s_ValidFrom.Length == 8)
                    {
                        try
                        {
                            ValidFrom = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidFrom.Substring(0, 4)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidFrom.Substring(4, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidFrom.Substring(6, 2)));
                        }
                        catch
                        {
                            ValidFrom = DateTime.MinValue;
                        }
                    }
                    //yymmdd
                    else if (s_ValidFrom.Length == 6)
                    {
                        try
                        {
                            ValidFrom = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger("20" + s_ValidFrom.Substring(0, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidFrom.Substring(2, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidFrom.Substring(4, 2)));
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
                // ValidTo is columns 120 to 129; its fallback is DateTime.MaxValue, so a blank or
                // unreadable end date leaves validity open-ended instead of already expired.
                s_ValidTo = PPSStoredRoute.Substring(120, 10).Trim();
                if (string.IsNullOrEmpty(s_ValidTo))
                {
                    ValidTo = DateTime.MaxValue;
                }
                else if (Microsoft.VisualBasic.Information.IsNumeric(s_ValidTo))
                {
                    // yyyymmdd
                    if (s_ValidTo.Length == 8)
                    {
                        try
                        {
                            ValidTo = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidTo.Substring(0, 4)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidTo.Substring(4, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidTo.Substring(6, 2)));
                        }
                        catch
                        {
                            ValidTo = DateTime.MaxValue;
                        }
                    }
                    //yymmdd
                    else if (s_ValidTo.Length == 6)
                    {
                        try
                        {
                            ValidTo = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger("20" + s_ValidTo.Substring(0, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidTo.Substring(2, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_ValidTo.Substring(4, 2)));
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
                // Columns 130 to 139 are kept as trimmed text without any date parsing.
                ValidForNAVCycle = PPSStoredRoute.Substring(130, 10).Trim();
                // The operational From date is columns 140 to 149, decoded like ValidFrom with a
                // DateTime.MinValue fallback.
                s_OprValidFrom = PPSStoredRoute.Substring(140, 10).Trim();
                if (string.IsNullOrEmpty(s_OprValidFrom))
                {
                    OprValidFrom = DateTime.MinValue;
                }
                else if (Microsoft.VisualBasic.Information.IsNumeric(s_OprValidFrom))
                {
                    // yyyymmdd
                    if (s_OprValidFrom.Length == 8)
                    {
                        try
                        {
                            OprValidFrom = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidFrom.Substring(0, 4)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidFrom.Substring(4, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidFrom.Substring(6, 2)));
                        }
                        catch
                        {
                            OprValidFrom = DateTime.MinValue;
                        }
                    }
                    //yymmdd
                    else if (s_OprValidFrom.Length == 6)
                    {
                        try
                        {
                            OprValidFrom = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger("20" + s_OprValidFrom.Substring(0, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidFrom.Substring(2, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidFrom.Substring(4, 2)));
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
                // The operational To date is columns 150 to 159, decoded like ValidTo with a
                // DateTime.MaxValue fallback.
                s_OprValidTo = PPSStoredRoute.Substring(150, 10).Trim();
                if (string.IsNullOrEmpty(s_OprValidTo))
                {
                    OprValidTo = DateTime.MaxValue;
                }
                else if (Microsoft.VisualBasic.Information.IsNumeric(s_OprValidTo))
                {
                    // yyyymmdd
                    if (s_OprValidTo.Length == 8)
                    {
                        try
                        {
                            OprValidTo = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidTo.Substring(0, 4)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidTo.Substring(4, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidTo.Substring(6, 2)));
                        }
                        catch
                        {
                            OprValidTo = DateTime.MaxValue;
                        }
                    }
                    //yymmdd
                    else if (s_OprValidTo.Length == 6)
                    {
                        try
                        {
                            OprValidTo = new DateTime(
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger("20" + s_OprValidTo.Substring(0, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidTo.Substring(2, 2)),
                                Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_OprValidTo.Substring(4, 2)));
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
                // Distance is columns 160 to 164; blank or non-numeric text gives 0, otherwise the
                // text is converted to an integer before being stored in the double property.
                string s_distance = PPSStoredRoute.Substring(160, 5).Trim();
                if (string.IsNullOrEmpty(s_distance))
                {
                    Distance = 0;
                }
                else if (Microsoft.VisualBasic.Information.IsNumeric(s_distance))
                {
                    Distance = Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger(s_distance);
                }
                else
                {
                    Distance = 0;
                }
                // Column 165 is a one-character flag: "1" is true, "0" is false, blank is null.
                // Column 166 is not read.
                if (string.IsNullOrEmpty(PPSStoredRoute.Substring(165, 1).Trim()))
                {
                    Failed = null;
                }
                else if (PPSStoredRoute.Substring(165, 1).Trim() == "1")
                {
                    Failed = true;
                }
                else if (PPSStoredRoute.Substring(165, 1).Trim() == "0")
                {
                    Failed = false;
                }
                // Column 204, just after the unique id, is a second one-character flag with the
                // same "1", "0" and blank rules.
                if (string.IsNullOrEmpty(PPSStoredRoute.Substring(204, 1).Trim()))
                {
                    UseSpecifiedATCRoutingForFiling = null;
                }
                else if (PPSStoredRoute.Substring(204, 1).Trim() == "1")
                {
                    UseSpecifiedATCRoutingForFiling = true;
                }
                else if (PPSStoredRoute.Substring(204, 1).Trim() == "0")
                {
                    UseSpecifiedATCRoutingForFiling = false;
                }
                // The SID identifier is columns 206 to 213 and the STAR identifier columns 215 to
                // 222; columns 205 and 214 are skipped.
                SIDIdent = PPSStoredRoute.Substring(206, 8).Trim();
                STARIdent = PPSStoredRoute.Substring(215, 8).Trim();
                // Everything from column 300 to the end of the line is the route text; columns 223
                // to 299 are not read.
                Route = PPSStoredRoute.Substring(300).Trim();
                // Cleared on each successful parse so a route never starts with an error text.
                ValidateError = "";
            }
            catch (Exception ex)
            {
                // Any failure, such as a line that is too short, is rethrown as a plain Exception
                // whose message is the full text of the original, including its type and stack
                // trace; callers cannot catch the original exception type.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Parses the fixed-width line immediately, so construction fails with an exception if the
        /// line cannot be cut at the expected offsets.
        /// </summary>
        public clsStoredRoute(string PPSStoredRoute)
        {
            Initialize(PPSStoredRoute);
        }
    }
}
