/*
 * Loads one airport's reference data from the PilotsPortal database and serves it as read-only
 * properties. Airports is an ordered collection of Airport objects that foreach walks through
 * AirportEnumerator. The Airport constructor takes a three-letter code (turned into a four-letter
 * code first) or a four-letter code. It reads the airport row, then the runway list and country
 * unless the caller opts out. The weather texts are not read there: the first read of any weather
 * property triggers LoadWX, which fills all three reports at once. Each database step opens and
 * disposes its own connection.
 */
using System;
using System.Collections;
using SelnoTix.Legacy;
using Microsoft.VisualBasic;
using System.Data.SqlClient;

namespace SELNOTIX.FlightPlanning
{
    /// <summary>
    /// Keeps airports in the order they were added. Each enumerator it hands out indexes the same
    /// ArrayList instance, so an airport added during a foreach shows up in that loop.
    /// </summary>
    public class Airports : IEnumerable
    {
        public void AddAirport(Airport NewAirport)
        {
            aroAirports.Add(NewAirport);
        }

        public IEnumerator GetEnumerator()
        {
            return new AirportEnumerator(aroAirports);
        }

        ArrayList aroAirports = new ArrayList();

    }

    /// <summary>
    /// Starts one slot before the first item, so the first MoveNext lands on index 0. Reading
    /// Current before that call, or after MoveNext has returned false, indexes outside the list,
    /// and ArrayList throws ArgumentOutOfRangeException.
    /// </summary>
    public class AirportEnumerator : IEnumerator
    {

        public AirportEnumerator(ArrayList Airports)
        {
            m_airports = Airports;
        }

        public object Current
        {
            get { return m_airports[m_position]; }
        }

        public bool MoveNext()
        {
            // The index advances before the bounds check, so an empty list returns false on the
            // very first call.
            m_position += 1;
            if (m_position >= m_airports.Count)
            {
                return false;
            }
            return true;
        }

        public void Reset()
        {
            m_position = -1;
        }

        ArrayList m_airports;
        int m_position = -1;
    }

    /// <summary>
    /// The constructor fills the identity, position and elevation fields. The weather fields are
    /// filled on demand, and each is read from the database at most once per instance.
    /// </summary>
    public class Airport
    {
        string c_ICAO;
        string c_IATA;
        string c_Name;
        int c_Var;
        int c_Elev;
        int c_Runw;
        double c_Lat;
        double c_Lon;
        /// <summary>
        /// Shared gate between LoadWX and the weather getters. Once it is true, no getter queries
        /// the weather tables again.
        /// </summary>
        bool c_boWXLoaded = false;
        /// <summary>
        /// Set by LoadWX only when the METAR, TAF and LTA texts all came back null or empty.
        /// </summary>
        bool c_boNoWXReportsAvailable = false;
        bool c_boCountryLoaded = false;
        string c_SA;
        string c_FC;
        string c_FT;
        /// <summary>
        /// Keeps this placeholder until a LoadWX pass finishes with no "ERROR" text. That pass
        /// replaces it with local time in yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        string c_sWXLoadTime = "[WX not loaded]";
        /// <summary>
        /// Runway designators joined by two spaces, or a placeholder when the airport row is
        /// missing.
        /// </summary>
        string c_sRWYList;
        string c_Country;

        bool ExtraTableRead;



        #region Constructor

