/*
 * Holds one stored route record and converts it to and from a fixed-width text line. The string
 * constructor cuts a line into properties at fixed column offsets, and GetStoredRouteFileLine pads
 * the properties back into the same columns through MakeField. UpdateValidationValuesInSource
 * rewrites one line of the text file named by Source, using Id as its zero-based line index, while
 * DeleteFromDB and the private database update address a Routes row by Id through GetTELREREXConn.
 * SetValue and GetValue map StoredRouteImportFields names to properties without regard to case,
 * and Clone copies properties by reflection. DOLF and the from dates use DateTime.MinValue to mean
 * unset and the to dates use DateTime.MaxValue, and most methods rethrow failures as a plain
 * Exception whose message is the original's full text.
 */
using SelnoTix.Legacy;
using SelnoTix.Legacy.MapItems;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using Microsoft.VisualBasic;
using Conversions = Microsoft.VisualBasic.CompilerServices.Conversions;

namespace PPSData
{
    public class ClsRouteListItem
    {
        /// <summary>
        /// Backing field for ValidateError; it starts null, unlike the string properties, until a
        /// constructor or Initialize assigns it.
        /// </summary>
        private string pValidateError;
        /// <summary>
        /// Starts empty, so the first Route assignment on a new object records "" in OldRoute.
        /// </summary>
        private string pRoute = "";

        public String SIDIdent { get; set; } = "";
        public String STARIdent { get; set; } = "";

        [PPSData.Attributes.DoNotImport] public bool Selected { get; set; }

        /// <summary>
        /// -1 means no position or row yet. The same value serves as the zero-based line index in
        /// the Source file and as the ID of the Routes row.
        /// </summary>
        [PPSData.Attributes.DoNotImport] public int Id { get; set; } = -1;

        public string Route
        {
            get { return pRoute; }
            set
            {
                // Captures the value being replaced before overwriting, so after assigning "A" and
                // then "B", OldRoute holds "A".
                OldRoute = pRoute;
                pRoute = value;
            }
        }

        public string Adep { get; set; } = "";

        public string Dest { get; set; } = "";

        [PPSData.Attributes.DoNotImport] public string OldRoute { get; set; } = "";

        /// <summary>
        /// Three-state flag: null is written to the text line as a blank column, true as "1" and
        /// false as "0".
        /// </summary>
        [PPSData.Attributes.DoNotImport] public bool? Failed { get; set; }

        [PPSData.Attributes.DoNotImport] public bool? OldFailed { get; set; }

        [PPSData.Attributes.DoNotImport] public string PPSName { get; set; } = "";

        public string RouteName { get; set; } = "";

        /// <summary>
        /// Path of the text file that UpdateValidationValuesInFile reads and rewrites.
        /// </summary>
        [PPSData.Attributes.DoNotImport] public string Source { get; set; } = "";

        public string Flightlevel { get; set; }

        [PPSData.Attributes.DoNotImport] public string CruiseFlightlevel { get; set; }

        /// <summary>
        /// MinValue marks an open start; GetStoredRouteFileLine writes it as a blank field, and
        /// Initialize reads a blank back as MinValue.
        /// </summary>
        public DateTime ValidFrom { get; set; } = DateTime.MinValue;

