/*
 * Reads connection strings from local-machine application settings and uses them for SQL Server
 * work: it streams a BLOB column into memory, fetches the crew codes of a flight, and gathers
 * messages related to a flight into tables of a DataSet the caller supplies.
 * GetAnyFlightRelatedMessages drives the gathering. It calls
 * CollectAnyFlightRelatedMsgs_ToRlvtRecipient once per recipient category, and those calls share
 * the DataSet and a list of message IDs already collected, so a message found under several
 * categories is added only once. Every query opens its own connection inside a using block, so no
 * connection stays open between calls. The DataSet must already hold a table named
 * dtFlightRelatedMsgsFound and, when grouping, one named dt1FlightRelevance_Ungrouped.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace SelnoTix.Legacy
{
	public class DataBase
	{
		/// <summary>
		/// Maps a database enum value to the setting key that holds its connection string, then
		/// reads that key from the local machine's application settings with an empty default. An
		/// enum value that has no case here, or a key that is not set, yields an empty string.
		/// </summary>
		public static string SqlConnStr(DataBases DataBase)
		{
			string result = "";
			switch (DataBase)
			{
			case DataBases.selnotix:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_SQLUSER", ""));
				break;
			case DataBases.brarafen:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_CB", ""));
				break;
			case DataBases.files:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_FILES", ""));
				break;
			case DataBases.hotline:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_HOTLINE", ""));
				break;
			case DataBases.sms:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_SMS", ""));
				break;
			case DataBases.wx:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_WX", ""));
				break;
			case DataBases.ftplog:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_FTPLOG", ""));
				break;
			case DataBases.fax:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_FAX", ""));
				break;
			case DataBases.aftn:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_AFTN", ""));
				break;
			// This entry reads a key that lacks the CONNECT_ prefix the other entries use.
			case DataBases.CB_BraraFenMaxPcktSz:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CB_CNCT_CB_MaxPcktSz", ""));
				break;
			case DataBases.acukwik:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_ACUKWIK", ""));
				break;
			case DataBases.apg:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_APG", ""));
				break;
			case DataBases.FPL:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_FPL", ""));
				break;
			case DataBases.TELREREX:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_TELREREX", ""));
				break;
			case DataBases.CB_PPSData:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_CB_PPSDATA", ""));
				break;
			case DataBases.SelnoTix00:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_SELNOTIX00", ""));
				break;
			case DataBases.SelnoTix_PPS:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_SELNOTIX_PPS", ""));
				break;
			case DataBases.PPS_ATR72_Dev:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_PPS_ATR72_DEV", ""));
				break;
			case DataBases.PilotsPortal:
				result = Conversions.ToString(MSettingsManager.Instance().GetLocalMachineAppVarSetting("CONNECT_PILOTSPORTAL", ""));
				break;
			}
			return result;
		}

		/// <summary>
		/// Selects one column from one table, with the SQL built by joining the caller's names and
		/// WHERE text, and copies the bytes of the first column of every returned row into one
		/// MemoryStream. NOLOCK lets the read go ahead without waiting for locks held by writers.
		/// SequentialAccess makes the reader stream the column, so it has to be read front to back
		/// with GetBytes, as done here.
		/// </summary>
		public static MemoryStream GetBLOBAsStream(DataBases eASDatabase, string sSQLTableName, string sSQLBLOBFieldName, string sSQLWhereClause)
		{
			MemoryStream mStream = new MemoryStream();
			string strSQLString = "Select " + sSQLBLOBFieldName + " FROM " + sSQLTableName + " WITH (NOLOCK) WHERE " + sSQLWhereClause;

			using (SqlConnection cnnSQL = new SqlConnection(SqlConnStr(eASDatabase)))
			{
				using (SqlCommand cmdSQL = new SqlCommand(strSQLString, cnnSQL))
				{
					cnnSQL.Open();
					using (SqlDataReader drwSQL = cmdSQL.ExecuteReader(CommandBehavior.SequentialAccess))
					{
						// Chunk size in bytes for each GetBytes call.
						const int intBLOBsize = 100;
						byte[] blob_buffer_array = new byte[intBLOBsize];
						// Rows are appended one after another to the same stream with nothing
						// between them, so several matching rows come back as one run of bytes.
						while (drwSQL.Read())
						{
							// The writer is not disposed, because disposing a BinaryWriter closes
							// the stream it wraps, and that stream is returned.
							BinaryWriter writer_biz = new BinaryWriter(mStream);
							long startIndex = 0;
							long retval = drwSQL.GetBytes(0, startIndex, blob_buffer_array, 0, intBLOBsize);
							// A full 100-byte read means more data may follow, and the loop ends
							// on the first short read. For a 250-byte value the reads return 100,
							// 100 and 50: the two full chunks are written here and the 50 bytes
							// below. For exactly 200 bytes the last read returns 0 and the write
							// below adds nothing.
							while (retval == intBLOBsize)
							{
								writer_biz.Write(blob_buffer_array);
								writer_biz.Flush();
								startIndex += intBLOBsize;
								retval = drwSQL.GetBytes(0, startIndex, blob_buffer_array, 0, intBLOBsize);
							}
							// Writes only the filled part of the buffer, because bytes past retval
							// are left over from the previous chunk.
							writer_biz.Write(blob_buffer_array, 0, (int)retval);
							writer_biz.Flush();
						}
					}
				}
			}
			// The stream's Position is left after the last byte written, so a caller that reads
			// from it starts there unless it seeks back to the beginning.
			return mStream;
		}

		/// <summary>
		/// Collects messages for one flight by asking CollectAnyFlightRelatedMsgs_ToRlvtRecipient
		/// about each way a message can be addressed to it: the flight ID, each crew code, the
		/// departure and destination ICAO codes, the TOA value and the aircraft registration. The
		/// same DataSet and ID list go to every call, so results pile up in call order and a
		/// message already in alsIDsCollectedMsgs is not added again. Returns the DataSet it was
		/// given.
		/// </summary>
		public static DataSet GetAnyFlightRelatedMessages(string sPPSName, string sFlightID, string sCrewInitials, string sDepICAO, string sDestICAO, string sTOA, string sAcftRegNumber,
			DataSet dsFlightRelatedMsgsFound, ref ArrayList alsIDsCollectedMsgs, bool boFlightGroupFlag, int iFlightIDInt, bool boGetGuidsForAllMessages = false)
		{
			// Taken once, so every query in this run sends the same @Now value, in
			// year-month-day-hour-minute form with no separators.
			string sNow = Strings.Format(DateTime.Now, "yyyyMMddHHmm");
			string sRlvtRecipient = sFlightID;
			string sRlvtRecipCat = "FlightID";
			CollectAnyFlightRelatedMsgs_ToRlvtRecipient(sRlvtRecipient, sRlvtRecipCat, sPPSName, sNow, sFlightID, dsFlightRelatedMsgsFound, ref alsIDsCollectedMsgs, boFlightGroupFlag, iFlightIDInt, boGetGuidsForAllMessages);
			sCrewInitials = Strings.Trim(sCrewInitials);
			// Crew lookup is skipped when the trimmed initials are ###. Otherwise the crew codes
			// come from the flight's integer ID, not from sCrewInitials, and each code is queried
			// under the Crew category.
			if (sCrewInitials != "###")
			{
				ArrayList alsCrewCodes = GetCrewCodesForFlight(iFlightIDInt);
				foreach (string item in alsCrewCodes)
				{
					sRlvtRecipient = item;
					sRlvtRecipCat = "Crew";
					CollectAnyFlightRelatedMsgs_ToRlvtRecipient(sRlvtRecipient, sRlvtRecipCat, sPPSName, sNow, sFlightID, dsFlightRelatedMsgsFound, ref alsIDsCollectedMsgs, boFlightGroupFlag, iFlightIDInt, boGetGuidsForAllMessages);
				}
			}
			sRlvtRecipient = sDepICAO;
			sRlvtRecipCat = "DepICAO";
			CollectAnyFlightRelatedMsgs_ToRlvtRecipient(sRlvtRecipient, sRlvtRecipCat, sPPSName, sNow, sFlightID, dsFlightRelatedMsgsFound, ref alsIDsCollectedMsgs, boFlightGroupFlag, iFlightIDInt, boGetGuidsForAllMessages);
			sRlvtRecipient = sDestICAO;
			sRlvtRecipCat = "DestICAO";
			CollectAnyFlightRelatedMsgs_ToRlvtRecipient(sRlvtRecipient, sRlvtRecipCat, sPPSName, sNow, sFlightID, dsFlightRelatedMsgsFound, ref alsIDsCollectedMsgs, boFlightGroupFlag, iFlightIDInt, boGetGuidsForAllMessages);
			sRlvtRecipient = sTOA;
			sRlvtRecipCat = "TOA";
			CollectAnyFlightRelatedMsgs_ToRlvtRecipient(sRlvtRecipient, sRlvtRecipCat, sPPSName, sNow, sFlightID, dsFlightRelatedMsgsFound, ref alsIDsCollectedMsgs, boFlightGroupFlag, iFlightIDInt, boGetGuidsForAllMessages);
			sRlvtRecipient = sAcftRegNumber;
			sRlvtRecipCat = "AcftRegNumber";
			CollectAnyFlightRelatedMsgs_ToRlvtRecipient(sRlvtRecipient, sRlvtRecipCat, sPPSName, sNow, sFlightID, dsFlightRelatedMsgsFound, ref alsIDsCollectedMsgs, boFlightGroupFlag, iFlightIDInt, boGetGuidsForAllMessages);
			return dsFlightRelatedMsgsFound;
		}

		/// <summary>
		/// Calls the stored procedure as_WebCB_GetCrewCodesForFlight on the brarafen connection and
		/// returns the first column of each row as a string, in the order the procedure returns
		/// them. A flight with no rows gives an empty list, and GetString throws if that column
		/// holds NULL.
		/// </summary>
		public static ArrayList GetCrewCodesForFlight(int iFlightIDInt)
		{
			ArrayList alsCrewCodes = new ArrayList();
			string sMethodName = "as_WebCB_GetCrewCodesForFlight";
			using (SqlConnection cnn = new SqlConnection(SqlConnStr(DataBases.brarafen)))
			{
				using (SqlCommand cmd = new SqlCommand())
				{
					cmd.CommandText = sMethodName;
					cmd.Connection = cnn;
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.AddWithValue("@iFlightIDInt", iFlightIDInt);
					cnn.Open();
					using (SqlDataReader rReader = cmd.ExecuteReader())
					{
						while (rReader.Read())
						{
							alsCrewCodes.Add(rReader.GetString(0));
						}
					}
				}
			}
			return alsCrewCodes;
		}

		/// <summary>
		/// Fetches the IDs of messages sent to one recipient in one category, then loads each
		/// message record and merges it into the DataSet. A row already in dtFlightRelatedMsgsFound
		/// only has its priority column (9) updated. New rows, and rows in
		/// dt1FlightRelevance_Ungrouped, are added only when boGetAllGuids is true; when it is
		/// false the call can only update rows that already exist.
		/// </summary>
		public static DataSet CollectAnyFlightRelatedMsgs_ToRlvtRecipient(
			string sRlvtRecipient, string sRlvtRecipCat, string sPPSName, string sNow, string sFlightID, DataSet dsFlightRelatedMsgsFound, ref ArrayList alsIDsCollectedMsgs,
			bool boFlightGroupFlag, int iFlightIDInt, bool boGetAllGuids = false)
		{
			string sMethodName = "as_PdfMaker_GetMsgsToRecipient";

			using (SqlConnection cnn = new SqlConnection(SqlConnStr(DataBases.brarafen)))
			{
				using (SqlCommand cmd = new SqlCommand())
				{
					cmd.CommandText = sMethodName;
					cmd.Connection = cnn;
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.AddWithValue("@MsgRecipient",sRlvtRecipient);
					cmd.Parameters.AddWithValue("@RecipCat", sRlvtRecipCat);
					cmd.Parameters.AddWithValue("@PPSName", sPPSName);
					cmd.Parameters.AddWithValue("@Now", sNow);

					using (SqlDataAdapter adaMessages = new SqlDataAdapter())
					{
						adaMessages.SelectCommand = cmd;
						DataTable tblFlightRelatedMsgsFound = new DataTable("tblMsgsFound");

						// The connection is opened before Fill, so Fill leaves it open and it can
						// serve the per-message commands below. Fill has already read all rows, so
						// no reader is still open on the connection.
						cnn.Open();
						adaMessages.Fill(tblFlightRelatedMsgsFound);

						int inx = 0;
						while (inx <= tblFlightRelatedMsgsFound.Rows.Count - 1)
						{
							// Column 1 of each result row must hold a Guid; the cast throws
							// otherwise.
							var oMsgID = (Guid)tblFlightRelatedMsgsFound.Rows[inx][1];
							string sMthdName2 = "as_PdfMaker_GetMsgRecord";
							using (SqlCommand cmd2 = new SqlCommand())
							{
								cmd2.CommandText = sMthdName2;
								cmd2.Connection = cnn;
								cmd2.CommandType = CommandType.StoredProcedure;
								cmd2.Parameters.AddWithValue("@MsgID", oMsgID);
								using (SqlDataReader rMsgRecord = cmd2.ExecuteReader())
								{
									// The caller's DataSet must contain this table; if it is
									// missing, this gives null and the lookup below cannot scan
									// it.
									DataTable tblFlightRelatedMsgsFound2 = dsFlightRelatedMsgsFound.Tables["dtFlightRelatedMsgsFound"];
									// Only the first row of the record is used, and a message
									// whose record has no row is skipped.
									if (rMsgRecord.Read())
									{
										DataRow rowMsgFound = FindMsgRow(tblFlightRelatedMsgsFound2, rMsgRecord.GetGuid(0).ToString());
										if (rowMsgFound != null)
										{
											// A non-blank value in record column 7 marks the row
											// Important; otherwise the row becomes Ordinary unless
											// it is already Important. So once any category finds
											// the message flagged, later categories cannot
											// downgrade it: a message first seen as Important
											// through DepICAO, then with a blank column 7 through
											// TOA, stays Important.
											if (!string.IsNullOrEmpty(Strings.Trim(rMsgRecord.GetString(7))))
											{
												rowMsgFound[9] = "Important";
											}
											else if (Conversions.ToBoolean(Operators.ConditionalCompareObjectNotEqual(rowMsgFound[9], "Important", false)))
											{
												rowMsgFound[9] = "Ordinary";
											}
										}
										if (boGetAllGuids == true)
										{
											string sMsgID = rMsgRecord.GetGuid(0).ToString();
											if (boFlightGroupFlag == true)
											{
												// With grouping on, a relevance row is added every
												// time the message is seen, even when it was
												// collected before, so one message can get several
												// rows here for the same flight.
												var tblFlightRelevance_Ungrouped = dsFlightRelatedMsgsFound.Tables["dt1FlightRelevance_Ungrouped"];
												DataRow rdrFlightRelevance_Ungrouped = tblFlightRelevance_Ungrouped.NewRow();
												rdrFlightRelevance_Ungrouped[1] = sMsgID;
												rdrFlightRelevance_Ungrouped[2] = iFlightIDInt;
												tblFlightRelevance_Ungrouped.Rows.Add(rdrFlightRelevance_Ungrouped);
												tblFlightRelevance_Ungrouped.AcceptChanges();
											}
											// The shared ID list keeps a message found under
											// several categories from being added twice to
											// dtFlightRelatedMsgsFound.
											if (!alsIDsCollectedMsgs.Contains(sMsgID))
											{
												// Record columns 1, 2, 3, 5, 6, 7 and 8 go to row
												// columns 3, 4, 5, 7, 8, 9 and 10. Record column 4
												// is not read, and row column 6 is set empty. Column
												// 9 receives the raw value of record column 7, not
												// the Important or Ordinary label used for rows that
												// already exist.
												DataRow rdrFoundMessages = tblFlightRelatedMsgsFound2.NewRow();
												rdrFoundMessages[1] = sFlightID;
												rdrFoundMessages[2] = sMsgID;
												rdrFoundMessages[3] = rMsgRecord.GetString(1);
												rdrFoundMessages[4] = rMsgRecord.GetString(2);
												rdrFoundMessages[5] = rMsgRecord.GetString(3);
												rdrFoundMessages[6] = "";
												rdrFoundMessages[7] = rMsgRecord.GetString(5);
												rdrFoundMessages[8] = rMsgRecord.GetString(6);
												rdrFoundMessages[9] = rMsgRecord.GetString(7);
												rdrFoundMessages[10] = rMsgRecord.GetString(8);
												tblFlightRelatedMsgsFound2.Rows.Add(rdrFoundMessages);
												// AcceptChanges marks the new row unchanged, so the
												// table shows no pending additions.
												tblFlightRelatedMsgsFound2.AcceptChanges();
												alsIDsCollectedMsgs.Add(rdrFoundMessages[2]);
											}
										}
									}
								}
							}
							inx += 1;
						}
					}
				}
			}
			return dsFlightRelatedMsgsFound;
		}

		/// <summary>
		/// Scans the rows in order and returns the first one whose column 2, as a string, equals
		/// sMsgID, or null when none does. Callers pass GetGuid(0).ToString(), which is the same
		/// lowercase hyphenated form stored when rows are added above.
		/// </summary>
		private static DataRow FindMsgRow(DataTable tbl, string sMsgID)
		{
			foreach (DataRow row in tbl.Rows)
			{
				if (Conversions.ToString(row[2]) == sMsgID)
				{
					return row;
				}
			}
			return null;
		}

		/// <summary>
		/// Connection string for a local SQL Server user instance that attaches a database file,
		/// using Windows authentication and a 120-second connect timeout.
		/// </summary>
		public static string DefaultChartConnString = "Data Source=.\\PPSClient;AttachDbFilename=C:\\PPSTemp\\PPSChart.mdf;Integrated Security=True;Connect Timeout=120;User Instance=True";
		public static MemoryStream ms;
		public static string CHARTConnString;

		/// <summary>
		/// Signature for notifications that carry a display timeout, a tip title and text, a
		/// tray-tip icon, and a flag asking for a message box when not in silent mode.
		/// </summary>
		public delegate void DatabaseNotifyEventHandler(int Timeout, string tipTitle, string tipText, ToolTipIcon tipIcon, bool ShowAsMessageBoxIfNotSilent);
		public static event DatabaseNotifyEventHandler DatabaseNotify;
	}
}
