/*
 * Shared static helpers for a WinForms client of a remote web service: fixed-text message boxes
 * for lost connections, airport-code lookup failures and rejected credentials, plus a handler that
 * reports an unhandled thread exception and exits. The three credential checks look for the same
 * rejection marker in whichever result shape a call returns: a one-cell DataSet, a string, or the
 * integer -99. CreateDataTable builds the empty airport table whose columns vary with online or
 * offline use, and CheckForInvalidAptCodeChars screens typed airport codes before they are looked
 * up.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace UsableEROPSAlternatesSpecifier
{
    internal static class Main
    {
        private static string ProductName = "PPS ETOPS Alternates Specifier";

        /// <summary>
        /// Explicit numeric values keep each outcome stable when the result is stored or cast as an
        /// int.
        /// </summary>
        public enum eAptCodeValidationResult
        {
            NotValid = 0,
            InvalidChar = 1,
            InvalidLen = 2,
            AptCodeNotFoundInDB = 3,
            ValidAptCode = 4
        }

        /// <summary>
        /// Static field initializers run in textual order, so ProductName above is already set
        /// here; if this line moved above it, the product name would drop out of the text.
        /// </summary>
        private static string c_sWSConnectionLostErrMsg = "Your connection to Contoso Aviation Services via internet has been lost." + "\r\n" + "Please use 'OK' button to close the " + ProductName + "." + "\r\n" + "You may wish to re-launch " + ProductName + " and select offline mode.";

        /// <summary>
        /// Mono's WCF raises a client's Completed events on a pool thread, where .NET posts them to
        /// the thread that started the call; this hands the handler on to the form's UI thread.
        /// </summary>
        public static EventHandler<T> OnUIThread<T>(Control form, EventHandler<T> handler)
        {
            // The returned delegate only queues the call and returns at once, so the handler runs
            // later; BeginInvoke needs the form's window handle to exist.
            return (sender, e) => form.BeginInvoke(handler, sender, e);
        }

        public static void MsgConnectionViaInternetLost()
        {
            MessageBox.Show(c_sWSConnectionLostErrMsg, string.Format("Connection Via Internet Lost - {0}", ProductName), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static void MsgWSValidationOfCodeForAptToAddFailed()
        {
            MessageBox.Show("Could not verify code entered for airport to add, please try again.", "Error Validating Specified Airport Code", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public static void MsgWSUnrecognizedIATACode()
        {
            MessageBox.Show("IATA code specified for airport to add was not recognized.", "IATA Code Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void MsgWSUnrecognizedICAOCode()
        {
            MessageBox.Show("ICAO code specified for airport to add was not recognized.", "ICAO Code Not Found", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void UnhandledEvents(object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show("An error regrettably occurred." + "\r\n" + "Please report this error to Contoso Aviation Services stating events leading to the error as well as any error details." + "\r\n" + "Error reports greatly help us eliminate problems." + "\r\n" + "\r\n" + "The " + ProductName + " program will be closed. We apologize for the inconvenience." + "\r\n" + "\r\n" + "Error details:" + "\r\n" + e.Exception.ToString(), string.Format("Error in {0}", ProductName), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            // MessageBox.Show is modal, so the exit starts only after the user dismisses the error
            // details.
            Application.Exit();
        }

        public static void CheckForWSUserCredentialsRejectionInfo_DS(DataSet dsResultFromWS)
        {
            // Tables[0] is read directly, so the DataSet must hold at least one table.
            if (dsResultFromWS != null && dsResultFromWS.Tables[0] != null && dsResultFromWS.Tables[0].Rows != null)
            {
                // The marker is recognised only as a single row whose first cell holds a string;
                // any other shape is treated as real data and shows nothing.
                if (dsResultFromWS.Tables[0].Rows.Count == 1 && dsResultFromWS.Tables[0].Rows[0][0].GetType() == Type.GetType("System.String"))
                {
                    if (dsResultFromWS.Tables[0].Rows[0][0].ToString() == "[ Web service rejected user credentials ]")
                    {
                        string sErrMsg = "User credentials were rejected." + "\r\n" + "Please use 'OK' button to close the " + ProductName + ".";
                        MessageBox.Show(sErrMsg, string.Format("Invalid User Credentials - {0}", ProductName), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        public static void CheckForWSUserCredentialsRejectionInfo_Str(string sResultFromWS)
        {
            // An exact, case-sensitive match is needed; any other text passes silently.
            if (sResultFromWS != null && sResultFromWS == "[ Web service rejected user credentials ]")
            {
                string sErrMsg = "User credentials were rejected." + "\r\n" + "Please use 'OK' button to close the " + ProductName + ".";
                MessageBox.Show(sErrMsg, string.Format("Invalid User Credentials - {0}", ProductName), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public static void CheckForWSUserCredentialsRejectionInfo_Int(int iResultFromWS)
        {
            // -99 is the integer form of the rejection marker; every other value passes silently.
            if (iResultFromWS == -99)
            {
                string sErrMsg = "User credentials were rejected." + "\r\n" + "Please use 'OK' button to close the " + ProductName + ".";
                MessageBox.Show(sErrMsg, string.Format("Invalid User Credentials - {0}", ProductName), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Column order follows the flags, for example (true, false, false) gives Usable, IATA,
        /// ICAO, Name, AptHeading, while offline mode keeps only ICAO, after Usable when asked for.
        /// </summary>
        public static DataTable CreateDataTable(bool boAddUsableColumn = false, bool boAddAptHeadingColumn = false, bool boOffline = false)
        {
            DataTable dtAptsFromDB = new DataTable();
            DataColumn col;

            if (boAddUsableColumn)
            {
                //Add column only indicating usable for editing (not part of dataset from database)
                col = new DataColumn("Usable");
                col.DataType = Type.GetType("System.Boolean");
                dtAptsFromDB.Columns.Add(col);
            }

            if (!boOffline)
            {
                col = new DataColumn("IATA");
                col.DataType = Type.GetType("System.String");
                dtAptsFromDB.Columns.Add(col);
            }
            col = new DataColumn("ICAO");
            col.DataType = Type.GetType("System.String");
            dtAptsFromDB.Columns.Add(col);

            if (!boOffline)
            {
                col = new DataColumn("Name");
                col.DataType = Type.GetType("System.String");
                dtAptsFromDB.Columns.Add(col);
            }

            // The heading column is added only when the Usable column is requested and the table
            // is for online use.
            if (boAddUsableColumn & !boOffline)
            {
                //Add column for writing airport group header in output file ("watermark")
                col = new DataColumn("AptHeading");
                col.DataType = Type.GetType("System.String");
                dtAptsFromDB.Columns.Add(col);
            }

            return dtAptsFromDB;
        }

        //Function checks if a string consists only of letters from A-Z or not
        //Procedure uses the string according to the ASCII table
        public static bool CheckForInvalidAptCodeChars(string sICAOorIATAAptCode)
        {
            //Returns true when string only contains A-Z
            char asciiA = "A".ToCharArray().First();
            char asciiZ = "Z".ToCharArray().First();
            // Upper-casing first lets lower-case input pass, so "egll" becomes "EGLL" and returns
            // true, while "EG1L" returns false at '1'. A non-ASCII letter such as 'é' upper-cases
            // to 'É', which lies outside A to Z and also fails. An empty string returns true
            // because All finds no failing character, so length has to be checked separately, and
            // a null argument throws when it is upper-cased.
            return sICAOorIATAAptCode.ToUpperInvariant().All(character =>
                                                                 character >= asciiA
                                                             && character <= asciiZ
                                                             );
        }
    }
}
