/*
 * Holds one flight's planning data: departure and destination airports, three airport lists
 * (alternate, EXOPS alternate, adequate), flight-level limits, FIRs, ATC values and scheduled
 * departure. An instance is built either from one flight-log row fetched by stored procedure or
 * from strings the caller passes. Either way, each airport list is parsed out of a string of
 * back-to-back four-character codes. Static helpers run stored procedures against two databases
 * for flight logs, TELREREX times and FPL messages. FPL message texts are cleaned of surplus line
 * breaks and joined into one string. The search-note properties build fixed wording stamped with
 * the current UTC time.
 */
using ceTe.DynamicPDF;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SELNOTIX
{
	namespace FlightPlanning
	{

        public class Flight
        {
            public Airport c_oDeptApt;

            public Airport c_oDestApt;

            /// <summary>
            /// The three lists are created here rather than in a constructor, so they are non-null
            /// even when the ID constructor finds no matching row. The GetAny* methods only append
            /// to them.
            /// </summary>
            public Airports c_oAlternateApts = new Airports();

            public Airports c_oEXOPSAltApts = new Airports();

            public Airports c_oAdequateApts = new Airports();

            private int c_iFlightIDInt;

            private string c_sFlightLogID;

            private string _sPPSName;

            private string _sSTD;

            private string c_sSTD;

            private string c_sMinFL;

            private string c_sMaxFL;

            private string c_sFIRs;

            private string c_sATCEET;

            private string c_sATCFL;

            private object c_boWXBriefing;

            private bool c_boFlightNOTAMsLoaded;

            private bool c_boHideFIRNOTAMs;

            private string c_sLogText;

            private StringBuilder c_sbNOTAMs = new StringBuilder();

            /// <summary>
            /// Each ICAO string is added in the same loop pass as its Airport, so this list runs in
            /// the same order as c_oAlternateApts. c_alsEXOPSAltAptICAOs does the same for
            /// c_oEXOPSAltApts.
            /// </summary>
            private ArrayList c_salAlternateAptICAOs = new ArrayList();

            private ArrayList c_alsEXOPSAltAptICAOs = new ArrayList();

            /// <summary>
            /// Loads the flight through GetAnyNumberOfFlightLogs, using the single ID as the whole
            /// ID list.
            /// </summary>
            public Flight(int iFlightIDInt, bool boHideFIRNOTAMs = false, bool boDontLoadRwyList_param = false, bool boDontLoadCountry_param = false)
            {
                DataTable dataTable = Flight.GetAnyNumberOfFlightLogs(Conversions.ToString(iFlightIDInt));
                // Fields are filled only when exactly one row comes back. With zero or several
                // rows, the airports and string fields stay null and the three airport lists stay
                // empty.
                if (dataTable.Rows.Count == 1)
                {
                    DataRow dataRow = dataTable.Rows[0];
                    this.c_oDeptApt = new Airport(Conversions.ToString(dataRow["DepApt"]), boDontLoadRwyList_param, boDontLoadCountry_param);
                    this.c_oDestApt = new Airport(Conversions.ToString(dataRow["DestApt"]), boDontLoadRwyList_param, boDontLoadCountry_param);
                    string sAlternateAptICAOs = Conversions.ToString(dataRow["CurAlternApt"]);
                    // The airport lists are always built with both flags false, whatever flags
                    // were passed to this constructor. Only the departure and destination airports
                    // receive those flags.
                    this.GetAnyAlternateApts(sAlternateAptICAOs, false, false);
                    string sEXOPSAltAptICAOs = Conversions.ToString(dataRow["EXOPSAltApts"]);
                    this.GetAnyEXOPSAltApts(sEXOPSAltAptICAOs, false, false);
                    string sAdequateAptICAOs = Conversions.ToString(dataRow["CurAdeqApt"]);
                    this.GetAnyAdequateApts(sAdequateAptICAOs, false, false);
                    this.c_sMinFL = Conversions.ToString(dataRow["MinFL"]);
                    this.c_sMaxFL = Conversions.ToString(dataRow["MaxFL"]);
                    this.c_sFIRs = Conversions.ToString(dataRow["CurFIR"]);
                    this.c_boHideFIRNOTAMs = boHideFIRNOTAMs;
                    this.c_sATCEET = Conversions.ToString(dataRow["ATCEET"]);
                    this.c_sATCFL = Conversions.ToString(dataRow["ATCFL"]);
                    this.c_sSTD = Conversions.ToString(dataRow["SchTimeDep"]);
                    this.c_sFlightLogID = Conversions.ToString(dataRow["FlightLogID"]);
                }
            }

            /// <summary>
            /// Builds a flight without a database read. The EXOPS and adequate lists default to the
            /// "####" sentinel, which leaves them empty. sAlternAptICAOs has no default, so callers
            /// pass either codes or "####". sFltName becomes FlightLogID.
            /// </summary>
            public Flight(string sPPSName, string sFltName, string sDepAPT, string sSTDasFlightLogsTblFmt, string sDestAPT, string sAlternAptICAOs, string sFIRICAOs, string sMinFL, string sMaxFL, bool boHideFIRNOTAMs = false, bool boDontLoadRwyList_param = false, bool boDontLoadCountry_param = false, string sEXOPSAltAptIACOs = "####", string sAdeqAptICAOs = "####")
            {
                this.c_oDeptApt = new Airport(sDepAPT, boDontLoadRwyList_param, boDontLoadCountry_param);
                this.c_oDestApt = new Airport(sDestAPT, boDontLoadRwyList_param, boDontLoadCountry_param);
                this.GetAnyAlternateApts(sAlternAptICAOs, false, false);
                this.GetAnyEXOPSAltApts(sEXOPSAltAptIACOs, false, false);
                this.GetAnyAdequateApts(sAdeqAptICAOs, false, false);
                this.c_sMinFL = sMinFL;
                this.c_sMaxFL = sMaxFL;
                this.c_sFIRs = sFIRICAOs;
                this.c_boHideFIRNOTAMs = boHideFIRNOTAMs;
                this.c_sSTD = sSTDasFlightLogsTblFmt;
                this.c_sFlightLogID = sFltName;
            }

            /// <summary>
            /// Runs the ID-list procedure and returns every row it yields. The table is empty
            /// rather than null when nothing matches.
            /// </summary>
            public static DataTable GetAnyNumberOfFlightLogs(string sFlightIDInts)
            {
                DataTable dataTable = new DataTable();
                string text = "as_WebCB_GetAnyNumberOfFlightLogsByIDList_InclATCEtc";
                // The connection and command are disposed by their using blocks, which also closes
                // the connection after Fill. Because the connection is opened before Fill, the
                // adapter leaves it open and the using block closes it.
                using (SqlConnection sqlConnection = new SqlConnection(SelnoTix.Legacy.DataBase.SqlConnStr(SelnoTix.Legacy.DataBases.PPS_ATR72_Dev)))
                {
                    using (SqlCommand sqlCommand = new SqlCommand())
                    {
                        sqlCommand.CommandText = text;
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        sqlCommand.Parameters.AddWithValue("@sIDInts", sFlightIDInts);
                        SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
                        sqlDataAdapter.SelectCommand = sqlCommand;
                        sqlConnection.Open();
                        sqlDataAdapter.Fill(dataTable);
                    }
                }
                return dataTable;
            }

            public static DataTable GetAnyNumberOfFlightLogs_LtdFieldsOnly(string sFlightIDInts, DataRow drSingleFlightLog = null)
            {
                DataTable dataTable = new DataTable();
                string text = "as_WebCB_GetAnyNumberOfFlightLogsByIDList2";
                using (SqlConnection sqlConnection = new SqlConnection(SelnoTix.Legacy.DataBase.SqlConnStr(SelnoTix.Legacy.DataBases.PPS_ATR72_Dev)))
                {
                    using (SqlCommand sqlCommand = new SqlCommand())
                    {
                        sqlCommand.CommandText = text;
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        sqlCommand.Parameters.AddWithValue("@sIDInts", sFlightIDInts);
                        using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter())
                        {
                            sqlDataAdapter.SelectCommand = sqlCommand;
                            sqlConnection.Open();
                            sqlDataAdapter.Fill(dataTable);
                        }
                    }
                }
                return dataTable;
            }

            /// <summary>
            /// Queries the TELREREX database for one flight, identified by PPS name, flight log ID
            /// and scheduled departure. It returns the rows unchanged.
            /// </summary>
            public static DataTable GetTelrerexTimesInfo_SingleFlightLog(string sPPSName, string sFlightName, string sSTD)
            {
                DataTable dataTable = new DataTable();
                string text = "AS_TELREREX_GetEOBTAndCTOTForFlightByFlightlogIdSchTimeDep";
                using (SqlConnection sqlConnection = new SqlConnection(SelnoTix.Legacy.DataBase.SqlConnStr(SelnoTix.Legacy.DataBases.TELREREX)))
                {
                    using (SqlCommand sqlCommand = new SqlCommand())
                    {
                        sqlCommand.CommandText = text;
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        sqlCommand.Parameters.AddWithValue("@PPSName", sPPSName);
                        sqlCommand.Parameters.AddWithValue("@FlightLogId", sFlightName);
                        sqlCommand.Parameters.AddWithValue("@SchTimeDep", sSTD);
                        using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter())
                        {
                            sqlDataAdapter.SelectCommand = sqlCommand;
                            sqlConnection.Open();
                            sqlDataAdapter.Fill(dataTable);
                        }
                    }
                }
                return dataTable;
            }

            /// <summary>
            /// Calls the same procedure as GetTelrerexTimesInfo_SingleFlightLog. It returns true as
            /// soon as one row can be read, without looking at any column value.
            /// </summary>
            public static bool ChkForTelrerexCTOT_SingleFlightLog(string sPPSName, string sFlightName, string sSTD)
            {
                bool result = false;
                string text = "AS_TELREREX_GetEOBTAndCTOTForFlightByFlightlogIdSchTimeDep";
                using (SqlConnection sqlConnection = new SqlConnection(SelnoTix.Legacy.DataBase.SqlConnStr(SelnoTix.Legacy.DataBases.TELREREX)))
                {
                    using (SqlCommand sqlCommand = new SqlCommand())
                    {
                        sqlCommand.CommandText = text;
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        sqlCommand.Parameters.AddWithValue("@PPSName", sPPSName);
                        sqlCommand.Parameters.AddWithValue("@FlightLogId", sFlightName);
                        sqlCommand.Parameters.AddWithValue("@SchTimeDep", sSTD);
                        sqlConnection.Open();
                        using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                        {
                            if (sqlDataReader.Read())
                            {
                                result = true;
                            }
                        }
                    }
                }
                return result;
            }

            /// <summary>
            /// Fetches the FPL messages for one flight, cleans each "text" value with
            /// RemoveAnyExtraLnBreaksEtc, and joins them with a blank line between messages. With
            /// no rows the result is "".
            /// </summary>
            public static string GetAnyTelrerexFplMsgs_SingleFlt(string sTelrerexFlightLogID, string sSTD, string sPPSName, string sDepICAO, string sDestICAO)
            {
                string text = "";
                DataTable dataTable = new DataTable();
                string procedureName = "AS_TELREREX_GetFPLMsgsForFlightByFlightlogIdSchTimeDep";
                using (SqlConnection sqlConnection = new SqlConnection(SelnoTix.Legacy.DataBase.SqlConnStr(SelnoTix.Legacy.DataBases.TELREREX)))
                {
                    using (SqlCommand sqlCommand = new SqlCommand())
                    {
                        sqlCommand.CommandText = procedureName;
                        sqlCommand.Connection = sqlConnection;
                        sqlCommand.CommandType = CommandType.StoredProcedure;
                        sqlCommand.Parameters.AddWithValue("@PPSName", sPPSName);
                        sqlCommand.Parameters.AddWithValue("@FlightLogId", sTelrerexFlightLogID);
                        sqlCommand.Parameters.AddWithValue("@ADEP", sDepICAO);
                        sqlCommand.Parameters.AddWithValue("@DEST", sDestICAO);
                        sqlCommand.Parameters.AddWithValue("@SchTimeDep", sSTD);
                        using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter())
                        {
                            sqlDataAdapter.SelectCommand = sqlCommand;
                            sqlConnection.Open();
                            sqlDataAdapter.Fill(dataTable);
                        }
                    }
                }
                // isFirst puts the "\r\n\r\n" separator only between messages. For example, rows
                // "A", null, "B" give "A", "", "B" and join to "A\r\n\r\n\r\n\r\nB", so an empty
                // message still adds its separators.
                bool isFirst = true;
                ArrayList arrayList = new ArrayList();
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    // A DBNull or empty "text" value is added as "" without cleaning, since
                    // RemoveAnyExtraLnBreaksEtc throws on empty text.
                    string sMsgText = dataRow.IsNull("text") ? "" : Conversions.ToString(dataRow["text"]);
                    arrayList.Add(Strings.Len(sMsgText) == 0 ? "" : RemoveAnyExtraLnBreaksEtc(sMsgText));
                }
                foreach (string msgText in arrayList)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                    else
                    {
                        text += "\r\n\r\n";
                    }
                    text += msgText;
                }
                return text;
            }

            /// <summary>
            /// Turns every CR, LF and CRLF into one marker, collapses runs of markers, and writes
            /// markers back as CRLF. It then drops U+0002 characters and trims a trailing line
            /// break. The input must be non-empty.
            /// </summary>
            public static string RemoveAnyExtraLnBreaksEtc(string sSourceText)
            {
                string text = "";
                // CRLF is replaced first so that the pair counts as one break. If lone CR and LF
                // were handled first, one CRLF would become two markers.
                sSourceText = sSourceText.Replace("\r\n", "{vbcrlf}");
                // Two bare LFs in a row become a single marker, while "\r\n\r\n" becomes two
                // markers. After the collapsing steps below, both end as one CRLF.
                sSourceText = sSourceText.Replace("\n" + "\n", "{vbcrlf}");
                sSourceText = sSourceText.Replace(Conversions.ToString('\n'), "{vbcrlf}");
                sSourceText = sSourceText.Replace(Conversions.ToString('\r'), "{vbcrlf}");
                // Replace works left to right without overlap, so runs of two to four markers end
                // as one break. For example, four markers become one marker plus two, then one.
                // Five markers end as two breaks.
                sSourceText = sSourceText.Replace("{vbcrlf}{vbcrlf}{vbcrlf}", "{vbcrlf}");
                sSourceText = sSourceText.Replace("{vbcrlf}{vbcrlf}", "{vbcrlf}");
                // From here on, every LF in the text belongs to a CRLF pair.
                sSourceText = sSourceText.Replace("{vbcrlf}", "\r\n");
                // U+0002 is removed only after the break handling, so it cannot split or join any
                // break pairs.
                sSourceText = sSourceText.Replace("\u0002", "");
                text = sSourceText;
                if (Strings.Asc(Strings.Left(text, 1)) == 10)
                {
                    text = text.Substring(1);
                }
                // A text ending in a line break ends with CRLF at this point, so two characters
                // are cut. For example, "ABC\n" becomes "ABC\r\n" and is returned as "ABC".
                if (Strings.Asc(Strings.Right(text, 1)) == 10)
                {
                    text = text.Substring(0, text.Length - 2);
                }
                text.Substring(0, 1);
                Strings.Right(text, 1);
                return text;
            }

            /// <summary>
            /// The setter is the only shown place that assigns c_iFlightIDInt.
            /// </summary>
            public int FlightIDInt
            {
                get
                {
                    return this.c_iFlightIDInt;
                }
                set
                {
                    this.c_iFlightIDInt = value;
                }
            }

            /// <summary>
            /// Both constructors set this: the ID constructor from the FlightLogID column, the
            /// other from sFltName.
            /// </summary>
            public string FlightLogID
            {
                get
                {
                    return this.c_sFlightLogID;
                }
                set
                {
                    this.c_sFlightLogID = value;
                }
            }

            public Airport DepartureAirport
            {
                get
                {
                    return this.c_oDeptApt;
                }
            }

            public Airport DestinationAirport
            {
                get
                {
                    return this.c_oDestApt;
                }
            }

            public Airports AlternateAirports
            {
                get
                {
                    return this.c_oAlternateApts;
                }
            }

            /// <summary>
            /// Returns the list object the class itself appends to, so changes made by a caller
            /// show up in this flight.
            /// </summary>
            public ArrayList AlternateAirportICAOs
            {
                get
                {
                    return this.c_salAlternateAptICAOs;
                }
            }

            public ArrayList EXOPSAltAptICAOs
            {
                get
                {
                    return this.c_alsEXOPSAltAptICAOs;
                }
            }

            /// <summary>
            /// Unlike the other two lists, adequate airports have no matching ICAO string list.
            /// </summary>
            public Airports AdequateAirports
            {
                get
                {
                    return this.c_oAdequateApts;
                }
            }

            /// <summary>
            /// Holds the SchTimeDep column or the constructor's STD string exactly as given; it is
            /// not parsed or checked.
            /// </summary>
            public string STD
            {
                get
                {
                    return this.c_sSTD;
                }
            }

            public string MinFL
            {
                get
                {
                    return this.c_sMinFL;
                }
            }

            public string MaxFL
            {
                get
                {
                    return this.c_sMaxFL;
                }
            }

            public string FIRs
            {
                get
                {
                    return this.c_sFIRs;
                }
            }

            /// <summary>
            /// Set only by the ID constructor, from the ATCEET column.
            /// </summary>
            public string ATCEET
            {
                get
                {
                    return this.c_sATCEET;
                }
            }

            public string ATCFL
            {
                get
                {
                    return this.c_sATCFL;
                }
            }

            public string WXSearchNote
            {
                get
                {
                    // The stamp is UTC, labelled "Z". It is taken each time the property is read,
                    // not when the search ran.
                    return "(WX search performed " + Strings.Format(DateTime.UtcNow, "yyyy-MM-dd HH:mm:ss") + " Z, for METAR, TAF, LONG TAF and SIGMET.)";
                }
            }

            /// <summary>
            /// Built fresh on each read, so the UTC stamp is the read time. The wording follows
            /// HideFIRNOTAMs as it stands at that moment.
            /// </summary>
            public string NOTAMSearchNote
            {
                get
                {
                    string text = "(NOTAM search performed " + Strings.Format(DateTime.UtcNow, "yyyy-MM-dd HH:mm:ss") + " Z.\r\nSearched for NOTAMs with validity within the time period STD + 12 hours.\r\n";
                    // The flight-level-range sentence appears only when FIR NOTAMs are not hidden.
                    if (!this.c_boHideFIRNOTAMs)
                    {
                        text += "Search for FIR NOTAMs additionally limited to relevant flight level range.\r\n";
                    }
                    text += "All NOTAMs with Q-codes QKKKK and QTTTT excluded.\r\nDetails on any NOTAMs which may have been excluded in accordance with\r\ncompany policy, and/or by user, listed at end of NOTAM search result.)";
                    return text;
                }
            }

            /// <summary>
            /// Changing this after construction changes NOTAMSearchNote text read afterwards.
            /// </summary>
            public bool HideFIRNOTAMs
            {
                get
                {
                    return this.c_boHideFIRNOTAMs;
                }
                set
                {
                    this.c_boHideFIRNOTAMs = value;
                }
            }

            public string NOTAMs
            {
                get
                {
                    return this.c_sbNOTAMs.ToString();
                }
            }

            public string LogText
            {
                get
                {
                    return this.c_sLogText;
                }
            }

            /// <summary>
            /// Splits the string into consecutive four-character codes and adds an Airport and an
            /// ICAO string for each. Calling it again appends, so codes repeated across or within
            /// calls are added again.
            /// </summary>
            public void GetAnyAlternateApts(string sAlternateAptICAOs, bool boDontLoadRwyList_param = false, bool boDontLoadCountry_param = false)
            {
                // A string starting with "####" adds nothing. An empty string also adds nothing,
                // because its length is 0 and the loop never runs.
                if (Strings.Left(sAlternateAptICAOs, 4) != "####")
                {
                    int length = Strings.Len(sAlternateAptICAOs);
                    int i = 1;
                    while (i <= length)
                    {
                        // Strings.Mid is 1-based, so i runs 1, 5, 9 and so on. For example,
                        // "EGLLEGKK" gives "EGLL" at i=1 and "EGKK" at i=5, and the loop stops at
                        // i=9 because 9 exceeds the length of 8.
                        string text = Strings.Mid(sAlternateAptICAOs, i, 4);
                        // A shorter leftover chunk ends the parse. For example, "EGLLEGK" adds
                        // only "EGLL" and drops "EGK".
                        if (Strings.Len(text) != 4)
                        {
                            break;
                        }
                        this.c_oAlternateApts.AddAirport(new Airport(text, boDontLoadRwyList_param, boDontLoadCountry_param));
                        this.c_salAlternateAptICAOs.Add(text);
                        i += 4;
                    }
                }
            }

            /// <summary>
            /// Same parsing as GetAnyAlternateApts, applied to the EXOPS alternate list and its
            /// parallel ICAO list.
            /// </summary>
            public void GetAnyEXOPSAltApts(string sEXOPSAltAptICAOs, bool boDontLoadRwyList_param = false, bool boDontLoadCountry_param = false)
            {
                if (Strings.Left(sEXOPSAltAptICAOs, 4) != "####")
                {
                    int length = Strings.Len(sEXOPSAltAptICAOs);
                    int i = 1;
                    while (i <= length)
                    {
                        string text = Strings.Mid(sEXOPSAltAptICAOs, i, 4);
                        if (Strings.Len(text) != 4)
                        {
                            break;
                        }
                        this.c_oEXOPSAltApts.AddAirport(new Airport(text, boDontLoadRwyList_param, boDontLoadCountry_param));
                        this.c_alsEXOPSAltAptICAOs.Add(text);
                        i += 4;
                    }
                }
            }

            /// <summary>
            /// Same parsing as GetAnyAlternateApts, but it fills only c_oAdequateApts and keeps no
            /// ICAO string list.
            /// </summary>
            public void GetAnyAdequateApts(string sAdequateAptICAOs, bool boDontLoadRwyList_param = false, bool boDontLoadCountry_param = false)
            {
                if (Strings.Left(sAdequateAptICAOs, 4) != "####")
                {
                    int length = Strings.Len(sAdequateAptICAOs);
                    int i = 1;
                    while (i <= length)
                    {
                        string text = Strings.Mid(sAdequateAptICAOs, i, 4);
                        if (Strings.Len(text) != 4)
                        {
                            break;
                        }
                        this.c_oAdequateApts.AddAirport(new Airport(text, boDontLoadRwyList_param, boDontLoadCountry_param));
                        i += 4;
                    }
                }
            }
        }
    }
}
