/*
 * Shared helpers for the program: named values kept in the VB per-user settings store, SOAP
 * serialization of objects to files or a database table, key/value settings held in a SQL table
 * through ADO, conversion between DateTime and fixed-width timestamp strings, an airport record
 * loaded by code, chunked BLOB output, and mail and SMS sending. DataBase.SqlConnection and
 * DataBase.ADODBSqlConnection are the only places connections are built, from the SqlServer
 * setting plus a fixed database name. Both open the connection before returning it, so the other
 * classes run commands on it at once and must close it themselves.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Soap;
using System.Web;
using System.Web.Mail;

namespace CALVELIA.SELNOTIX
{
    /// <summary>
    /// Keeps named strings under the "AS"/"AppVars" section of the VB settings store, plus a
    /// comma-separated index of every name under the key "GetAppVars" so that all values can be
    /// listed.
    /// </summary>
    public class AsAppVars
    {
        public static System.Collections.Hashtable GetAppVars()
        {
            System.Collections.Hashtable retval = new System.Collections.Hashtable();

            // With no index yet, the empty table is returned at once, since splitting an empty
            // string would give one empty name.
            if (Interaction.GetSetting("AS", "AppVars", "GetAppVars", "") == "") return retval;

            // SetAppVar appends "," plus the name, so the index always starts with a comma: ",A,B"
            // splits into "", "A" and "B".
            string[] appvars = Interaction.GetSetting("AS", "AppVars", "GetAppVars", "").Split(',');

            // Starting at 1 skips that leading empty entry; for ",A,B" the loop reads indexes 1
            // and 2.
            for (short i = 1; i <= appvars.Length - 1; i++)
            {
                // Hashtable.Add throws on a duplicate key, so a name listed twice in the index
                // makes the whole call throw; SetAppVar's check keeps duplicates out.
                retval.Add(appvars[i], GetAppVar(appvars[i]));
            }

            return retval;
        }
        /// <summary>
        /// Returns DefaultResult when the name was never saved.
        /// </summary>
        public static string GetAppVar(string SettingName, string DefaultResult)
        {
            return Interaction.GetSetting("AS", "AppVars", SettingName, DefaultResult);
        }
        /// <summary>
        /// Returns an empty string when the name was never saved.
        /// </summary>
        public static string GetAppVar(string SettingName)
        {
            return Interaction.GetSetting("AS", "AppVars", SettingName, "");
        }
        /// <summary>
        /// The name is added to the index only if GetAppVars does not already hold it; the value
        /// itself is written under its own key either way, replacing any earlier value.
        /// </summary>
        public static void SetAppVar(string SettingName, string SettingString)
        {
            if (!GetAppVars().ContainsKey(SettingName))
                Interaction.SaveSetting("AS", "AppVars", "GetAppVars", Interaction.GetSetting("AS", "AppVars", "GetAppVars", "") + "," + SettingName);
            Interaction.SaveSetting("AS", "AppVars", SettingName, SettingString);
        }
    }

    /// <summary>
    /// Writes and reads object graphs in SOAP format, to a file or as a binary row in the SELNOTIX
    /// database; each Load method reads what its matching Save method wrote.
    /// </summary>
    public class Serialization
    {
        /// <summary>
        /// FileMode.Create replaces an existing file of the same name.
        /// </summary>
        public static void SaveObjectToFile(object ObjectToSave, string FileName)
        {
            SoapFormatter sf = new SoapFormatter();
            FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write);
            sf.Serialize(fs, ObjectToSave);
            fs.Close();
        }
        /// <summary>
        /// FileMode.Open throws when the file does not exist; the finally closes the stream whether
        /// deserialization succeeds or throws.
        /// </summary>
        public static object LoadObjectFromFile(string FileName)
        {
            SoapFormatter sf = new SoapFormatter();
            FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read);
            try
            {
                return sf.Deserialize(fs);
            }
            finally
            {
                fs.Close();
            }
        }
        /// <summary>
        /// Serializes into memory, then hands the bytes and both names to the stored procedure
        /// sp_UpdateObject on SELNOTIX; how an existing row for the same names is treated is up to
        /// that procedure.
        /// </summary>
        public static void SaveObjectToDatabase(object ObjectToSave, string APPNAME, string OBJECTNAME)
        {
            SoapFormatter serializedObject = new SoapFormatter();
            MemoryStream memStream = new MemoryStream();

            serializedObject.Serialize(memStream, ObjectToSave);
            memStream.Seek(0, SeekOrigin.Begin);

            SqlConnection cn = DataBase.SqlConnection(DataBases.selnotix);

            SqlCommand cmd = new SqlCommand("sp_UpdateObject", cn);
            cmd.CommandType = CommandType.StoredProcedure;

            // The parameter size is the exact serialized byte count, so the binary value is passed
            // whole.
            SqlParameter par = cmd.Parameters.Add("@OBJECT", SqlDbType.Binary, memStream.ToArray().Length);
            par.Value = memStream.ToArray();

            par = cmd.Parameters.Add("@APPNAME", SqlDbType.VarChar, 100);
            par.Value = APPNAME;

            par = cmd.Parameters.Add("@OBJECTNAME", SqlDbType.VarChar, 100);
            par.Value = OBJECTNAME;

            cmd.ExecuteNonQuery();
            cn.Close();
        }
        /// <summary>
        /// Reads the OBJECT column of the first OBJECTDB row matching both names; a null name is
        /// sent as an empty string.
        /// </summary>
        public static object LoadObjectFromDatabase(string AppName, string ObjectName)
        {
            SqlConnection cn = DataBase.SqlConnection(DataBases.selnotix);

            SqlCommand cmd = new SqlCommand("SELECT TOP 1 OBJECT FROM OBJECTDB WHERE APPNAME=@APPNAME AND OBJECTNAME=@OBJECTNAME", cn);
            cmd.Parameters.AddWithValue("@APPNAME", (object)AppName ?? "");
            cmd.Parameters.AddWithValue("@OBJECTNAME", (object)ObjectName ?? "");
            SqlDataReader rdr = null;
            byte[] inBytes;
            try
            {
                rdr = cmd.ExecuteReader();

                // The result of Read is not checked; when no row matches, reading OBJECT throws,
                // and the finally still closes the reader and the connection.
                rdr.Read();
                inBytes = (byte[])rdr["OBJECT"];
            }
            finally
            {
                if (rdr != null) rdr.Close();
                cn.Close();
            }
            // The bytes go into a fresh stream that is rewound to position 0, because Deserialize
            // reads from the current position.
            MemoryStream memStream = new MemoryStream();
            memStream.Write(inBytes, 0, inBytes.Length);
            memStream.Seek(0, SeekOrigin.Begin);

            SoapFormatter serializedObject = new SoapFormatter();
            return serializedObject.Deserialize(memStream);
        }
    }

    /// <summary>
    /// Registry-like settings stored in the SELNOTIXSetting table of SELNOTIX, one row per AppName,
    /// Section and Key, read and written through ADO recordsets.
    /// </summary>
    public class DBRegistry
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Hare
        /// becomes O''Hare; null becomes an empty string, so a null key matches rows whose key is
        /// empty.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Opens the row for the three keys, adds a new record when there is none, sets its Setting
        /// field and writes it back with Update.
        /// </summary>
        public static void DBSaveSetting(string AppName, string Section, string Key, string Setting)
        {
            ADODB.Connection cn = DataBase.ADODBSqlConnection(DataBases.selnotix);
            ADODB.Recordset rs = new ADODB.Recordset();

            try
            {
                rs.Open("SELECT * FROM SELNOTIXSetting " +
                 "WHERE AppName='" + SqlQuote(AppName) + "' AND Section='" + SqlQuote(Section) + "' AND Key='" + SqlQuote(Key) + "'",
                 cn, ADODB.CursorTypeEnum.adOpenUnspecified, ADODB.LockTypeEnum.adLockUnspecified, -1);
                // EOF straight after Open means no row matched the three keys.
                if (rs.EOF) rs.AddNew(Missing.Value, Missing.Value);

                rs.Fields["Setting"].Value = Setting;
                rs.Update(Missing.Value, Missing.Value);
            }
            catch (Exception ex)
            {
                // Any failure is passed on to the caller; the finally still closes the recordset
                // and the connection.
                throw ex;
            }
            finally
            {
                rs.Close();
                cn.Close();
            }
        }
        /// <summary>
        /// Returns DefaultSetting when no row matches; otherwise the stored Setting field,
        /// converted to a string by the VB Conversions helper.
        /// </summary>
        public static string DBGetSetting(string AppName, string Section, string Key, string DefaultSetting)
        {

            ADODB.Connection cn = DataBase.ADODBSqlConnection(DataBases.selnotix);
            ADODB.Recordset rs = new ADODB.Recordset();

            try
            {
                rs.Open("SELECT * FROM SELNOTIXSetting " +
                 "WHERE AppName='" + SqlQuote(AppName) + "' AND Section='" + SqlQuote(Section) + "' AND Key='" + SqlQuote(Key) + "'",
                 cn, ADODB.CursorTypeEnum.adOpenUnspecified, ADODB.LockTypeEnum.adLockUnspecified, -1);

                if (rs.EOF) return DefaultSetting;

                return Conversions.ToString(rs.Fields["Setting"].Value);
            }
            catch (Exception ex)
            {
                // Failures reach the caller; the recordset and connection are closed in the
                // finally before the exception leaves.
                throw ex;
            }
            finally
            {
                rs.Close();
                cn.Close();
            }
        }
    }

    /// <summary>
    /// Converts between DateTime and timestamp strings in two layouts: 14 digits "yyyyMMddHHmmss",
    /// or "yyyy-MM-dd HH:mm:ss".
    /// </summary>
    public class PPSDate
    {

        public enum DateFormat
        {
            NumbersOnly = 0,
            Formattet = 1
        }
        /// <summary>
        /// Formats the current local time.
        /// </summary>
        public static string PPSDateFromDate(DateFormat DFormat = DateFormat.NumbersOnly)
        {
            return PPSDateFromDate(DateAndTime.Now, DFormat);
        }
        public static string PPSDateFromDate(DateTime DDate, DateFormat DFormat = DateFormat.NumbersOnly)
        {
            string retVal = string.Empty;

            // An enum value other than the two cases leaves the result as an empty string.
            switch (DFormat)
            {
                case DateFormat.Formattet:
                    retVal = Strings.Format(DDate, "yyyy-MM-dd HH:mm:ss");
                    break;
                case DateFormat.NumbersOnly:
                    retVal = Strings.Format(DDate, "yyyyMMddHHmmss");
                    break;
            }

            return retVal;
        }
        /// <summary>
        /// Parses either layout by first stripping dashes, colons and spaces, so a formatted value
        /// and its digits-only form reduce to the same 14 digits.
        /// </summary>
        public static DateTime DateFromPPSDate(string PPSDate)
        {
            PPSDate = Strings.Replace(PPSDate, "-", "", 1, -1);
            PPSDate = Strings.Replace(PPSDate, ":", "", 1, -1);
            PPSDate = Strings.Replace(PPSDate, " ", "", 1, -1);

            short y = 0, m = 0, d = 0;
            short hh = 0, nn = 0, ss = 0, ms = 0;

            // Fields are read by fixed position: year 1–4, month 5–6, day 7–8, hour 9–10, minute
            // 11–12, second 13–14; Conversion.Val yields 0 for non-numeric text, and any field
            // whose conversion throws stays 0.
            try { y = checked((short)Math.Round(Conversion.Val(Strings.Mid(PPSDate, 1, 4)))); } catch (Exception) { }
            try { m = checked((short)Math.Round(Conversion.Val(Strings.Mid(PPSDate, 5, 2)))); } catch (Exception) { }
            try { d = checked((short)Math.Round(Conversion.Val(Strings.Mid(PPSDate, 7, 2)))); } catch (Exception) { }
            try { hh = checked((short)Math.Round(Conversion.Val(Strings.Mid(PPSDate, 9, 2)))); } catch (Exception) { }
            try { nn = checked((short)Math.Round(Conversion.Val(Strings.Mid(PPSDate, 11, 2)))); } catch (Exception) { }
            try { ss = checked((short)Math.Round(Conversion.Val(Strings.Mid(PPSDate, 13, 2)))); } catch (Exception) { }
            // Both layouts end after 14 digits, so this field is normally past the end, Mid
            // returns an empty string and the milliseconds stay 0.
            try { ms = checked((short)Math.Round(Conversion.Val(Strings.Mid(PPSDate, 15, 2)))); } catch (Exception) { }

            // The DateTime constructor throws ArgumentOutOfRangeException for out-of-range parts,
            // so an empty or too short string, which leaves month and day at 0, fails here.
            return new DateTime(y, m, d, hh, nn, ss, ms);
        }
    }


    /// <summary>
    /// One airport row from the APTUPD table in the wx database, loaded by ICAO code in the
    /// constructor and read-only afterwards.
    /// </summary>
    public class Airport
    {
        /// <summary>
        /// These fields keep their defaults (null strings, zeros, false) when no row matches the
        /// code.
        /// </summary>
        private bool ExtraTableRead;
        private string CIcao;
        private string CIata;
        private string CName;
        private int CVar;
        private int CElev;
        private int CRunw;
        private double CLat;
        private double CLon;

        public string Iata
        {
            get
            {
                return CIata;
            }
        }
        public string Name
        {
            get
            {
                return CName;
            }
        }
        public int Var
        {
            get
            {
                return CVar;
            }
        }
        public int Elev
        {
            get
            {
                return CElev;
            }
        }
        public double Lat
        {
            get
            {
                return CLat;
            }
        }
        public double Lon
        {
            get
            {
                return CLon;
            }
        }

        /// <summary>
        /// Runs a parameterized lookup by code on a connection that is already open; a null code is
        /// sent as an empty string.
        /// </summary>
        public Airport(string Icao)
        {
            ExtraTableRead = false;
            CIcao = Icao;

            SqlConnection cn = DataBase.SqlConnection(DataBases.wx);
            SqlCommand cmd = new SqlCommand();

            cmd.Connection = cn;
            cmd.CommandText = "SELECT IATA, NAME, VAR, ELEV, RUNW, LAT, LON FROM APTUPD WHERE ICAO=@ICAO";
            cmd.Parameters.AddWithValue("@ICAO", (object)Icao ?? "");

            SqlDataReader rdr = cmd.ExecuteReader();

            // Only the first matching row is read; GetString, GetInt32 and GetDouble throw if that
            // column holds NULL or a different SQL type.
            if (rdr.Read())
            {
                CIata = rdr.GetString(0);
                CName = rdr.GetString(1);
                CVar = rdr.GetInt32(2);
                CElev = rdr.GetInt32(3);
                CRunw = rdr.GetInt32(4);
                CLat = rdr.GetDouble(5);
                CLon = rdr.GetDouble(6);
            }

            rdr.Close();
            cn.Close();
        }

        public enum WXTypes
        {
            Metar = 0,
            Taf = 1,
            LongTaf = 2,
            Notam = 3
        }
    }


    /// <summary>
    /// Instance use keeps one open connection for running text queries until Close; the static
    /// methods hand out newly opened connections that callers close themselves.
    /// </summary>
    public class DataBase
    {
        /// <summary>
        /// Opened in the constructor and held open until Close is called.
        /// </summary>
        private System.Data.SqlClient.SqlConnection cn;

        public DataBase(DataBases DataBase)
        {
            cn = SqlConnection(DataBase);
        }

        /// <summary>
        /// Returns an open reader on the shared connection; it must be closed before the next
        /// query, since this connection string does not enable more than one active reader per
        /// connection.
        /// </summary>
        public SqlDataReader GetSqlReader(string CommandText)
        {
            SqlDataReader retval;

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;
            cmd.CommandText = CommandText;
            retval = cmd.ExecuteReader();

            return retval;
        }
        public void Close()
        {
            cn.Close();
        }

        /// <summary>
        /// Builds the connection string from the SqlServer setting plus a database name and login
        /// chosen by the enum value, then opens it; a value with no case leaves the string empty,
        /// and Open then throws.
        /// </summary>
        public static System.Data.SqlClient.SqlConnection SqlConnection(DataBases DataBase)
        {
            System.Data.SqlClient.SqlConnection retval = new System.Data.SqlClient.SqlConnection();

            switch (DataBase)
            {
                case DataBases.selnotix:
                    retval.ConnectionString = "server=" + My.MySettings.Default.SqlServer + ";database=SELNOTIX;uid=SQLUSER;pwd=YOUR_PASSWORD";
                    break;
                case DataBases.brarafen:
                    retval.ConnectionString = "server=" + My.MySettings.Default.SqlServer + ";database=BRARAFEN;uid=SQLUSER;pwd=YOUR_PASSWORD";
                    break;
                case DataBases.files:
                    retval.ConnectionString = "server=" + My.MySettings.Default.SqlServer + ";database=FILES;uid=SQLUSER;pwd=YOUR_PASSWORD";
                    break;
                case DataBases.hotline:
                    retval.ConnectionString = "server=" + My.MySettings.Default.SqlServer + ";database=HOTLINE;uid=SQLUSER;pwd=YOUR_PASSWORD";
                    break;
                case DataBases.sms:
                    retval.ConnectionString = "server=" + My.MySettings.Default.SqlServer + ";database=SMS;uid=SQLUSER;pwd=YOUR_PASSWORD";
                    break;
                case DataBases.wx:
                    retval.ConnectionString = "server=" + My.MySettings.Default.SqlServer + ";database=WX;uid=SQLUSER;pwd=YOUR_PASSWORD";
                    break;
                case DataBases.ftplog:
                    retval.ConnectionString = "server=" + My.MySettings.Default.SqlServer + ";database=FTPLOG;uid=SQLUSER;pwd=YOUR_PASSWORD";
                    break;
                // The fax database is the only one that uses its own login.
                case DataBases.fax:
                    retval.ConnectionString = "server=" + My.MySettings.Default.SqlServer + ";database=FAX;uid=FAXUSER;pwd=YOUR_FAX_PASSWORD";
                    break;

            }
            retval.Open();

            return retval;

        }
        /// <summary>
        /// ADO version over the sqloledb provider with the same server and database names; it has
        /// no fax case, so that value gets no Data Source or Initial Catalog.
        /// </summary>
        public static ADODB.Connection ADODBSqlConnection(DataBases DataBase)
        {
            ADODB.Connection retval = new ADODB.Connection();

            retval.Provider = "sqloledb";

            switch (DataBase)
            {
                case DataBases.selnotix:
                    retval.Properties["Data Source"].Value = My.MySettings.Default.SqlServer;
                    retval.Properties["Initial Catalog"].Value = "SELNOTIX";
                    break;

                case DataBases.brarafen:
                    retval.Properties["Data Source"].Value = My.MySettings.Default.SqlServer;
                    retval.Properties["Initial Catalog"].Value = "BRARAFEN";
                    break;

                case DataBases.files:
                    retval.Properties["Data Source"].Value = My.MySettings.Default.SqlServer;
                    retval.Properties["Initial Catalog"].Value = "FILES";
                    break;

                case DataBases.hotline:
                    retval.Properties["Data Source"].Value = My.MySettings.Default.SqlServer;
                    retval.Properties["Initial Catalog"].Value = "HOTLINE";
                    break;

                case DataBases.sms:
                    retval.Properties["Data Source"].Value = My.MySettings.Default.SqlServer;
                    retval.Properties["Initial Catalog"].Value = "SMS";
                    break;

                case DataBases.wx:
                    retval.Properties["Data Source"].Value = My.MySettings.Default.SqlServer;
                    retval.Properties["Initial Catalog"].Value = "WX";
                    break;

                case DataBases.ftplog:
                    retval.Properties["Data Source"].Value = My.MySettings.Default.SqlServer;
                    retval.Properties["Initial Catalog"].Value = "FTPLOG";
                    break;

            }

            // The login is set after the switch and is the same for every database here.
            retval.Properties["User ID"].Value = "SQLUSER";
            retval.Properties["Password"].Value = "YOUR_PASSWORD";

            retval.Open("", "", "", -1);

            return retval;
        }

        /// <summary>
        /// Chooses where OutputDbBLOB writes its bytes.
        /// </summary>
        public enum OutputType
        {
            Http = 0,
            File = 1
        }
        /// <summary>
        /// Streams one text or image column value in pieces: a first query stores the column's text
        /// pointer and byte length in output parameters, then READTEXT is run repeatedly for pieces
        /// of at most iBUFFER_LENGTH bytes. Table, field and where clause are placed into the SQL
        /// text as given, so sSQLWhereClause must bring its own WHERE keyword.
        /// </summary>
        public static void OutputDbBLOB(DataBases eASDatabase, string sSQLTableName, string sSQLBLOBFieldName, string sSQLWhereClause,
                                       OutputType eOutputTo = OutputType.Http, string sDestFilePath = "",
                                       string sContentType = "Pdf", int iBUFFER_LENGTH = 32768)
        {

            System.Data.SqlClient.SqlConnection oConn = SqlConnection(eASDatabase);
            SqlCommand oCommand = new SqlCommand();

            oCommand.Connection = oConn;
            string sSQL = "SELECT " +
                                 "@Pointer=TEXTPTR(" + sSQLBLOBFieldName +
                                 "), @Length=DataLength(" + sSQLBLOBFieldName +
                                 ") FROM " + sSQLTableName + " " +
                                 sSQLWhereClause;
            oCommand.CommandText = sSQL;

            SqlParameter oPointerParm = oCommand.Parameters.Add(
                   "@Pointer", SqlDbType.VarBinary, 100);
            oPointerParm.Direction = ParameterDirection.Output;

            SqlParameter oLengthParm = oCommand.Parameters.Add(
                   "@Length", SqlDbType.Int);
            oLengthParm.Direction = ParameterDirection.Output;

            oCommand.ExecuteNonQuery();

            // A null pointer, from no matching row or a NULL column, ends here with the connection
            // closed and nothing written.
            if (oPointerParm.Value == DBNull.Value)
            {
                oConn.Close();
            }
            else
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = oConn;
                string showBlobSql = "READTEXT " + sSQLTableName + "." +
                                          sSQLBLOBFieldName + " @Pointer @Offset @Size HOLDLOCK";
                cmd.CommandText = showBlobSql;

                // Sized to 16 bytes, the length of a TEXTPTR value.
                SqlParameter parmPointer = cmd.Parameters.Add(
                          "@Pointer", SqlDbType.Binary, 16);

                SqlParameter parmOffset = cmd.Parameters.Add(
                          "@Offset", SqlDbType.Int);

                SqlParameter parmSize = cmd.Parameters.Add(
                          "@Size", SqlDbType.Int);

                SqlDataReader rdr;
                FileStream fs = null;
                // The destination file is created, or the HTTP content type set, before any bytes
                // are read; the default type gives "application/Pdf".
                if (eOutputTo == OutputType.File) fs = new FileStream(sDestFilePath, FileMode.Create, FileAccess.Write);
                int startIndex = 0;
                parmOffset.Value = startIndex;
                byte[] buffer = new byte[iBUFFER_LENGTH];
                if (eOutputTo == OutputType.Http) HttpContext.Current.Response.ContentType = "application/" + sContentType;
                do
                {
                    parmPointer.Value = oPointerParm.Value;
                    // The last piece is cut to the bytes left: for a length of 70000 and a buffer
                    // of 32768, the sizes are 32768, 32768 and 4464 at offsets 0, 32768 and 65536.
                    if (startIndex + iBUFFER_LENGTH >= Conversions.ToInteger(oLengthParm.Value))
                    {
                        parmSize.Value = Conversions.ToInteger(oLengthParm.Value) - startIndex;
                    }
                    else
                    {
                        parmSize.Value = iBUFFER_LENGTH;
                    }

                    rdr = cmd.ExecuteReader(CommandBehavior.SingleResult);
                    rdr.Read();
                    // One buffer is reused for every piece; only its first parmSize bytes are
                    // filled, and only those are written below.
                    rdr.GetBytes(0, 0, buffer, 0, Conversions.ToInteger(parmSize.Value));
                    rdr.Close();

                    switch (eOutputTo)
                    {
                        case OutputType.Http:
                            HttpContext context = HttpContext.Current;
                            context.Response.OutputStream.Write(
                                     buffer, 0, Conversions.ToInteger(parmSize.Value));
                            // Flushing after each piece sends it to the client as soon as it is
                            // read instead of buffering the whole value.
                            context.Response.Flush();
                            break;

                        case OutputType.File:
                            fs.Write(buffer, 0, Conversions.ToInteger(parmSize.Value));
                            break;

                    }

                    // The offset moves by the bytes just written, and the loop stops once it
                    // reaches the stored length.
                    startIndex += Conversions.ToInteger(parmSize.Value);
                    parmOffset.Value = startIndex;
                } while (startIndex < Conversions.ToInteger(oLengthParm.Value));

                if (eOutputTo == OutputType.File) fs.Close();

                oConn.Close();
            }
        }
    }


    /// <summary>
    /// Sends email through System.Web.Mail and queues SMS messages as rows in the SMS database.
    /// </summary>
    public class Messanging
    {
        /// <summary>
        /// SmtpServer is static and is set from the settings on every call; with Safe set, any
        /// failure is swallowed, otherwise it reaches the caller.
        /// </summary>
        public static void SendMail(string EmailAddress, string ReturnAddress, string Subject, string Body, bool Safe = false)
        {
            try
            {
                MailMessage MyMail = new MailMessage();
                MyMail.From = ReturnAddress;
                MyMail.To = EmailAddress;
                MyMail.Subject = Subject;
                MyMail.Body = Body;

                SmtpMail.SmtpServer = My.MySettings.Default.SmtpServer;
                SmtpMail.Send(MyMail);
            }
            catch (Exception ex)
            {
                if (!Safe) throw ex;
            }
        }
        /// <summary>
        /// Inserts a row with a fixed user name and SENT set to 0; a null number or text is stored
        /// as an empty string.
        /// </summary>
        public static void SendSMS(string PhoneNumber, string Text, bool Safe = false)
        {

            try
            {
                SqlConnection cn = DataBase.SqlConnection(DataBases.sms);
                SqlCommand cmd = new SqlCommand("INSERT INTO SMS_MESSAGE ([USER],NUMBER,MESSAGE,SENT) VALUES ('AS-TECH-SUP',@NUMBER,@MESSAGE,0)", cn);
                cmd.Parameters.AddWithValue("@NUMBER", (object)PhoneNumber ?? "");
                cmd.Parameters.AddWithValue("@MESSAGE", (object)Text ?? "");
                // The inner finally closes the connection even when the insert fails; the outer
                // catch also covers failure to connect, and Safe decides whether either error is
                // rethrown.
                try
                {
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cn.Close();
                }

            }
            catch (Exception ex)
            {
                if (!Safe) throw ex;
            }

        }
    }

}