        /// <summary>
        /// Any input length other than 3 or 4 leaves ICAO null. The lookup then runs with an empty
        /// code and takes the not-found branch unless a row has an empty ICAO. The two flags only
        /// skip the extra queries; the airport row is always read.
        /// </summary>
        public Airport(string sICAOorIATA, bool boDontLoadRwyList_param = false, bool boDontLoadCountry_param = false)
        {
            int StrLen = Strings.Len(sICAOorIATA);
            // A three-letter code goes through IATA2ICAO first, which returns an empty string when
            // no mapping exists. Either way the stored code is upper-cased, so "eddf" is looked up
            // as "EDDF".
            switch (StrLen)
            {
                case 3:
                    // IATA code entered
                    c_ICAO = Strings.UCase(IATA2ICAO(sICAOorIATA));
                    break;
                case 4:
                    // ICAO Code Entered
                    c_ICAO = Strings.UCase(sICAOorIATA);
                    break;
            }

            using (var cnApt = new SqlConnection(DataBase.SqlConnStr(DataBases.PilotsPortal)))
            {
                using (var cmdApt = new SqlCommand())
                {
                    cmdApt.CommandText = "SELECT IATA, NAME, VAR, ELEV, RUNW, LAT, LON FROM APTUPD WITH (NOLOCK) WHERE ICAO=@ICAO";
                    // Null becomes an empty string here so the parameter always has a value.
                    cmdApt.Parameters.AddWithValue("@ICAO", ICAO ?? "");
                    cmdApt.Connection = cnApt;
                    cnApt.Open();

                    using (var rdrApt = cmdApt.ExecuteReader())
                    {

                        // Only the first matching row is used. An IATA column that is DBNull or
                        // empty is replaced with "[No IATA found]", and an empty name is replaced
                        // with "[No name found]".
                        if (rdrApt.Read())
                        {
                            // Assign the details
                            // ------------------

                            if ((rdrApt[0] != null & !(rdrApt[0] is DBNull)) && !(string.IsNullOrEmpty(rdrApt.GetString(0))) && rdrApt.GetString(0) != null)
                            {
                                c_IATA = rdrApt.GetString(0);
                            }
                            else
                            {
                                c_IATA = "[No IATA found]";
                            }
                            if ((rdrApt.GetString(1) != null) && !(string.IsNullOrEmpty(rdrApt.GetString(1))))
                            {
                                c_Name = rdrApt.GetString(1);
                            }
                            else
                            {
                                c_Name = "[No name found]";
                            }
                            // These typed getters need non-null int columns for VAR, ELEV and RUNW
                            // and float columns for LAT and LON. Other values throw
                            // InvalidCastException out of the constructor.
                            c_Var = rdrApt.GetInt32(2);
                            c_Elev = rdrApt.GetInt32(3);
                            c_Runw = rdrApt.GetInt32(4);
                            c_Lat = rdrApt.GetDouble(5);
                            c_Lon = rdrApt.GetDouble(6);
                        }
                        else
                        {
                            // With no airport row, the runway flag is forced on so LoadRWYList is
                            // skipped. Var, Elev, Lat and Lon then keep their default of 0.
                            c_IATA = "[No IATA found]";
                            c_Name = "[No name found]";
                            c_sRWYList = "[No RWY found]";
                            boDontLoadRwyList_param = true;
                        }

                        if (!boDontLoadRwyList_param)
                        {
                            // Runs inside the open airport connection's scope, but LoadRWYList
                            // opens a second connection of its own.
                            LoadRWYList();
                        }
                    }
                }
            }

            // Runs after the airport connection is disposed, and still runs when no airport row
            // was found.
            if (!boDontLoadCountry_param)
            {
                LoadCountry();
                c_boCountryLoaded = true;
            }

        }

        #endregion



        #region Properties

        public string ICAO
        {
            get { return c_ICAO; }
        }
        public string IATA
        {
            get { return c_IATA; }
        }
        public string Name
        {
            get { return c_Name; }
        }

        public int Var
        {
            get { return c_Var; }
        }
        public int Elev
        {
            get { return c_Elev; }
        }
        public double Lat
        {
            get { return c_Lat; }
        }
        public double Lon
        {
            get { return c_Lon; }
        }

        public string WXLoadTime
        {
            get { return c_sWXLoadTime; }
        }

        /// <summary>
        /// Reading the METAR text triggers LoadWX on first access, which also fills FC and FT.
        /// </summary>
        public string SA
        {
            get
            {
                if (c_boWXLoaded == false)
                {
                    LoadWX();
                }
                // The flag is set here even when LoadWX left it false after an "ERROR". So a
                // failed load is not retried and the property keeps returning "ERROR".
                c_boWXLoaded = true; ;
                return c_SA;
            }
        }

        public string SAasHtml
        {
            get
            {
                if (c_boWXLoaded == false)
                {
                    LoadWX();
                }
                c_boWXLoaded = true;
                // Double spaces become non-breaking pairs and line breaks become BR tags. For
                // example, "A  B\r\nC" becomes "A&nbsp;&nbsp;B<BR>C".
                return TextFxs.VbLnBreakToHtml(TextFxs.DblVbSpaceToHtml(c_SA));
            }
        }