        /// <summary>
        /// MaxValue marks an open end and round-trips through a blank field, in the same way as
        /// ValidFrom.
        /// </summary>
        public DateTime ValidTo { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// Initialize clears this to an empty string after parsing a stored line.
        /// </summary>
        [PPSData.Attributes.DoNotImport] public string ValidateError
        {
            get { return pValidateError; }
            set
            {
                OldValidateError = OldValidateError;
                pValidateError = value;
            }
        }

        [PPSData.Attributes.DoNotImport] public string OldValidateError { get; set; }

        [PPSData.Attributes.DoNotImport] public string ValidForNAVCycle { get; set; }

        [PPSData.Attributes.DoNotImport]
        public DateTime OprValidFrom { get; set; } = DateTime.MinValue;

        [PPSData.Attributes.DoNotImport]
        public DateTime OprValidTo { get; set; } = DateTime.MaxValue;

        public string Alt1 { get; set; } = "";

        public string Alt1FL { get; set; } = "";

        public string Alt2 { get; set; } = "";

        public string Alt2FL { get; set; } = "";

        public string Remarks { get; set; } = "";

        public string MinFL { get; set; } = "";

        public string MaxFL { get; set; } = "";

        public string DOW { get; set; } = "";

        public DateTime DOLF { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Formats unconditionally, so the MinValue sentinel still appears as an eight-digit string
        /// here, while GetStoredRouteFileLine writes blanks for it.
        /// </summary>
        [PPSData.Attributes.DoNotImport] public string DOLFString
        {
            get { return DOLF.ToString("yyyyMMdd"); }
        }

        public String RouteType { get; set; } = "";

        public String RouteVariant { get; set; } = "";

        public String RouteUniqueId { get; set; } = "";

        /// <summary>
        /// Parsed from the text line as a whole number; the database update stores a tenth of this
        /// value.
        /// </summary>
        public double Dist { get; set; }

        /// <summary>
        /// Like the other ...String properties, this is read-only, so Clone skips it.
        /// </summary>
        [PPSData.Attributes.DoNotImport] public string ValidFromString
        {
            get { return ValidFrom.ToString("yyyyMMdd"); }
        }

        [PPSData.Attributes.DoNotImport] public string ValidToString
        {
            get { return ValidTo.ToString("yyyyMMdd"); }
        }

        [PPSData.Attributes.DoNotImport] public string OprValidFromString
        {
            get { return OprValidFrom.ToString("yyyyMMdd"); }
        }

        [PPSData.Attributes.DoNotImport] public string OprValidToString
        {
            get { return OprValidTo.ToString("yyyyMMdd"); }
        }

        [PPSData.Attributes.DoNotImport] public clsMapItem DepPoint { get; set; }

        [PPSData.Attributes.DoNotImport] public bool SaveCopy { get; set; }

        /// <summary>
        /// Three-state flag stored in column 204 of the text line, with the same blank/"1"/"0"
        /// encoding as Failed.
        /// </summary>
        public bool? UseSpecifiedATCRoutingForFiling { get; set; }

        public ClsRouteListItem()
        {
        }

        /// <summary>
        /// Assigns through the property setters, so Route's setter runs and leaves OldRoute empty.
        /// Properties not passed keep their defaults, such as open validity dates and a blank
        /// unique id.
        /// </summary>
        public ClsRouteListItem(string Source, int Id, string Adep, string Dest, string Route, string PPSName,
            string Flightlevel, string ValidForNAVCycle, string ValidateError, string RouteName)
        {
            this.Source = Source;
            this.Id = Id;
            this.Adep = Adep;
            this.Dest = Dest;
            this.Route = Route;
            this.PPSName = PPSName;
            this.Flightlevel = Flightlevel;
            this.ValidForNAVCycle = ValidForNAVCycle;
            this.ValidateError = ValidateError;
            this.RouteName = RouteName;
        }

        /// <summary>
        /// Runs the ten-argument constructor first, then adds the departure point.
        /// </summary>
        public ClsRouteListItem(string Source, int Id, string Adep, string Dest, string Route, string PPSName,
            string Flightlevel, string ValidForNAVCycle, string ValidateError, string RouteName,
            clsMapItem DepPoint) : this(Source, Id, Adep, Dest, Route, PPSName, Flightlevel, ValidForNAVCycle,
            ValidateError, RouteName)
        {
            this.DepPoint = DepPoint;
        }


        /// <summary>
        /// Parses a fixed-width stored line. The line must be at least 300 characters long, or the
        /// Substring calls throw and the error surfaces as a wrapped Exception.
        /// </summary>
        public ClsRouteListItem(string PPSStoredRoute)
        {
            Initialize(PPSStoredRoute);
        }

        /// <summary>
        /// Reads every field from fixed columns and trims each one, so padding never reaches the
        /// properties.
        /// </summary>
        private void Initialize(string PPSStoredRoute)
        {
            try
            {
                // Columns 167–202 hold a 36-character unique id; a blank one is replaced with a
                // new GUID so each record ends up with an id.
                RouteUniqueId = PPSStoredRoute.Substring(167, 36).Trim();
                if (string.IsNullOrEmpty(RouteUniqueId)) RouteUniqueId = Guid.NewGuid().ToString();

                Adep = PPSStoredRoute.Substring(0, 5).Trim();
                Dest = PPSStoredRoute.Substring(5, 5).Trim();

                // Columns 10–24 form one block: ten characters of name, then one of type and one
                // of variant. Because the block is trimmed before it is split, type and variant
                // are picked up only when the trimmed text reaches 11 or 12 characters.
                var strRouteName = PPSStoredRoute.Substring(10, 15).Trim();
                if (strRouteName == null)
                {
                    RouteName = "";
                }
                else if (strRouteName.Length >= 10)
                {
                    RouteName = strRouteName.Substring(0, 10).Trim();
                    if (strRouteName.Length >= 11)
                        RouteType = strRouteName.Substring(10, 1).Trim();
                    if (strRouteName.Length >= 12)
                        RouteVariant = strRouteName.Substring(11, 1).Trim();
                }
                else
                {
                    RouteName = strRouteName;
                }

                // Columns 25–99 are consecutive fixed-width text fields, in the same order
                // GetStoredRouteFileLine writes them.
                Flightlevel = PPSStoredRoute.Substring(25, 5).Trim();
                Alt1 = PPSStoredRoute.Substring(30, 5).Trim();
                Alt1FL = PPSStoredRoute.Substring(35, 5).Trim();
                Alt2 = PPSStoredRoute.Substring(40, 5).Trim();
                Alt2FL = PPSStoredRoute.Substring(45, 5).Trim();
                Remarks = PPSStoredRoute.Substring(50, 30).Trim();
                MinFL = PPSStoredRoute.Substring(80, 5).Trim();
                MaxFL = PPSStoredRoute.Substring(85, 5).Trim();
                DOW = PPSStoredRoute.Substring(90, 10).Trim();

                // Columns 100–109. Blank, non-numeric, or any length other than 8 or 6 gives
                // MinValue. Eight digits are read as yyyyMMdd. Six digits are read as yyMMdd with
                // "20" prefixed to the year, so they always land in the 2000s. An impossible month
                // or day makes the DateTime constructor throw, which is caught and also gives
                // MinValue.
                var DolfString = PPSStoredRoute.Substring(100, 10).Trim();
                if (string.IsNullOrEmpty(DolfString))
                {
                    DOLF = DateTime.MinValue;
                }
                else if (Information.IsNumeric(DolfString))
                {
                    if (DolfString.Length == 8)
                    {
                        try
                        {
                            DOLF = new DateTime(Conversions.ToInteger(DolfString.Substring(0, 4)),
                                Conversions.ToInteger(DolfString.Substring(4, 2)),
                                Conversions.ToInteger(DolfString.Substring(6, 2)));
                        }
                        catch
                        {
                            DOLF = DateTime.MinValue;
                        }
                    }
                    else if (DolfString.Length == 6)
                    {
                        try
                        {
                            DOLF = new DateTime(Conversions.ToInteger("20" + DolfString.Substring(0, 2)),
                                Conversions.ToInteger(DolfString.Substring(2, 2)),
                                Conversions.ToInteger(DolfString.Substring(4, 2)));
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


                // Columns 110–119, parsed with the same rules as DOLF, and every failure falls
                // back to MinValue.
                var ValidFromString = PPSStoredRoute.Substring(110, 10).Trim();
                if (string.IsNullOrEmpty(ValidFromString))
                {
                    ValidFrom = DateTime.MinValue;
                }
                else if (Information.IsNumeric(ValidFromString))
                {
                    if (ValidFromString.Length == 8)
                    {
                        try
                        {
                            ValidFrom = new DateTime(Conversions.ToInteger(ValidFromString.Substring(0, 4)),
                                Conversions.ToInteger(ValidFromString.Substring(4, 2)),
                                Conversions.ToInteger(ValidFromString.Substring(6, 2)));
                        }
                        catch
                        {
                            ValidFrom = DateTime.MinValue;
                        }
                    }
                    else if (ValidFromString.Length == 6)
                    {
                        try
                        {
                            ValidFrom = new DateTime(Conversions.ToInteger("20" + ValidFromString.Substring(0, 2)),
                                Conversions.ToInteger(ValidFromString.Substring(2, 2)),
                                Conversions.ToInteger(ValidFromString.Substring(4, 2)));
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


                // Columns 120–129 use the same rules, but every failure falls back to MaxValue. An
                // unreadable end date therefore leaves the validity open rather than closed.
                var ValidToString = PPSStoredRoute.Substring(120, 10).Trim();
                if (string.IsNullOrEmpty(ValidToString))
                {
                    ValidTo = DateTime.MaxValue;
                }
                else if (Information.IsNumeric(ValidToString))
                {
                    if (ValidToString.Length == 8)
                    {
                        try
                        {
                            ValidTo = new DateTime(Conversions.ToInteger(ValidToString.Substring(0, 4)),
                                Conversions.ToInteger(ValidToString.Substring(4, 2)),
                                Conversions.ToInteger(ValidToString.Substring(6, 2)));
                        }
                        catch
                        {
                            ValidTo = DateTime.MaxValue;
                        }
                    }
                    else if (ValidToString.Length == 6)
                    {
                        try
                        {
                            ValidTo = new DateTime(Conversions.ToInteger("20" + ValidToString.Substring(0, 2)),
                                Conversions.ToInteger(ValidToString.Substring(2, 2)),
                                Conversions.ToInteger(ValidToString.Substring(4, 2)));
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

                // Columns 130–139 are kept as text without parsing.
                ValidForNAVCycle = PPSStoredRoute.Substring(130, 10).Trim();


                // Columns 140–149, parsed like ValidFrom with a MinValue fallback.
                var OprValidFromString = PPSStoredRoute.Substring(140, 10).Trim();
                if (string.IsNullOrEmpty(OprValidFromString))
                {
                    OprValidFrom = DateTime.MinValue;
                }
                else if (Information.IsNumeric(OprValidFromString))
                {
                    if (OprValidFromString.Length == 8)
                    {
                        try
                        {
                            OprValidFrom = new DateTime(Conversions.ToInteger(OprValidFromString.Substring(0, 4)),
                                Conversions.ToInteger(OprValidFromString.Substring(4, 2)),
                                Conversions.ToInteger(OprValidFromString.Substring(6, 2)));
                        }
                        catch
                        {
                            OprValidFrom = DateTime.MinValue;
                        }
                    }
                    else if (OprValidFromString.Length == 6)
                    {
                        try
                        {
                            OprValidFrom = new DateTime(
                                Conversions.ToInteger("20" + OprValidFromString.Substring(0, 2)),
                                Conversions.ToInteger(OprValidFromString.Substring(2, 2)),
                                Conversions.ToInteger(OprValidFromString.Substring(4, 2)));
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


                // Columns 150–159, parsed like ValidTo with a MaxValue fallback.
                var OprValidToString = PPSStoredRoute.Substring(150, 10).Trim();
                if (string.IsNullOrEmpty(OprValidToString))
                {
                    OprValidTo = DateTime.MaxValue;
                }
                else if (Information.IsNumeric(OprValidToString))
                {
                    if (OprValidToString.Length == 8)
                    {
                        try
                        {
                            OprValidTo = new DateTime(Conversions.ToInteger(OprValidToString.Substring(0, 4)),
                                Conversions.ToInteger(OprValidToString.Substring(4, 2)),
                                Conversions.ToInteger(OprValidToString.Substring(6, 2)));
                        }
                        catch
                        {
                            OprValidTo = DateTime.MaxValue;
                        }
                    }
                    else if (OprValidToString.Length == 6)
                    {
                        try
                        {
                            OprValidTo = new DateTime(
                                Conversions.ToInteger("20" + OprValidToString.Substring(0, 2)),
                                Conversions.ToInteger(OprValidToString.Substring(2, 2)),
                                Conversions.ToInteger(OprValidToString.Substring(4, 2)));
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

                // Columns 160–164. A numeric value is rounded to a whole number using Math.Round's
                // default midpoint-to-even rule, so "12.5" gives 12 and "13.5" gives 14. Blank or
                // non-numeric text gives 0.
                var strDistance = PPSStoredRoute.Substring(160, 5).Trim();
                if (string.IsNullOrEmpty(strDistance))
                    Dist = 0.0;
                else if (Information.IsNumeric(strDistance))
                    Dist = (int) Math.Round(Math.Round(Conversions.ToDouble(strDistance), 0));
                else
                    Dist = 0.0;


                // Column 165 holds one flag character. Any character other than blank, "1" or "0"
                // leaves Failed unchanged, which is null on a freshly constructed object.
                if (string.IsNullOrEmpty(PPSStoredRoute.Substring(165, 1).Trim()))
                    Failed = null;
                else if (PPSStoredRoute.Substring(165, 1).Trim() == "1")
                    Failed = true;
                else if (PPSStoredRoute.Substring(165, 1).Trim() == "0")
                    Failed = false;

                // Column 204 uses the same encoding, and unknown characters also leave the
                // property unchanged.
                if (string.IsNullOrEmpty(PPSStoredRoute.Substring(204, 1).Trim()))
                    UseSpecifiedATCRoutingForFiling = null;
                else if (PPSStoredRoute.Substring(204, 1).Trim() == "1")
                    UseSpecifiedATCRoutingForFiling = true;
                else if (PPSStoredRoute.Substring(204, 1).Trim() == "0")
                    UseSpecifiedATCRoutingForFiling = false;

                // Columns 206–213 and 215–222 hold eight-character identifiers; the single columns
                // before each one are separators.
                SIDIdent = PPSStoredRoute.Substring(206, 8).Trim();
                STARIdent = PPSStoredRoute.Substring(215, 8).Trim();

                // Everything from column 300 onward is route text. The writer places the route at
                // column 320, and Trim removes the blank columns in between. Assigning through the
                // setter moves the previous route into OldRoute.
                Route = PPSStoredRoute.Substring(300).Trim();
                ValidateError = "";
            }
            catch (Exception ex)
            {
                // Rethrows as a base Exception carrying the original's text, so callers can't
                // catch by the specific exception type.
                throw new Exception(ex.ToString());
            }
        }


        /// <summary>
        /// Writes the validation results to the Routes row whose ID equals Id. Dist is a double, so
        /// dividing by 10 keeps the fraction: a Dist of 1234 is stored as 123.4.
        /// </summary>
        private void UpdateValidationValuesInDB()
        {
            try
            {
                // The using block disposes the connection even when the command fails.
                using (var CN = GetTELREREXConn())
                {
                    CN.AddParameter(ParameterDirection.Input, "@Id", Id);
                    CN.AddParameter(ParameterDirection.Input, "@ValidForNAVCycle", ValidForNAVCycle);
                    CN.AddParameter(ParameterDirection.Input, "@ValidateError", ValidateError);
                    CN.AddParameter(ParameterDirection.Input, "@Dist", Dist / 10);
                    var SQLSTRING =
                        "UPDATE Routes SET ValidForNavCycle = @ValidForNAVCycle, ValidationError = @ValidateError, Dist = @Dist WHERE ID = @Id";
                    CN.ExecuteNonQuery(SQLSTRING);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Reads the whole Source file into memory, replaces only the line at index Id with the
        /// freshly formatted line, and writes every line back.
        /// </summary>
        private void UpdateValidationValuesInFile()
        {
            var lstRoutes = new List<String>();

            try
            {
                string Line;

                // The using block must close the reader before WriteAllText runs. The reader's
                // FileShare.Read denies other writers, so writing while it is still open would
                // fail.
                using (var SR = LoadStreamReader(Source))
                {
                    // A missing file ends the update silently, with nothing written and no error.
                    if (SR == null)
                        return;

                    Line = SR.ReadLine();
                    while (Line != null)
                    {
                        lstRoutes.Add(Line);
                        Line = SR.ReadLine();
                    }
                }

                Line = GetStoredRouteFileLine();
                // Id must be a valid zero-based line index. The default -1, or any index past the
                // last line, throws before anything is written, so the file stays as it was.
                lstRoutes[Id] = Line;

                // AppendLine adds Environment.NewLine after every line, including the last, so the
                // rewritten file always ends with a line break.
                var sb = new System.Text.StringBuilder();
                foreach (var r in lstRoutes)
                {
                    Line = r;
                    sb.AppendLine(Line);
                }

                System.IO.File.WriteAllText(Source, sb.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the file doesn't exist. Other open failures are
        /// wrapped with the original kept as the inner exception, unlike the other methods here.
        /// </summary>
        private System.IO.StreamReader LoadStreamReader(string fileName)
        {
            try
            {
                if (System.IO.File.Exists(fileName))
                    return new System.IO.StreamReader(new System.IO.FileStream(fileName, System.IO.FileMode.Open,
                        System.IO.FileAccess.Read, System.IO.FileShare.Read));
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsDatFile", ex);
            }
        }

        /// <summary>
        /// Defaults to left alignment with no text qualifier.
        /// </summary>
        public string MakeField(string Value, int Length)
        {
            try
            {
                return MakeField(Value, Length, false);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Defaults to no text qualifier.
        /// </summary>
        public string MakeField(string Value, int Length, bool RightAlign)
        {
            try
            {
                return MakeField(Value, Length, RightAlign, "");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Returns exactly Length characters before any qualifier is added, padding with spaces or
        /// cutting off whatever doesn't fit. This fixed width is what keeps the columns of
        /// GetStoredRouteFileLine aligned with the offsets in Initialize.
        /// </summary>
        public string MakeField(string Value, int Length, bool RightAlign, string TextQualifier)
        {
            var outString = "";
            try
            {
                if (RightAlign)
                {
                    // Pads on the left and keeps the last Length characters: "42" with length 5
                    // becomes "   42", and "1234567" becomes "34567".
                    outString = Strings.Space(Length) + Value;
                    outString = outString.Substring(outString.Length - Length);
                }
                else
                {
                    // Pads on the right and keeps the first Length characters: "ABC" with length 5
                    // becomes "ABC  ". A null Value joins as empty, so the result is all spaces.
                    outString = Value + Strings.Space(Length);
                    outString = outString.Substring(0, Length);
                }

                // The qualifier goes on both sides, so the result is Length plus twice the
                // qualifier's length.
                if (!string.IsNullOrEmpty(TextQualifier))
                    outString = TextQualifier + outString + TextQualifier;

                return outString;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Removes the Routes row whose ID equals Id; the text file is not touched.
        /// </summary>
        public void DeleteFromDB()
        {
            try
            {
                using (var CN = GetTELREREXConn())
                {
                    CN.AddParameter(ParameterDirection.Input, "@Id", Id);
                    var SQLSTRING = "DELETE FROM Routes ";
                    SQLSTRING += "WHERE ID = @Id";
                    CN.ExecuteNonQuery(SQLSTRING);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Opens a connection using the "CONNECT_TELREREX" setting name. Callers dispose it through
        /// using.
        /// </summary>
        public static clsSQLConnection GetTELREREXConn()
        {
            try
            {
                return new clsSQLConnection("CONNECT_TELREREX");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Writes the current values back to the Source text file only; no database call is made
        /// here.
        /// </summary>
        public void UpdateValidationValuesInSource()
        {
            try
            {
                UpdateValidationValuesInFile();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Builds the fixed-width line that Initialize parses. Every field passes through MakeField
        /// at a fixed width, so the column positions depend only on the widths listed here and
        /// never on the values.
        /// </summary>
        public string GetStoredRouteFileLine()
        {
            var sb = new System.Text.StringBuilder();
            try
            {
                // Name, type and variant take 12 characters, which are then padded to the
                // 15-column block at columns 10–24.
                var RouteNameAllFields = MakeField(RouteName, 10);
                RouteNameAllFields += MakeField(RouteType, 1);
                RouteNameAllFields += MakeField(RouteVariant, 1);
                // Columns 0–29: departure, destination, the name block and the flight level.
                sb.AppendFormat("{0}{1}{2}{3}", MakeField(Adep, 5), MakeField(Dest, 5), MakeField(RouteNameAllFields,
                    15), MakeField(Flightlevel, 5));
                // Columns 30–49: the two alternates, each followed by its flight level.
                sb.AppendFormat("{0}{1}{2}{3}", MakeField(Alt1, 5), MakeField(Alt1FL, 5), MakeField(Alt2, 5),
                    MakeField(Alt2FL, 5));

                // Columns 50–99: remarks, minimum and maximum flight level, and days of week.
                sb.AppendFormat("{0}{1}{2}{3}", MakeField(Remarks, 30), MakeField(MinFL, 5), MakeField(MaxFL, 5),
                    MakeField(DOW, 10));

                // These locals shadow the properties. A sentinel date is written as an empty field
                // so that Initialize reads it back as the same sentinel.
                var DOLF = "";
                if (this.DOLF != DateTime.MinValue) DOLF = this.DOLF.ToString("yyyyMMdd");

                var ValidFrom = "";
                if (this.ValidFrom != DateTime.MinValue) ValidFrom = this.ValidFrom.ToString("yyyyMMdd");

                var ValidTo = "";
                if (this.ValidTo != DateTime.MaxValue) ValidTo = this.ValidTo.ToString("yyyyMMdd");

                // Columns 100–139: the three dates and the navigation cycle text.
                sb.AppendFormat("{0}{1}{2}{3}", MakeField(DOLF, 10), MakeField(ValidFrom, 10), MakeField(ValidTo, 10),
                    MakeField(ValidForNAVCycle, 10));


                var OprValidFrom = "";
                if (this.OprValidFrom != DateTime.MinValue) OprValidFrom = this.OprValidFrom.ToString("yyyyMMdd");

                var OprValidTo = "";
                if (this.OprValidTo != DateTime.MaxValue) OprValidTo = this.OprValidTo.ToString("yyyyMMdd");

                // Columns 140–164. Distance is rounded to a whole number and right-aligned in five
                // columns, so it must fit in five digits.
                sb.AppendFormat("{0}{1}{2}", MakeField(OprValidFrom, 10), MakeField(OprValidTo, 10),
                    MakeField(((int) Math.Round(Math.Round(Dist, 0))).ToString(), 5, true));


                // This variable is reused for both three-state flags: null becomes a blank, true
                // "1" and false "0".
                string strFailed;
                if (Failed == null)
                    strFailed = " ";
                else if ((bool) Failed)
                    strFailed = "1";
                else
                    strFailed = "0";

                // The flag is padded to two columns, putting it at 165 with 166 blank, which
                // matches the single-character read in Initialize. The unique id fills columns
                // 167–202.
                sb.AppendFormat("{0}{1}", MakeField(strFailed, 2), MakeField(RouteUniqueId, 36));


                if (UseSpecifiedATCRoutingForFiling == null)
                    strFailed = " ";
                else if ((bool) UseSpecifiedATCRoutingForFiling)
                    strFailed = "1";
                else
                    strFailed = "0";

                // A blank at 203, then the flag at 204.
                sb.AppendFormat("{0}{1}", MakeField(" ", 1), MakeField(strFailed, 1));
                // Separator at 205, first identifier at 206–213, separator at 214, and second
                // identifier at 215–222, for 223 characters in all.
                sb.AppendFormat("{0}{1}", MakeField(" ", 1), MakeField(SIDIdent, 8));
                sb.AppendFormat("{0}{1}", MakeField(" ", 1), MakeField(STARIdent, 8));

                // Because every earlier field has a fixed width, the builder always holds 223
                // characters here. The padding adds 1000 − 680 − 223 = 97 blanks, so the route
                // starts at column 320.
                var offset = 680;
                sb.AppendFormat("{0}", MakeField(" ", 1000 - offset - sb.Length));

                // The route field is 678 characters wide; longer routes are cut off and the line
                // always ends at 998 characters.
                sb.AppendFormat("{0}", MakeField(Route, offset - 2));

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Splits Route into lines no longer than MaxLineLength. Where a chunk doesn't end in a
        /// space, it looks back up to 20 characters for one and breaks there. For example, with
        /// length 10 and "ABCD EFGHIJKLM", the first line is "ABCD" and the second is "EFGHIJKLM".
        /// MaxLineLength must be positive for the loop to advance.
        /// </summary>
        public string FormatPrintFriendlyRoute(int MaxLineLength)
        {
            int i;
            string TmpString;

            var sb = new System.Text.StringBuilder();
            try
            {
                // i counts the characters cut from the end of the previous chunk, which must start
                // the next line.
                i = 0;
                for (var Location = 0; Location <= Route.Length; Location += MaxLineLength)
                {
                    // Steps back over those characters so that no text is lost at the break.
                    Location -= i;
                    // The rest of the route fits on one line, so it is emitted whole.
                    if (Route.Length < Location + MaxLineLength)
                    {
                        sb.Append(Route.Substring(Location));
                        sb.AppendLine();
                    }
                    else
                    {
                        TmpString = Route.Substring(Location, MaxLineLength);
                        i = 0;
                        // Scans backward from the chunk's end. In the example, the space is found
                        // at j = 6, so i = 5 and the chunk is cut to its first 4 characters. The
                        // next line then starts at 10 − 5 = 5. If no space is found within 20
                        // characters, i stays 0 and the line breaks at exactly MaxLineLength.
                        if (!TmpString.EndsWith(" "))
                            for (var j = 1; j <= 20; j++)
                                if (TmpString.Substring(TmpString.Length - j, 1) == " ")
                                {
                                    i = j - 1;
                                    // Drops both the space and the partial word after it; that
                                    // word begins the next line.
                                    TmpString = TmpString.Substring(0, TmpString.Length - i - 1);
                                    break;
                                }

                        sb.Append(TmpString);
                        sb.AppendLine();
                    }
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Matches FieldName to a StoredRouteImportFields member name without regard to case, then
        /// converts Value using the Visual Basic conversion helpers. Unknown names are ignored. A
        /// conversion that fails, or a null FieldName, surfaces as a wrapped Exception.
        /// </summary>
        public void SetValue(string FieldName, object Value)
        {
            try
            {
                switch (FieldName.ToUpper() ?? "")
                {
                    case var @case when @case == (StoredRouteImportFields.RouteName.ToString().ToUpper() ?? ""):
                        RouteName = Conversions.ToString(Value);
                        break;
                    case var case1 when case1 == (StoredRouteImportFields.RouteType.ToString().ToUpper() ?? ""):
                        RouteType = Conversions.ToString(Value);
                        break;
                    case var case2 when case2 == (StoredRouteImportFields.RouteVariant.ToString().ToUpper() ?? ""):
                        RouteVariant = Conversions.ToString(Value);
                        break;
                    case var case3 when case3 == (StoredRouteImportFields.Adep.ToString().ToUpper() ?? ""):
                        Adep = Conversions.ToString(Value);
                        break;
                    case var case4 when case4 == (StoredRouteImportFields.Dest.ToString().ToUpper() ?? ""):
                        Dest = Conversions.ToString(Value);
                        break;
                    case var case5 when case5 == (StoredRouteImportFields.Route.ToString().ToUpper() ?? ""):
                        // Goes through the Route setter, so OldRoute takes the previous route.
                        Route = Conversions.ToString(Value);
                        break;
                    case var case6 when case6 == (StoredRouteImportFields.Remarks.ToString().ToUpper() ?? ""):
                        Remarks = Conversions.ToString(Value);
                        break;
                    case var case7 when case7 == (StoredRouteImportFields.Alt1.ToString().ToUpper() ?? ""):
                        Alt1 = Conversions.ToString(Value);
                        break;
                    case var case8 when case8 == (StoredRouteImportFields.Alt1FL.ToString().ToUpper() ?? ""):
                        Alt1FL = Conversions.ToString(Value);
                        break;
                    case var case9 when case9 == (StoredRouteImportFields.Alt2.ToString().ToUpper() ?? ""):
                        Alt2 = Conversions.ToString(Value);
                        break;
                    case var case10 when case10 == (StoredRouteImportFields.Alt2FL.ToString().ToUpper() ?? ""):
                        Alt2FL = Conversions.ToString(Value);
                        break;
                    case var case11 when case11 == (StoredRouteImportFields.DOW.ToString().ToUpper() ?? ""):
                        DOW = Conversions.ToString(Value);
                        break;
                    case var case12 when case12 == (StoredRouteImportFields.DOLF.ToString().ToUpper() ?? ""):
                        // The date and distance fields need Value to be convertible to a date or a
                        // number; other text throws during conversion.
                        DOLF = Conversions.ToDate(Value);
                        break;
                    case var case13 when case13 == (StoredRouteImportFields.Dist.ToString().ToUpper() ?? ""):
                        Dist = Conversions.ToDouble(Value);
                        break;
                    case var case14 when case14 ==
                                         (StoredRouteImportFields.Flightlevel.ToString().ToUpper() ?? ""):
                        Flightlevel = Conversions.ToString(Value);
                        break;
                    case var case15 when case15 == (StoredRouteImportFields.MinFL.ToString().ToUpper() ?? ""):
                        MinFL = Conversions.ToString(Value);
                        break;
                    case var case16 when case16 == (StoredRouteImportFields.MaxFL.ToString().ToUpper() ?? ""):
                        MaxFL = Conversions.ToString(Value);
                        break;
                    case var case17 when case17 ==
                                         (StoredRouteImportFields.ValidFrom.ToString().ToUpper() ?? ""):
                        ValidFrom = Conversions.ToDate(Value);
                        break;
                    case var case18 when case18 ==
                                         (StoredRouteImportFields.ValidTo.ToString().ToUpper() ?? ""):
                        ValidTo = Conversions.ToDate(Value);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Uses the same case-insensitive name matching as SetValue. Dates and distance are
        /// returned boxed as DateTime and double.
        /// </summary>
        public object GetValue(string FieldName)
        {
            try
            {
                switch (FieldName.ToUpper() ?? "")
                {
                    case var @case when @case == (StoredRouteImportFields.RouteName.ToString().ToUpper() ?? ""):
                        return RouteName;
                    case var case1 when case1 == (StoredRouteImportFields.RouteType.ToString().ToUpper() ?? ""):
                        return RouteType;
                    case var case2 when case2 == (StoredRouteImportFields.RouteVariant.ToString().ToUpper() ?? ""):
                        return RouteVariant;
                    case var case3 when case3 == (StoredRouteImportFields.Adep.ToString().ToUpper() ?? ""):
                        return Adep;
                    case var case4 when case4 == (StoredRouteImportFields.Dest.ToString().ToUpper() ?? ""):
                        return Dest;
                    case var case5 when case5 == (StoredRouteImportFields.Route.ToString().ToUpper() ?? ""):
                        return Route;
                    case var case6 when case6 == (StoredRouteImportFields.Remarks.ToString().ToUpper() ?? ""):
                        return Remarks;
                    case var case7 when case7 == (StoredRouteImportFields.Alt1.ToString().ToUpper() ?? ""):
                        return Alt1;
                    case var case8 when case8 == (StoredRouteImportFields.Alt1FL.ToString().ToUpper() ?? ""):
                        return Alt1FL;
                    case var case9 when case9 == (StoredRouteImportFields.Alt2.ToString().ToUpper() ?? ""):
                        return Alt2;
                    case var case10 when case10 == (StoredRouteImportFields.Alt2FL.ToString().ToUpper() ?? ""):
                        return Alt2FL;
                    case var case11 when case11 == (StoredRouteImportFields.DOW.ToString().ToUpper() ?? ""):
                        return DOW;
                    case var case12 when case12 == (StoredRouteImportFields.DOLF.ToString().ToUpper() ?? ""):
                        return DOLF;
                    case var case13 when case13 == (StoredRouteImportFields.Dist.ToString().ToUpper() ?? ""):
                        return Dist;
                    case var case14 when case14 ==
                                         (StoredRouteImportFields.Flightlevel.ToString().ToUpper() ?? ""):
                        return Flightlevel;
                    case var case15 when case15 == (StoredRouteImportFields.MinFL.ToString().ToUpper() ?? ""):
                        return MinFL;
                    case var case16 when case16 == (StoredRouteImportFields.MaxFL.ToString().ToUpper() ?? ""):
                        return MaxFL;
                    case var case17 when case17 ==
                                         (StoredRouteImportFields.ValidFrom.ToString().ToUpper() ?? ""):
                        return ValidFrom;
                    case var case18 when case18 ==
                                         (StoredRouteImportFields.ValidTo.ToString().ToUpper() ?? ""):
                        return ValidTo;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }

            // Reached only when FieldName matches none of the listed fields.
            return null;
        }

        /// <summary>
        /// Copies every public property that can be read and also written onto a new instance;
        /// computed read-only properties such as DOLFString are skipped. Because the Route setter
        /// also writes OldRoute, the clone's OldRoute depends on which of the two properties
        /// reflection copies last.
        /// </summary>
        public ClsRouteListItem Clone()
        {
            try
            {
                var rtn = new ClsRouteListItem();

                var Props = GetType().GetProperties();
                foreach (var p in Props)
                    if (p.CanRead && rtn.GetType().GetProperty(p.Name).CanWrite)
                        rtn.GetType().GetProperty(p.Name).SetValue(rtn, p.GetValue(this, null));

                return rtn;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }
    }
}
