/*
 * Static helpers that call stored procedures in the brarafen database to check user codes,
 * one-time validation IDs and whether flight records still exist. Each call opens its own
 * connection and disposes of it when done. They differ in failure handling: some swallow errors
 * and return empty text, an error marker or false, while others let connection and query
 * exceptions reach the caller.
 */
namespace SelnoTix.Legacy
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;

    public class Validation
    {
        // Methods
        public static string CheckCode(string sUserName, string sCode)
        {
            // Returns the procedure's scalar as text. Any exception leaves the result empty, so an
            // empty string covers both a failed call and an empty answer.
            string str = "";
            string cmdText = "CheckCode";
            using (SqlConnection conn = new SqlConnection(DataBase.SqlConnStr(DataBases.brarafen)))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    try
                    {
                        // The name is typed VarChar and the code Char, unlike the AddWithValue
                        // calls elsewhere, which infer types from the values.
                        SqlParameter parameter = new SqlParameter("@UserName", SqlDbType.VarChar);
                        SqlParameter parameter2 = new SqlParameter("@Code", SqlDbType.Char);
                        parameter.Direction = ParameterDirection.Input;
                        parameter2.Direction = ParameterDirection.Input;
                        parameter.Value = sUserName;
                        parameter2.Value = sCode;
                        command.Parameters.Add(parameter);
                        command.Parameters.Add(parameter2);
                        command.CommandText = cmdText;
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        conn.Open();
                        str = Conversions.ToString(command.ExecuteScalar());
                    }
                    catch (Exception exception1)
                    {
                        ProjectData.SetProjectError(exception1);
                        ProjectData.ClearProjectError();
                    }
                    return str;
                }
            }
        }

        public static string GetCode(string sUserName, string sPW)
        {
            // Same procedure and error marker as CBUser.GetCode: any exception returns the marker
            // text instead of throwing.
            string str = "";
            string cmdText = "GetCode";
            using (SqlConnection conn = new SqlConnection(DataBase.SqlConnStr(DataBases.brarafen)))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    try
                    {
                        command.CommandText = cmdText;
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@UserName", sUserName);
                        command.Parameters.AddWithValue("@Password", sPW);
                        conn.Open();
                        str = Conversions.ToString(command.ExecuteScalar());
                    }
                    catch (Exception exception1)
                    {
                        ProjectData.SetProjectError(exception1);
                        str = "* ERROR IN GetCode Function *";
                        ProjectData.ClearProjectError();
                    }
                    return str;
                }
            }
        }

        public static bool PerformFlightRecordStillAliveCheck(int iIDInt)
        {
            // A single record counts as alive only when the scalar is greater than 1, so a result
            // of 1 or 0 gives false. Connection and query errors are not caught.
            bool isAlive = false;
            string cmdText = "as_WebCB_FlightRecordStillAliveCheck";
            using (SqlConnection conn = new SqlConnection(DataBase.SqlConnStr(DataBases.brarafen)))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    command.CommandText = cmdText;
                    command.Connection = conn;
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@ID", iIDInt);
                    conn.Open();
                    if (Conversions.ToInteger(command.ExecuteScalar()) > 1)
                    {
                        isAlive = true;
                    }
                    else
                    {
                        isAlive = false;
                    }
                }
            }
            return isAlive;
        }

        public static bool ValidateURLRequest(string sGUID)
        {
            // Accepts an ID only when it has the 36-character length of a hyphenated GUID string
            // and the procedure reports exactly one affected row; any other count gives false.
            bool flag = false;
            // Input of the wrong length returns false without touching the database.
            if (Strings.Len(sGUID) != 0x24)
            {
                return false;
            }
            string cmdText = "as_WebCB_DeleteUserValidationID";
            using (SqlConnection conn = new SqlConnection(DataBase.SqlConnStr(DataBases.brarafen)))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    command.CommandText = cmdText;
                    command.Connection = conn;
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@GUID", sGUID);
                    conn.Open();
                    if (command.ExecuteNonQuery() == 1)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag = false;
                    }
                }
            }
            return flag;
        }

        public static bool WriteIDToDb(ref Guid gUniqueID, string sUserName)
        {
            // Stores the GUID's default hyphenated text, the same 36-character form
            // ValidateURLRequest expects, and returns true when the procedure runs. Any exception,
            // including a failed connection, returns false, and the GUID itself is never
            // reassigned.
            bool flag;
            try
            {
                string cmdText = "as_WebCB_SaveUserValidationID";
                using (SqlConnection conn = new SqlConnection(DataBase.SqlConnStr(DataBases.brarafen)))
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.CommandText = cmdText;
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@GUID", gUniqueID.ToString());
                        conn.Open();
                        command.ExecuteNonQuery();
                        flag = true;
                    }
                }
            }
            catch (Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
                flag = false;
            }
            return flag;
        }

        public static bool FlightRecordsStillAliveCheck(string sIDInts)
        {
            // Checks that every ID in a hyphen-separated list is still present. The procedure
            // returns the living IDs, they go into a set keyed by their text, and the list passes
            // only if each part is found. Example: for "3-7-12" with rows 3 and 12 returned, "7"
            // is missing and the result is false.
            bool allAlive = false;
            string cmdText = "as_WebCB_FlightRecordsStillAliveCheck";
            using (SqlConnection conn = new SqlConnection(DataBase.SqlConnStr(DataBases.brarafen)))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    command.CommandText = cmdText;
                    command.Connection = conn;
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@sIDInts", sIDInts);
                    Hashtable hashtable = new Hashtable();
                    conn.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        try
                        {
                            while (reader.Read())
                            {
                                int id = reader.GetInt32(0);
                                // Hashtable.Add throws on a repeated ID, and the catch below then
                                // leaves the result false.
                                hashtable.Add(id.ToString(), null);
                            }
                            object boResult = true;
                            // Parts are matched as text, so "07" does not match a returned 7,
                            // which is keyed as "7".
                            foreach (string idText in Strings.Split(sIDInts, "-", -1, Microsoft.VisualBasic.CompareMethod.Binary))
                            {
                                if (!hashtable.Contains(idText))
                                {
                                    boResult = false;
                                    break;
                                }
                            }
                            if (Conversions.ToBoolean(boResult))
                            {
                                allAlive = true;
                            }
                            else
                            {
                                allAlive = false;
                            }
                        }
                        catch (Exception exception1)
                        {
                            // Errors while reading or comparing are swallowed and give false;
                            // errors opening the connection or starting the reader still
                            // propagate.
                            ProjectData.SetProjectError(exception1);
                            ProjectData.ClearProjectError();
                        }
                    }
                }
            }
            return allAlive;
        }
    }
}
