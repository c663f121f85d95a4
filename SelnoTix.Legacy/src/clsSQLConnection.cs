/*
 * Wraps one SqlConnection and one shared SqlCommand for running SQL text or stored procedures. A
 * setting constructor either keeps its argument as the connection string or treats it as a setting
 * name that GetDBConnectInfo resolves, then GetConnection appends an application name and connect
 * timeout and opens the connection. Every Execute method and GetParameter use the same Cmd, so
 * parameters added with AddParameter stay on it across calls. Failures are rethrown wrapped in a
 * new Exception naming the step or method, while Close and Dispose swallow errors.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelnoTix.Legacy
{
    public class clsSQLConnection : IDisposable
    {

        #region  "Properties"
        private string _setting;
        public string Setting
        {
            get
            {
                return _setting;
            }

            set
            {
                _setting = value;
            }
        }

        /// <summary>
        /// Starts empty rather than null, because GetDBConnectInfo looks up Setting only when this
        /// is empty.
        /// </summary>
        private string _connectString = "";
        public string ConnectString
        {
            get
            {
                return _connectString;
            }

            set
            {
                _connectString = value;
            }
        }

        private System.Data.SqlClient.SqlConnection _SQLConn;
        public System.Data.SqlClient.SqlConnection SQLConn
        {
            get
            {
                return _SQLConn;
            }

            set
            {
                _SQLConn = value;
            }
        }

        /// <summary>
        /// This is Text by default. The setter also writes the value onto Cmd, and the Cmd setter
        /// copies it onto any command assigned later, so the two stay in step whichever is set
        /// first.
        /// </summary>
        private System.Data.CommandType _SQLCommandType = System.Data.CommandType.Text;
        public System.Data.CommandType SQLCommandType
        {
            get
            {
                return _SQLCommandType;
            }

            set
            {
                if (Cmd is null)
                {
                    Cmd = new System.Data.SqlClient.SqlCommand();
                }

                _SQLCommandType = value;
                Cmd.CommandType = _SQLCommandType;
            }
        }

        private System.Data.SqlClient.SqlCommand _Cmd;
        public System.Data.SqlClient.SqlCommand Cmd
        {
            get
            {
                return _Cmd;
            }

            // Assigning null throws here, because the command type is written through the new
            // value.
            set
            {
                _Cmd = value;
                _Cmd.CommandType = SQLCommandType;
            }
        }

        /// <summary>
        /// Creates Cmd on first use, so parameters can be added before any SQL is run.
        /// </summary>
        public System.Data.SqlClient.SqlParameterCollection Parameters
        {
            get
            {
                if (Cmd is null)
                {
                    Cmd = new System.Data.SqlClient.SqlCommand();
                }

                return Cmd.Parameters;
            }
        }

        private string _SQLCommandText;
        public string SQLCommandText
        {
            get
            {
                return _SQLCommandText;
            }

            set
            {
                _SQLCommandText = value;
            }
        }
        #endregion

        /// <summary>
        /// This is used only for the Connect Timeout added to the connection string; zero or less
        /// selects DefaultTimeOut.
        /// </summary>
        protected int _timeOut;
        /// <summary>
        /// The value of 120 seconds is both the fallback connect timeout and the CommandTimeout set
        /// by every Execute method, whatever _timeOut holds.
        /// </summary>
        private int DefaultTimeOut = 120;

        /// <summary>
        /// Sets nothing up: SQLConn stays null and nothing is opened, so SQLConn must be assigned
        /// before any Execute method reads its ConnectionString.
        /// </summary>
        public clsSQLConnection() : base()
        {
        }

        public clsSQLConnection(string strSetting) : this()
        {
            InitConnection(strSetting, 0);
        }

        public clsSQLConnection(string strSetting, int TimeOut) : this()
        {
            InitConnection(strSetting, TimeOut);
        }

        /// <summary>
        /// The keyword checks ignore case because the setting is lowercased. For example, "Data
        /// Source=.;Initial Catalog=Routes" becomes ConnectString, while "RoutesDb" matches no pair
        /// and is kept as Setting. A null strSetting throws from ToLower before any wrapping.
        /// </summary>
        private void InitConnection(string strSetting, int TimeOut)
        {
            _timeOut = TimeOut;
            if (strSetting.ToLower().IndexOf("server=") >= 0 & strSetting.ToLower().IndexOf("database=") >= 0)
            {
                ConnectString = strSetting;
            }
            else if (strSetting.ToLower().IndexOf("data source=") >= 0 & strSetting.ToLower().IndexOf("initial catalog=") >= 0)
            {
                ConnectString = strSetting;
            }
            else if (strSetting.ToLower().IndexOf("data source=") >= 0 & strSetting.ToLower().IndexOf("attachdbfilename=") >= 0)
            {
                ConnectString = strSetting;
            }
            else if (strSetting.ToLower().IndexOf("server=") >= 0 & strSetting.ToLower().IndexOf("attachdbfilename=") >= 0)
            {
                ConnectString = strSetting;
            }
            else
            {
                Setting = strSetting;
            }
            // The connection is opened during construction, so a bad setting or an unreachable
            // server makes the constructor throw.
            GetConnection();
        }

        /// <summary>
        /// Replaces SQLConn with a new object on every call. strStep records the last step started,
        /// so the wrapped exception says where it failed. An exception from GetDBConnectInfo is
        /// wrapped a second time here.
        /// </summary>
        protected void GetConnection()
        {
            string strStep = string.Empty;
            try
            {
                strStep = "Creating the Connection object";
                SQLConn = new System.Data.SqlClient.SqlConnection();

                strStep = "Getting the connection string";
                GetDBConnectInfo();
                if (string.IsNullOrEmpty(ConnectString))
                {
                    strStep = "Me.ConnectString is empty";
                }
                else
                {
                    strStep = "Setting Me.SQLConn.ConnectionString";
                    // A new connection's string is empty at this point, so ";Application
                    // Name=Fastrouting" is always appended to ConnectString.
                    if (SQLConn.ConnectionString.IndexOf("Application Name") < 0)
                    {
                        SQLConn.ConnectionString = ConnectString + ";Application Name=Fastrouting";
                    }

                    // This check is case-sensitive, so a ConnectString already holding "Connect
                    // Timeout" keeps its own value. With a timeout of 30 the string ends
                    // ";Application Name=Fastrouting;Connect Timeout=30"; with 0 it ends ";Connect
                    // Timeout=120".
                    if (SQLConn.ConnectionString.IndexOf("Connect Timeout") < 0)
                    {
                        if (_timeOut > 0)
                        {
                            SQLConn.ConnectionString += ";Connect Timeout=" + _timeOut.ToString();
                        }
                        else
                        {
                            SQLConn.ConnectionString += ";Connect Timeout=" + DefaultTimeOut.ToString();
                        }
                    }

                    strStep = "Opening the connection (Me.SQLConn.Open)";
                    SQLConn.Open();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsSQLConnection - " + strStep, ex);
            }
        }

        /// <summary>
        /// Only runs a lookup when no connection string was passed in. It tries the SelnoTix
        /// settings first and then the local machine app var, and exceptions from either are
        /// swallowed so the next source still gets a try. It throws only when both come back empty.
        /// </summary>
        private void GetDBConnectInfo()
        {
            string strStep = string.Empty;
            try
            {
                strStep = "Trying to get connection string";
                if (string.IsNullOrEmpty(ConnectString))
                {
                    strStep = "Me.ConnectString is empty";

                    try
                    {
                        strStep = "Trying to get connection string from Me.Setting using CStrings.GetAppVar";
                        ConnectString = SelnoTixSettings.GetSelnoTixSetting(Setting);
                    }
                    catch
                    {
                    }
                    if (string.IsNullOrEmpty(ConnectString))
                    {
                        strStep = "Me.ConnectString is empty";
                        try
                        {
                            strStep = "Trying to get connection string from Me.Setting using SELNOTIX.ASAppVars.GetAppVar";
                            ConnectString = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting(Setting, ""));
                        }
                        catch
                        {
                        }
                    }
                }

                if (string.IsNullOrEmpty(ConnectString))
                {
                    throw new Exception("Connection string is missing (" + Setting + ")");
                }
            }
            catch (Exception ex)
            {
                // The throw just above is caught here too, so callers get it as the inner
                // exception under a message naming the last step reached.
                throw new Exception("PPSData - clsSQLConnection - " + strStep, ex);
            }
        }

        public object ExecuteScalar(string strSQLText)
        {
            try
            {
                if (Cmd is null)
                {
                    Cmd = new System.Data.SqlClient.SqlCommand();
                }

                // CommandText, Connection and CommandTimeout are reset on every call, but the
                // command type and the parameters already on Cmd are kept. Parameters from earlier
                // calls are sent with this one unless they are removed through Parameters.
                Cmd.CommandText = strSQLText;
                Cmd.Connection = SQLConn;
                Cmd.CommandTimeout = DefaultTimeOut;
                if (string.IsNullOrEmpty(SQLConn.ConnectionString))
                {
                    GetConnection();
                }

                // Reopens a connection left closed by Close or by a reader run with
                // CommandBehavior.CloseConnection, so one instance can run several commands in
                // turn.
                if (SQLConn.State != System.Data.ConnectionState.Open)
                {
                    SQLConn.Open();
                }

                // Gives the first column of the first row: null when there are no rows, and DBNull
                // when that value is SQL NULL.
                return Cmd.ExecuteScalar();
            }
            catch (Exception ex)
            {
                throw new Exception("ExecuteScalar failed", ex);
            }
        }

        public object ExecuteScalar(string strSQLText, object ValueIfNull)
        {
            try
            {
                object Result = ExecuteScalar(strSQLText);
                // Only DBNull is replaced; a null from an empty result set is returned as null.
                // Errors arrive already wrapped once, so they come out wrapped twice under
                // "ExecuteScalar failed".
                if (Result is DBNull)
                {
                    return ValueIfNull;
                }
                else
                {
                    return Result;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ExecuteScalar failed", ex);
            }
        }

        public int ExecuteNonQuery(string strSQLText)
        {
            try
            {
                if (Cmd is null)
                {
                    Cmd = new System.Data.SqlClient.SqlCommand();
                }

                Cmd.CommandText = strSQLText;
                Cmd.Connection = SQLConn;
                Cmd.CommandTimeout = DefaultTimeOut;
                if (string.IsNullOrEmpty(SQLConn.ConnectionString))
                {
                    GetConnection();
                }

                if (SQLConn.State != System.Data.ConnectionState.Open)
                {
                    SQLConn.Open();
                }

                // Returns the rows affected for INSERT, UPDATE and DELETE, and -1 for other
                // statements.
                return Cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception("ExecuteNonQuery failed", ex);
            }
        }

        public System.Data.SqlClient.SqlDataReader ExecuteReader(string strSQLText, System.Data.CommandBehavior Behaviour)
        {
            try
            {
                if (Cmd is null)
                {
                    Cmd = new System.Data.SqlClient.SqlCommand();
                }

                Cmd.CommandText = strSQLText;
                Cmd.Connection = SQLConn;
                Cmd.CommandTimeout = DefaultTimeOut;
                if (string.IsNullOrEmpty(SQLConn.ConnectionString))
                {
                    GetConnection();
                }

                if (SQLConn.State != System.Data.ConnectionState.Open)
                {
                    SQLConn.Open();
                }

                // The reader keeps SQLConn busy until it is closed. With
                // CommandBehavior.CloseConnection, closing the reader also closes SQLConn, which
                // the Open check above reopens on the next call.
                return Cmd.ExecuteReader(Behaviour);
            }
            catch (Exception ex)
            {
                throw new Exception("ExecuteReader failed", ex);
            }
        }

        /// <summary>
        /// Every other overload builds its SqlParameter and passes it here, where Cmd is created if
        /// needed; parameters accumulate on the shared command.
        /// </summary>
        public void AddParameter(System.Data.SqlClient.SqlParameter SQLParam)
        {
            if (Cmd is null)
            {
                Cmd = new System.Data.SqlClient.SqlCommand();
            }

            Cmd.Parameters.Add(SQLParam);
        }

        /// <summary>
        /// No SqlDbType is set, so SqlParameter infers the type from Value.
        /// </summary>
        public void AddParameter(System.Data.ParameterDirection Direction, string Name, object Value)
        {
            System.Data.SqlClient.SqlParameter Param = new System.Data.SqlClient.SqlParameter();
            Param.Direction = Direction;
            Param.ParameterName = Name;
            Param.Value = Value;
            AddParameter(Param);
        }

        public void AddParameter(System.Data.ParameterDirection Direction, string Name, System.Data.SqlDbType Type)
        {
            System.Data.SqlClient.SqlParameter Param = new System.Data.SqlClient.SqlParameter();
            Param.Direction = Direction;
            Param.ParameterName = Name;
            Param.SqlDbType = Type;
            AddParameter(Param);
        }

        public void AddParameter(System.Data.ParameterDirection Direction, string Name, System.Data.SqlDbType Type, object Value)
        {
            System.Data.SqlClient.SqlParameter Param = new System.Data.SqlClient.SqlParameter();
            Param.Direction = Direction;
            Param.ParameterName = Name;
            Param.SqlDbType = Type;
            Param.Value = Value;
            AddParameter(Param);
        }

        public void AddParameter(System.Data.ParameterDirection Direction, string Name)
        {
            System.Data.SqlClient.SqlParameter Param = new System.Data.SqlClient.SqlParameter();
            Param.Direction = Direction;
            Param.ParameterName = Name;
            AddParameter(Param);
        }

        /// <summary>
        /// Runs SQLCommandText, not the text of the last Execute call, discards the scalar and
        /// returns the SqlParameter itself, so callers read its Value, for example an output
        /// parameter added with AddParameter. Unlike the Execute methods, it neither opens SQLConn
        /// nor sets CommandTimeout, so the connection must already be open, as the setting
        /// constructors leave it.
        /// </summary>
        public object GetParameter(string ParameterName)
        {
            try
            {
                if (Cmd is null)
                {
                    Cmd = new System.Data.SqlClient.SqlCommand();
                }

                Cmd.CommandText = SQLCommandText;
                Cmd.Connection = SQLConn;
                Cmd.ExecuteScalar();
                return Cmd.Parameters[ParameterName];
            }
            catch (Exception ex)
            {
                throw new Exception("GetParameter failed", ex);
            }
        }

        /// <summary>
        /// Errors, including a null SQLConn, are ignored. The instance stays usable, since the
        /// Execute methods reopen a closed connection.
        /// </summary>
        public void Close()
        {
            try
            {
                SQLConn.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes and disposes the connection, then disposes the command, ignoring any error; the
        /// fields keep their references afterwards.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (SQLConn is object)
                {
                    SQLConn.Close();
                    SQLConn.Dispose();
                }

                if (Cmd is object)
                {
                    Cmd.Dispose();
                }
            }
            catch
            {
            }
        }
    }
}