        public string FC
        {
            get
            {
                if (c_boWXLoaded == false)
                {
                    LoadWX();
                }
                c_boWXLoaded = true; ;
                return c_FC;
            }
        }
        public string FCasHtml
        {
            get
            {
                if (c_boWXLoaded == false)
                {
                    LoadWX();
                }
                c_boWXLoaded = true;
                return TextFxs.VbLnBreakToHtml(TextFxs.DblVbSpaceToHtml(c_FC));
            }
        }

        public string FT
        {
            get
            {
                if (c_boWXLoaded == false)
                {
                    LoadWX();
                }
                c_boWXLoaded = true; ;
                return c_FT;
            }
        }

        public string FTasHtml
        {
            get
            {
                if (c_boWXLoaded == false)
                {
                    LoadWX();
                }
                c_boWXLoaded = true;
                return TextFxs.VbLnBreakToHtml(TextFxs.DblVbSpaceToHtml(c_FT));
            }
        }

        /// <summary>
        /// True only when all three reports were empty or missing. A report holding "ERROR" counts
        /// as present.
        /// </summary>
        public bool NoWXReportsAvailable
        {
            get
            {
                if (c_boWXLoaded == false)
                {
                    LoadWX();
                }
                c_boWXLoaded = true; ;

                return c_boNoWXReportsAvailable;
            }
        }

        public string Country
        {
            get { return c_Country; }
        }

        public string RWYList
        {
            get { return c_sRWYList; }
        }

        #endregion

        #region Database methods

        /// <summary>
        /// Reads METAR into c_SA, TAF into c_FC and LTA into c_FT, in that order, over one shared
        /// connection. Each query has its own try, so a failure marks only that report "ERROR". A
        /// missing row yields an empty string.
        /// </summary>
        private void LoadWX()
        {
            if (!c_boWXLoaded)
            {

                using (var cnWX = new SqlConnection(DataBase.SqlConnStr(DataBases.PilotsPortal)))
                {
                    //Get metar
                    try
                    {
                        using (var cmdMetar = new SqlCommand())
                        {
                            cmdMetar.Connection = cnWX;
                            cmdMetar.CommandText = "SELECT TEXT FROM METAR WITH (NOLOCK) WHERE ICAO=@ICAO";
                            cmdMetar.Parameters.AddWithValue("@ICAO", c_ICAO ?? "");
                            // The connection is opened only in this first block. If Open throws
                            // here, the TAF and LTA commands later run on a closed connection,
                            // fail, and all three reports become "ERROR".
                            cnWX.Open();

                            using (var rdrMetar = cmdMetar.ExecuteReader())
                            {
                                if (rdrMetar.Read())
                                {
                                    c_SA = rdrMetar.GetString(0);
                                }
                                else
                                {
                                    c_SA = "";
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        c_SA = "ERROR";
                    }

                    //Get TAF
                    try
                    {
                        using (var cmdTAF = new SqlCommand())
                        {
                            cmdTAF.Connection = cnWX;
                            cmdTAF.CommandText = "SELECT TEXT FROM TAF WITH (NOLOCK) WHERE ICAO=@ICAO";
                            cmdTAF.Parameters.AddWithValue("@ICAO", c_ICAO ?? "");

                            using (var rdrTAF = cmdTAF.ExecuteReader())
                            {

                                if (rdrTAF.Read())
                                {
                                    c_FC = rdrTAF.GetString(0);
                                }
                                else
                                {
                                    c_FC = "";
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        c_FC = "ERROR";
                    }

                    //Get LTA
                    try
                    {
                        using (var cmdLTA = new SqlCommand())
                        {
                            cmdLTA.Connection = cnWX;
                            cmdLTA.CommandText = "SELECT TEXT FROM LTA WITH (NOLOCK) WHERE ICAO=@ICAO";
                            cmdLTA.Parameters.AddWithValue("@ICAO", c_ICAO ?? "");

                            using (var rdrLTA = cmdLTA.ExecuteReader())
                            {

                                if (rdrLTA.Read())
                                {
                                    c_FT = rdrLTA.GetString(0);
                                }
                                else
                                {
                                    c_FT = "";
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        c_FT = "ERROR";
                    }

                    // The loaded flag and timestamp are set only when none of the three reads
                    // failed.
                    if (c_SA != "ERROR" & c_FC != "ERROR" & c_FT != "ERROR")
                    {
                        c_boWXLoaded = true;
                        c_sWXLoadTime = Strings.Format(DateTime.Now, "yyyy-MM-dd HH:mm:ss");
                    }
                    // Uses string.IsNullOrEmpty, so "ERROR" never counts as "no reports".
                    if (string.IsNullOrEmpty(c_SA) & string.IsNullOrEmpty(c_FC) & string.IsNullOrEmpty(c_FT))
                    {
                        c_boNoWXReportsAvailable = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first EXTRA row for the code. When no row exists, Country stays null, yet the
        /// flag is still set, so the query is not repeated.
        /// </summary>
        private void LoadCountry()
        {
            if (!c_boCountryLoaded)
            {

                using (var cnApt = new SqlConnection(DataBase.SqlConnStr(DataBases.PilotsPortal)))
                {
                    // Get Country
                    using (var cmdCountry = new SqlCommand())
                    {
                        cmdCountry.Connection = cnApt;
                        cmdCountry.CommandText = "SELECT COUNTRY FROM EXTRA WITH (NOLOCK) WHERE ICAO=@ICAO";
                        cmdCountry.Parameters.AddWithValue("@ICAO", c_ICAO ?? "");
                        cnApt.Open();

                        using (var rdrExtra = cmdCountry.ExecuteReader())
                        {
                            if (rdrExtra.Read())
                            {
                                c_Country = rdrExtra.GetString(0);
                            }
                        }
                    }
                }
                c_boCountryLoaded = true;
            }
        }


        /// <summary>
        /// Runs the as_GetAptRWYs stored procedure and appends each trimmed first-column value plus
        /// two spaces. For example, rows "09L/27R " and "18/36" give "09L/27R  18/36" after the
        /// final trim.
        /// </summary>
        private void LoadRWYList()
        {
            string sSPName = "as_GetAptRWYs";

            using (var cnApt = new SqlConnection(DataBase.SqlConnStr(DataBases.PilotsPortal)))
            {
                using (var cmdApt = new SqlCommand())
                {
                    cmdApt.CommandText = sSPName;
                    cmdApt.Connection = cnApt;
                    cmdApt.CommandType = System.Data.CommandType.StoredProcedure;
                    cmdApt.Parameters.AddWithValue("@ICAO", c_ICAO);

                    cnApt.Open();

                    using (var rdrApt = cmdApt.ExecuteReader())
                    {
                        while (rdrApt.Read())
                        {
                            c_sRWYList += Strings.Trim(rdrApt.GetString(0)) + "  ";
                        }
                        // RTrim drops only the two spaces left after the last runway.
                        c_sRWYList = Strings.RTrim(c_sRWYList);
                    }
                }
            }
        }

        /// <summary>
        /// Maps a three-letter code through the as_AptIATA2ICAO stored procedure. It returns the
        /// first column of the first row, or an empty string when there is no row. The caller
        /// upper-cases the result.
        /// </summary>
        public static string IATA2ICAO(string sIATA)
        {
            string sICAO = null;
            string sSPName = "as_AptIATA2ICAO";

            using (var cnApt = new SqlConnection(DataBase.SqlConnStr(DataBases.PilotsPortal)))
            {
                using (var cmdApt = new SqlCommand())
                {
                    cmdApt.CommandText = sSPName;
                    cmdApt.Connection = cnApt;
                    cmdApt.CommandType = System.Data.CommandType.StoredProcedure;
                    cmdApt.Parameters.AddWithValue("@IATA", sIATA);

                    cnApt.Open();

                    using (var rdrApt = cmdApt.ExecuteReader())
                    {
                        if (rdrApt.Read())
                        {
                            sICAO = rdrApt.GetString(0);
                        }
                        else
                        {
                            sICAO = "";
                        }
                    }
                }
            }
            return sICAO;
        }

        #endregion
    }
}
