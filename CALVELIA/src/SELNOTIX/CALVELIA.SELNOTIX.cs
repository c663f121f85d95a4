/*
 * Shared helpers for a messaging and file-handling program. SafeQue wraps an MSMQ queue and
 * exposes an event whose handler list is updated without locks. ErrorClient turns an error into a
 * flag-bearing record and posts it as XML to a local private queue. The file helpers move contents
 * as byte arrays between disk, memory streams, FileObject/FileInfoClass holders and a SQL Server
 * "files" table reached through ADO recordsets, and FileInfoClass can flatten its metadata into a
 * delimited string and back. Each database helper opens and closes its own connection, so calls
 * share no state beyond the table rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Data.SqlClient;
using System.Threading;
using System.Runtime.Serialization.Formatters.Soap;
using System.Reflection;
using System.Data;
using System.Web;
using System.Messaging;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace CALVELIA.SELNOTIX
{
	/// <summary>
	/// Holds one MessageQueue instance and a NewMessage event; the queue is created empty in the
	/// constructor with no path set.
	/// </summary>
	public class SafeQue
	{
		public delegate void NewMessageEventHandler(object Message);
		
		
		private MessageQueue _MyQue;
		private MessageQueue MyQue
		{
			get
			{
				return this._MyQue;
			}
			// Synchronized makes the setter lock on this instance, so concurrent assignments of
			// the queue reference are serialized; the getter takes no lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			set
			{
				this._MyQue = value;
			}
		}
		
		
		/// <summary>
		/// Custom accessors replace the default event locking with a compare-and-swap loop, so
		/// handlers can be added or removed from any thread without a lock.
		/// </summary>
		public event NewMessageEventHandler NewMessage
		{
			add
			{
				NewMessageEventHandler newMessageEventHandler = this.NewMessageEvent;
				NewMessageEventHandler expectedHandler;
				do
				{
					// Remember the list this attempt is based on; CompareExchange only stores the
					// new list if the field still holds exactly this instance.
					expectedHandler = newMessageEventHandler;
					NewMessageEventHandler updatedHandler = (NewMessageEventHandler)Delegate.Combine(expectedHandler, value);
					// If another thread changed the list since it was read, CompareExchange
					// returns that newer list, the loop condition fails and the combine is retried
					// on it, so no concurrent subscription is lost.
					newMessageEventHandler = Interlocked.CompareExchange(ref this.NewMessageEvent, updatedHandler, expectedHandler);
				}
				while (newMessageEventHandler != expectedHandler);
			}
			remove
			{
				NewMessageEventHandler newMessageEventHandler = this.NewMessageEvent;
				NewMessageEventHandler expectedHandler;
				do
				{
					expectedHandler = newMessageEventHandler;
					// Same retry pattern as add; Delegate.Remove returns null once the last
					// handler is removed, leaving the field null again.
					NewMessageEventHandler updatedHandler = (NewMessageEventHandler)Delegate.Remove(expectedHandler, value);
					newMessageEventHandler = Interlocked.CompareExchange(ref this.NewMessageEvent, updatedHandler, expectedHandler);
				}
				while (newMessageEventHandler != expectedHandler);
			}
		}
		
		
		/// <summary>
		/// Backing delegate for NewMessage, written only through the Interlocked loops above; it is
		/// null while nobody is subscribed.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private NewMessageEventHandler NewMessageEvent;
		
		
		public SafeQue() : base()
		{
			this.MyQue = new MessageQueue();
		}
	}

}
namespace CALVELIA.SELNOTIX
{
	/// <summary>
	/// Pairs a departure and a destination Airport with a departure time kept as an unparsed
	/// string.
	/// </summary>
	public class FlightPlan
	{
		
		
		public Airport DepartureAirport;
		
		
		public Airport DestinationAirport;
		
		
		private string CDepartureTime;
		
		public string DepartureTime
		{
			get
			{
				return this.CDepartureTime;
			}
			set
			{
				this.CDepartureTime = value;
			}
		}
		
		
		/// <summary>
		/// Each ICAO code is passed straight to an Airport constructor; the time string is stored
		/// as given, with no format check.
		/// </summary>
		public FlightPlan(string DepartureAirportICAO, string DestinationAirportICAO, string DepartureTime) : base()
		{
			this.DepartureAirport = new Airport(DepartureAirportICAO);
			this.DestinationAirport = new Airport(DestinationAirportICAO);
			this.DepartureTime = DepartureTime;
		}
	}

}
namespace CALVELIA.SELNOTIX
{
    public class Servers
	{
		
		
		public Servers() : base()
		{
		}
		
		
		/// <summary>
		/// Explicit values fix each server's integer, so a stored or cast number keeps naming the
		/// same server if members are reordered.
		/// </summary>
		public enum Server
		{
			SQL = 0,
			SELNOTIX = 1,
			WXSUPPORT = 2,
			BRARAFEN = 3,
			DATASERVER = 4,
			AFTN1 = 5,
			AFTN2 = 6,
			FTP1 = 7,
			SMS1 = 8,
			SMS2 = 9,
			FIREWALL = 10
		}
	}
}
namespace CALVELIA.SELNOTIX
{
    /// <summary>
    /// Builds error records and posts them to the local TSERRORQUE private queue; the instance
    /// fields are set by the constructor but the static senders do not read them.
    /// </summary>
    public class ErrorClient
	{
		
		
		public ErrorClient(string SourceName = "N/A", string Project = "N/A") : base()
		{
			this.CSourceName = SourceName;
			this.CProject = Project;
		}
		
		
		private string CSourceName;
		
		
		private string CProject;
		
		
		/// <summary>
		/// Turns a media choice into delivery flags, stamps subject, body, description and the
		/// local time, and hands the record to the queue overload. Every listed media sets
		/// DisplayInTaskbar; a value outside the switch leaves all four flags false. Example:
		/// LogAndSMS gives DisplayInTaskbar, LogOnDisk and SendAsSMS true and SendAsMail false.
		/// </summary>
		public static bool SendError(ErrorMediaType Media, string Subject, string Body, string ErrDescription = "N/A")
		{
			bool SendSuccessful = false;
			// default(...) on the struct starts every bool at false and every string, including
			// SourceName, at null; only the flags chosen below are switched on.
			ErrorClient.TSErrorStructure SendError = default(ErrorClient.TSErrorStructure);
			switch (Media)
			{
				
				case ErrorMediaType.Log:
				{
					SendError.LogOnDisk = true;
					SendError.DisplayInTaskbar = true;
					break;
				}
				
				
				case ErrorMediaType.Mail:
				{
					SendError.SendAsMail = true;
					SendError.DisplayInTaskbar = true;
					break;
				}
				
				
				case ErrorMediaType.ScreenOnly:
				{
					SendError.DisplayInTaskbar = true;
					break;
				}
				
				
				case ErrorMediaType.SMS:
				{
					SendError.SendAsSMS = true;
					SendError.DisplayInTaskbar = true;
					break;
				}
				
				
				case ErrorMediaType.LogAndMail:
				{
					SendError.DisplayInTaskbar = true;
					SendError.LogOnDisk = true;
					SendError.SendAsMail = true;
					break;
				}
				
				
				case ErrorMediaType.LogAndSMS:
				{
					SendError.DisplayInTaskbar = true;
					SendError.LogOnDisk = true;
					SendError.SendAsSMS = true;
					break;
				}
				
				
				case ErrorMediaType.LogMailSMS:
				{
					SendError.DisplayInTaskbar = true;
					SendError.LogOnDisk = true;
					SendError.SendAsSMS = true;
					SendError.SendAsMail = true;
					break;
				}
			}
			SendError.Subject = Subject;
			SendError.Body = Body;
			SendError.ErrorDescription = ErrDescription;
			SendError.Time = DateAndTime.Now;
			ErrorClient.SendError(SendError);
			return SendSuccessful;
		}
		
		
		/// <summary>
		/// Posts the record as one message; the queue is fetched or created on every call and the
		/// formatter is set each time before Send.
		/// </summary>
		public static bool SendError(ErrorClient.TSErrorStructure NewError)
		{
			bool SendSuccessful = false;
			MessageQueue errQue = ErrorClient.GetQ(@".\private$\TSERRORQUE");
			// The formatter is given the struct type so the record is written as XML that a reader
			// configured with the same type can deserialize.
			errQue.Formatter = new XmlMessageFormatter(new Type[] { typeof(ErrorClient.TSErrorStructure)});
			errQue.Send(NewError);
			return SendSuccessful;
		}
		
		
		/// <summary>
		/// Returns a queue for the path, creating it first when it does not exist. Any failure in
		/// either branch is rethrown as a new Exception with the original kept as InnerException,
		/// so callers see "Error Creating Queue" or "Error Getting Queue".
		/// </summary>
		public static MessageQueue GetQ(string queueName)
		{
			MessageQueue Myque = default(MessageQueue);
			// Exists and Create are separate calls, so another process creating the same queue in
			// between makes Create throw, which surfaces as the creation error.
			if (!MessageQueue.Exists(queueName))
			{
				try
				{
					Myque = MessageQueue.Create(queueName);
					return Myque;
				}
				catch (Exception exc)
				{
					ProjectData.SetProjectError(exc);
					Exception Exc = exc;
					throw new Exception("Error Creating Queue", Exc);
				}
			}
			else
			{
				try
				{
					Myque = new MessageQueue(queueName);
					return Myque;
				}
				catch (Exception exc2)
				{
					ProjectData.SetProjectError(exc2);
					Exception Exc2 = exc2;
					throw new Exception("Error Getting Queue", Exc2);
				}
			}
		}
		
		
		/// <summary>
		/// Message body carried through the queue; the four bools tell the consumer which outputs
		/// to use, and Time is the sender's local clock.
		/// </summary>
		public struct TSErrorStructure
		{
			public string SourceName;
			
			public DateTime Time;
			
			public string Subject;
			
			public string Body;
			
			public string ErrorDescription;
			
			public bool SendAsSMS;
			
			public bool SendAsMail;
			
			public bool LogOnDisk;
			
			public bool DisplayInTaskbar;
		}

	}

}
namespace CALVELIA.SELNOTIX
{
    public class Registry
	{
		
		
		public Registry() : base()
		{
		}
		
		
		/// <summary>
		/// Reads the current user's ProxyEnable setting under Internet Settings and returns it as
		/// text; when the value is absent the default 0 comes back as "0".
		/// </summary>
		public static string RegValueProxyEnable()
		{
			// OpenSubKey returns null for a missing key, so if any key in this chain is absent the
			// next call throws NullReferenceException instead of returning a default.
			Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("Microsoft").OpenSubKey("Windows").OpenSubKey("CurrentVersion").OpenSubKey("Internet Settings");
			return Conversions.ToString(RegKey.GetValue("ProxyEnable", 0));
		}
		
		
		public static string RegValueProxyServer()
		{
			Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("Microsoft").OpenSubKey("Windows").OpenSubKey("CurrentVersion").OpenSubKey("Internet Settings");
			// Missing ProxyServer also yields "0" through the same default, not an empty string.
			return Conversions.ToString(RegKey.GetValue("ProxyServer", 0));
		}

	}

}
namespace CALVELIA.SELNOTIX
{
    public class Convert
	{
		
		
		public Convert() : base()
		{
		}
		
		
		/// <summary>
		/// Copies a stream into a new byte array one byte at a time until ReadByte returns -1 at
		/// end of stream. The input stream is left open and positioned at its end.
		/// </summary>
		public static byte[] ConvertStreamToByteBuffer(Stream theStream)
		{
			// Seekable streams are rewound so the whole content is copied; a non-seekable stream
			// is copied only from its current position.
			if (theStream.CanSeek && theStream.Position > 0L)
				theStream.Position = 0L;
			
			int b;
			MemoryStream tempStream = new MemoryStream();
			for (b = theStream.ReadByte(); b != -1; b = theStream.ReadByte())
				tempStream.WriteByte(Conversions.ToByte(b));
			
			return tempStream.ToArray();
		}
		
		
		/// <summary>
		/// Wraps the array in a MemoryStream positioned at 0; the stream reads the array as given
		/// and cannot grow beyond it.
		/// </summary>
		public static Stream ConvertByteBuffferToStream(byte[] b)
		{
			return new MemoryStream(b);
		}
	}

}
namespace CALVELIA.SELNOTIX
{
    /// <summary>
    /// Metadata for one stored file. Every text field starts as "N/A" except FileID, which starts
    /// empty, and FileCompressionType defaults to NONE.
    /// </summary>
    public class FileInfoClass
	{
		
		public string FileName;
		
		public string FileID;
		
		public string FilePath;
		
		public string FileTime;
		
		public string FileDescription;
		
		public string FileUser;
		
		public string FileCommand;
		
		public FileObject.CompressionType FileCompressionType;
		
		
		/// <summary>
		/// Presets all fields to their defaults, then overwrites FileID and FileDescription with
		/// the arguments.
		/// </summary>
		public FileInfoClass(string FileID, string FileDescription) : base()
		{
			this.FileName = "N/A";
			this.FileID = "";
			this.FilePath = "N/A";
			this.FileTime = "N/A";
			this.FileDescription = "N/A";
			this.FileUser = "N/A";
			this.FileCommand = "N/A";
			this.FileID = FileID;
			this.FileDescription = FileDescription;
		}
		
		
		public FileInfoClass() : base()
		{
			this.FileName = "N/A";
			this.FileID = "";
			this.FilePath = "N/A";
			this.FileTime = "N/A";
			this.FileDescription = "N/A";
			this.FileUser = "N/A";
			this.FileCommand = "N/A";
		}
		
		
		/// <summary>
		/// Presets the defaults, then parses the delimited string through the FileInfoString
		/// setter, which throws if the parsed FileID is empty.
		/// </summary>
		public FileInfoClass(string FileInfoString) : base()
		{
			this.FileName = "N/A";
			this.FileID = "";
			this.FilePath = "N/A";
			this.FileTime = "N/A";
			this.FileDescription = "N/A";
			this.FileUser = "N/A";
			this.FileCommand = "N/A";
			this.FileInfoString = FileInfoString;
		}
		
		
		/// <summary>
		/// Joins the fields with the "| |" separator in a fixed order: FileName, FileID, FilePath,
		/// FileTime, FileDescription, FileUser, FileCommand, compression type. The setter splits on
		/// the same separator and reads tokens 0 to 7 by position, so both sides must keep this
		/// order.
		/// </summary>
		public string FileInfoString
		{
			get
			{
				StringBuilder Buffer = new StringBuilder(this.FileName);
				Buffer.Append("| |");
				// An occurrence of the separator inside a value is rewritten to "|_|" so it is not
				// read back as a field boundary; the rewrite is not reversed when parsing.
				Buffer.Append(Strings.Replace(this.FileID, "| |", "|_|", 1, -1, CompareMethod.Binary));
				Buffer.Append("| |");
				Buffer.Append(Strings.Replace(this.FilePath, "| |", "|_|", 1, -1, CompareMethod.Binary));
				Buffer.Append("| |");
				Buffer.Append(Strings.Replace(this.FileTime, "| |", "|_|", 1, -1, CompareMethod.Binary));
				Buffer.Append("| |");
				Buffer.Append(Strings.Replace(this.FileDescription, "| |", "|_|", 1, -1, CompareMethod.Binary));
				Buffer.Append("| |");
				Buffer.Append(Strings.Replace(this.FileUser, "| |", "|_|", 1, -1, CompareMethod.Binary));
				Buffer.Append("| |");
				Buffer.Append(Strings.Replace(this.FileCommand, "| |", "|_|", 1, -1, CompareMethod.Binary));
				Buffer.Append("| |");
				Buffer.Append(Strings.Replace(this.FileCompressionType.ToString(), "| |", "|_|", 1, -1, CompareMethod.Binary));
				// Two closing separators end the string. Example: name "a.txt", ID "42", other
				// fields "N/A" and NONE give "a.txt| |42| |N/A| |N/A| |N/A| |N/A| |N/A| |NONE| ||
				// |", which splits into tokens 0 to 7 followed by two empty tokens.
				Buffer.Append("| |");
				Buffer.Append("| |");
				return Buffer.ToString();
			}
			set
			{
				// Fewer than eight tokens makes the indexing below throw IndexOutOfRangeException;
				// tokens past index 7 are ignored.
				string[] Tokens = Strings.Split(value, "| |", -1, CompareMethod.Binary);
				this.FileName = Tokens[0];
				this.FileID = Tokens[1];
				this.FilePath = Tokens[2];
				this.FileTime = Tokens[3];
				this.FileDescription = Tokens[4];
				this.FileUser = Tokens[5];
				this.FileCommand = Tokens[6];
				string CType = Tokens[7];
				// The type name is compared case-sensitively; a name matching neither member
				// leaves FileCompressionType at whatever it held before.
				if (Operators.CompareString(CType, FileObject.CompressionType.NONE.ToString(), false) == 0)
					this.FileCompressionType = FileObject.CompressionType.NONE;
				else
				{
					if (Operators.CompareString(CType, FileObject.CompressionType.XceedQC.ToString(), false) == 0)
						this.FileCompressionType = FileObject.CompressionType.XceedQC;
				}
				// This check runs after all fields are assigned, so an empty FileID throws with
				// the object already overwritten by the parsed values.
				if (Strings.Len(this.FileID) == 0)
					throw new ArgumentOutOfRangeException("FileInfoClass", "The length of FileID must be greater than 0");
			}
		}

	}

}
namespace CALVELIA.SELNOTIX
{
    /// <summary>
    /// Holds file bytes together with their FileInfoClass metadata and exposes them as an array or
    /// as a stream.
    /// </summary>
    public class FileObject
	{
		
		public FileInfoClass FileInfo;
		private byte[] b;
		
		public enum CompressionType
		{
			NONE,
			XceedQC
		}
		
		
		/// <summary>
		/// Builds the metadata from a delimited FileInfoString; no file bytes are loaded, so Exists
		/// stays false until ByteArray or FileStream is set.
		/// </summary>
		public FileObject(string FileInfoString) : base()
		{
			this.FileInfo = new FileInfoClass();
			this.FileInfo = new FileInfoClass(FileInfoString);
		}
		
		
		public FileObject(string FileID, string FileDescription, string FileName) : base()
		{
			this.FileInfo = new FileInfoClass();
			this.FileInfo.FileID = FileID;
			this.FileInfo.FileDescription = FileDescription;
			this.FileInfo.FileName = FileName;
		}
		
		
		/// <summary>
		/// Reads the whole file at Path into memory through FileIO.IOReadBuffer; only FileID is
		/// set, the other metadata keeps its defaults.
		/// </summary>
		public FileObject(string FileID, string Path) : base()
		{
			this.FileInfo = new FileInfoClass();
			this.FileInfo.FileID = FileID;
			this.ByteArray = FileIO.IOReadBuffer(Path);
		}
		
		
		/// <summary>
		/// True once a byte array has been assigned; an empty array still counts as existing.
		/// </summary>
		public bool Exists
		{
			get
			{
				if (this.b == null)
					return false;
				else
					return true;
			}
		}
		
		/// <summary>
		/// Reading throws when no bytes were set; assigning null makes Exists false again.
		/// </summary>
		public byte[] ByteArray
		{
			get
			{
				if (this.Exists == false)
					throw new Exception("The FileObject contains no file data");
				return this.b;
			}
			set
			{
				this.b = value;
			}
		}
		
		/// <summary>
		/// Returned as a boxed int; reads the field directly, so it throws NullReferenceException
		/// when no bytes are held instead of the ByteArray message.
		/// </summary>
		public object Size
		{
			get
			{
				return this.b.Length;
			}
		}
		
		/// <summary>
		/// Each get returns a new MemoryStream over the held array; a set copies the given stream,
		/// rewound when seekable, into a new array.
		/// </summary>
		public Stream FileStream
		{
			get
			{
				return Convert.ConvertByteBuffferToStream(this.ByteArray);
			}
			set
			{
				this.ByteArray = Convert.ConvertStreamToByteBuffer(value);
			}
		}

	}

}
namespace CALVELIA.SELNOTIX
{
    public class FileIO
	{
		
		public enum SaveType
		{
			Overwrite,
			Append
		}
		
		
		public enum OutputType
		{
			Http,
			File
		}
		
		
		public FileIO() : base()
		{
		}
		
		
		/// <summary>
		/// Reads a text file line by line and joins the lines with CRLF. The loop appends before
		/// testing for null, so one extra CRLF follows the last line. Any failure, not only a
		/// missing file, is reported as FileNotFoundException naming the path.
		/// </summary>
		public static string ReadTextFile2(string Fullpath)
		{
			StreamReader MyStream = default(StreamReader);
			StringBuilder Buffer = new StringBuilder();
			try
			{
				MyStream = File.OpenText(Fullpath);
				string Lin;
				do
				{
					Lin = MyStream.ReadLine();
					Buffer.Append(Lin);
					Buffer.Append("\r\n");
				}
				while (Lin != null);
				MyStream.Close();
				return Buffer.ToString();
			}
			catch (Exception exc)
			{
				ProjectData.SetProjectError(exc);
				throw new FileNotFoundException("The file " + Fullpath + " was not found");
			}
		}
		
		
		/// <summary>
		/// Returns the entire file in one ReadBytes call, so the file length must fit in an int.
		/// Both reader and stream are closed in finally on success and on failure.
		/// </summary>
		public static byte[] ReadFileFromDisk(string FilePath)
		{
			FileStream fileStream = null;
			BinaryReader binaryStream = null;
			
			try
			{
				fileStream = new FileStream(FilePath, FileMode.Open);
				binaryStream = new BinaryReader(fileStream);
				byte[] r = binaryStream.ReadBytes((int)fileStream.Length);
				return r;
			}
			catch (FileNotFoundException Exc1)
			{
				ProjectData.SetProjectError(Exc1);
				throw Exc1;
			}
			catch (DirectoryNotFoundException Exc2)
			{
				ProjectData.SetProjectError(Exc2);
				throw Exc2;
			}
			catch (Exception Exc3)
			{
				ProjectData.SetProjectError(Exc3);
				throw Exc3;
			}
			finally
			{
				if (binaryStream != null)
					binaryStream.Close();
				if (fileStream != null)
					fileStream.Close();
			}
		}
		
		
		/// <summary>
		/// Fetches the FILEDATA column of the row whose FILEID matches, from the given table, over
		/// the connection DataBase.ADODBSqlConnection supplies.
		/// </summary>
		public static byte[] ReadFileFromDatabase(DataBases db, string tableName, string FileID)
		{
			ADODB.Connection objCon = DataBase.ADODBSqlConnection(db);
			ADODB.Recordset rs = new ADODB.Recordset();
			object RecordsAffected;
			// Single quotes in the ID are doubled so the value stays one SQL string literal;
			// example: O'Neil becomes 'O''Neil'. The table name is inserted as given.
			rs = objCon.Execute("SELECT FILEDATA FROM " + tableName + " WHERE FILEID='" + Strings.Replace(FileID, "'", "''", 1, -1, CompareMethod.Binary) + "'", out RecordsAffected, -1);
			// ActualSize is the stored length, so one GetChunk call returns the whole value.
			byte[] r = (byte[])rs.Fields["FILEDATA"].GetChunk(rs.Fields["FILEDATA"].ActualSize);
			rs.Close();
			objCon.Close();
			return r;
		}
		
		
		/// <summary>
		/// Inserts or updates one row of the given table keyed by FILEID: the keyset cursor with
		/// optimistic locking lets the recordset be edited and then saved by Update.
		/// </summary>
		public static object SaveFileToDatabase(DataBases db, string FileID, string TableName, string Displayname, byte[] b)
		{
			object SaveFileToDatabase = default(object);
			ADODB.Connection objCon = DataBase.ADODBSqlConnection(db);
			ADODB.Recordset RsFile = new ADODB.Recordset();
			string SafeFileID = Strings.Replace(FileID, "'", "''", 1, -1, CompareMethod.Binary);
			Debug.WriteLine("Select * from " + TableName + " WHERE FILEID='" + SafeFileID + "'");
			RsFile.Open("Select * from " + TableName + " WHERE FILEID='" + SafeFileID + "'", objCon, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
			// EOF right after opening means no row has this FILEID, so a new row is added;
			// otherwise the existing row's fields are overwritten.
			if (RsFile.EOF)
				RsFile.AddNew(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
			RsFile.Fields["FILEID"].Value = FileID;
			RsFile.Fields["DISPLAYTIME"].Value = Displayname;
			RsFile.Fields["FILEDATA"].AppendChunk(b);
			RsFile.Update(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
			RsFile.Close();
			objCon.Close();
			return SaveFileToDatabase;
		}
		
		
		/// <summary>
		/// Turns every byte of the file into one character with Strings.Chr and returns them as a
		/// string.
		/// </summary>
		public static string ReadBinFileAsString(string FilePath)
		{
			FileStream fileStream = null;
			BinaryReader binaryStream = null;
			
			try
			{
				fileStream = new FileStream(FilePath, FileMode.Open);
				binaryStream = new BinaryReader(fileStream);
				StringBuilder buffer = new StringBuilder();
				int i = 0;
				// Upper bound is length minus one because the loop is inclusive; a 3-byte file
				// reads indexes 0, 1 and 2, and an empty file gives -1, so nothing is read.
				int b = (int)(FileSystem.FileLen(FilePath) - 1L);
				for (i = 0; i <= b; i++)
					buffer.Append(Strings.Chr((int)binaryStream.ReadByte()));
				return buffer.ToString();
			}
			catch (FileNotFoundException Exc1)
			{
				ProjectData.SetProjectError(Exc1);
				throw Exc1;
			}
			catch (DirectoryNotFoundException Exc2)
			{
				ProjectData.SetProjectError(Exc2);
				throw Exc2;
			}
			catch (Exception Exc3)
			{
				ProjectData.SetProjectError(Exc3);
				throw Exc3;
			}
			finally
			{
				if (binaryStream != null)
					binaryStream.Close();
				if (fileStream != null)
					fileStream.Close();
			}
		}
		
		
		/// <summary>
		/// Reads the whole file using the system's default encoding; the using block closes the
		/// reader even if reading throws.
		/// </summary>
		public static string ReadTextFile(string filename)
		{
			using (StreamReader dr = new StreamReader(filename, System.Text.Encoding.Default))
				return dr.ReadToEnd();
		}
		
		
		/// <summary>
		/// Append adds to the end of the file, creating it if needed; Overwrite replaces any
		/// existing content. Both write with StreamWriter's default encoding.
		/// </summary>
		public static object SaveTextFile(string filename, string FileContent, SaveType Type)
		{
			object SaveTextFile = default(object);
			switch (Type)
			{
				case SaveType.Append:
				{
					StreamWriter dr = new StreamWriter(filename, true);
					dr.Write(FileContent);
					dr.Close();
					break;
				}
				case SaveType.Overwrite:
				{
					StreamWriter dr = new StreamWriter(filename, false);
					dr.Write(FileContent);
					dr.Close();
					break;
				}
			}
			return SaveTextFile;
		}
		
		
		/// <summary>
		/// Writes the array into a new file; FileMode.CreateNew throws IOException if the file
		/// already exists, so an existing file is never replaced.
		/// </summary>
		public static object SaveBinaryFile(string filename, byte[] b)
		{
			object SaveBinaryFile = default(object);
			MemoryStream MemStream = new MemoryStream(b, 0, b.Length);
			FileStream fs = new FileStream(filename, FileMode.CreateNew);
			MemStream.WriteTo(fs);
			MemStream.Close();
			fs.Close();
			fs = null;
			MemStream = null;
			return SaveBinaryFile;
		}
		
		
		public static  bool FileExist(string filename)
		{
			return File.Exists(filename);
		}
		
		
		/// <summary>
		/// Reads the file through IOReadStream and copies that memory stream into a new array, so
		/// the file ends up copied twice in memory.
		/// </summary>
		public static byte[] IOReadBuffer(string filePath)
		{
			return Convert.ConvertStreamToByteBuffer(FileIO.IOReadStream(filePath));
		}
		
		
		/// <summary>
		/// Loads the whole file into a MemoryStream and closes the file before returning, so the
		/// caller holds no file handle; the stream starts at position 0.
		/// </summary>
		public static Stream IOReadStream(string FilePath)
		{
			FileStream fs = new FileStream(FilePath, FileMode.Open);
			byte[] b = Convert.ConvertStreamToByteBuffer(fs);
			MemoryStream ReadStreamReturn = new MemoryStream(b);
			fs.Close();
			return ReadStreamReturn;
		}
		
		
		/// <summary>
		/// Copies the stream from its start when seekable, writes it through IOWriteBuffer and then
		/// closes the caller's stream.
		/// </summary>
		public static  bool IOWriteStream(string FilePath, Stream s)
		{
			bool IOWriteStream = false;
			byte[] b;
			b = Convert.ConvertStreamToByteBuffer(s);
			IOWriteBuffer(FilePath, b);
			s.Close();
			return IOWriteStream;
		}
		
		
		public static  bool IOWriteBuffer(string FilePath, byte[] b)
		{
			bool WriteBufferReturn = false;
			// FileMode.Create truncates an existing file, so the file afterwards holds exactly the
			// array's bytes.
			FileStream fs = new FileStream(FilePath, FileMode.Create);
			fs.Write(b, 0, b.Length);
			fs.Close();
			return WriteBufferReturn;
		}
		
		
		/// <summary>
		/// Looks up FileInfo.FileID in the files table of the local FILES database. On a match it
		/// returns FILEDATA and fills the rest of FileInfo from the row; with no match it returns
		/// null and leaves FileInfo unchanged.
		/// </summary>
		public static  byte[] DBReadBuffer(ref FileInfoClass FileInfo)
		{
			byte[] b = null;
			ADODB.Connection objCon = new ADODB.Connection();
			objCon.Provider = "sqloledb";
			objCon.Properties["Data Source"].Value = "localhost";
			objCon.Properties["Initial Catalog"].Value = "FILES";
			objCon.Properties["User ID"].Value = "SQLUSER";
			objCon.Properties["Password"].Value = "PASSWORD_PLACEHOLDER";
			objCon.Open("", "", "", -1);
			ADODB.Recordset rs;
			object RecordsAffected;
			rs = objCon.Execute("SELECT * FROM files WHERE FILEID='" + Strings.Replace(FileInfo.FileID, "'", "''", 1, -1, CompareMethod.Binary) + "'", out RecordsAffected, -1);
			if (rs.EOF == false)
			{
				b = (byte[])rs.Fields["FILEDATA"].GetChunk(rs.Fields["FILEDATA"].ActualSize);
				FileInfo.FileCommand = Conversions.ToString(rs.Fields["FileCommand"].Value);
				FileInfo.FileDescription = Conversions.ToString(rs.Fields["FileDescription"].Value);
				FileInfo.FileID = FileInfo.FileID;
				FileInfo.FileName = Conversions.ToString(rs.Fields["FileName"].Value);
				FileInfo.FileTime = Conversions.ToString(rs.Fields["FileTime"].Value);
				FileInfo.FileUser = Conversions.ToString(rs.Fields["FileUser"].Value);
				FileInfo.FilePath = Conversions.ToString(rs.Fields["FilePath"].Value);
				// The compression type is read as an integer and cast, so the stored number must
				// match the enum order: 0 for NONE, 1 for XceedQC.
				FileInfo.FileCompressionType = (FileObject.CompressionType)Conversions.ToInteger(rs.Fields["FileCompressionType"].Value);
			}
			rs.Close();
			objCon.Close();
			
			return b;
		}
		
		
		/// <summary>
		/// Returns only FILEDATA for the ID from the same local FILES database; it does not test
		/// for EOF before reading the field.
		/// </summary>
		public static byte[] DBReadBuffer(string fileid)
		{
			byte[] b;
			ADODB.Connection objCon = new ADODB.Connection();
			objCon.Provider = "sqloledb";
			objCon.Properties["Data Source"].Value = "localhost";
			objCon.Properties["Initial Catalog"].Value = "FILES";
			objCon.Properties["User ID"].Value = "SQLUSER";
			objCon.Properties["Password"].Value = "PASSWORD_PLACEHOLDER";
			objCon.Open("", "", "", -1);
			ADODB.Recordset rs;
			object RecordsAffected;
			rs = objCon.Execute("SELECT FILEDATA FROM files WHERE FILEID='" + Strings.Replace(fileid, "'", "''", 1, -1, CompareMethod.Binary) + "'", out RecordsAffected, -1);
			b = (byte[])rs.Fields["FILEDATA"].GetChunk(rs.Fields["FILEDATA"].ActualSize);
			rs.Close();
			objCon.Close();
			
			return b;
		}
		
		
		/// <summary>
		/// Wraps the bytes from DBReadBuffer in a MemoryStream positioned at 0.
		/// </summary>
		public static Stream DBReadStream(string fileid)
		{
			byte[] b = FileIO.DBReadBuffer(fileid);
			return new MemoryStream(b);
		}
		
		
		/// <summary>
		/// Inserts or updates the files row keyed by FileInfo.FileID with the bytes and every
		/// metadata field, through an editable keyset recordset saved by Update.
		/// </summary>
		public static  bool DBWriteBuffer(byte[] b, FileInfoClass FileInfo)
		{
			ADODB.Connection objCon = new ADODB.Connection();
			objCon.Provider = "sqloledb";
			objCon.Properties["Data Source"].Value = "localhost";
			objCon.Properties["Initial Catalog"].Value = "FILES";
			objCon.Properties["User ID"].Value = "SQLUSER";
			objCon.Properties["Password"].Value = "PASSWORD_PLACEHOLDER";
			objCon.Open("", "", "", -1);
			ADODB.Recordset RSfile = new ADODB.Recordset();
			RSfile.Open("Select * from FILES WHERE FILEID='" + Strings.Replace(FileInfo.FileID, "'", "''", 1, -1, CompareMethod.Binary) + "'", objCon, ADODB.CursorTypeEnum.adOpenKeyset, ADODB.LockTypeEnum.adLockOptimistic, -1);
			// No row for this ID yet, so a new one is added; otherwise the existing row is edited
			// in place.
			if (RSfile.EOF)
				RSfile.AddNew(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
			RSfile.Fields["FILEID"].Value = FileInfo.FileID;
			RSfile.Fields["FileDescription"].Value = FileInfo.FileDescription;
			RSfile.Fields["FILEDATA"].AppendChunk(b);
			RSfile.Fields["FileName"].Value = FileInfo.FileName;
			RSfile.Fields["FileTime"].Value = FileInfo.FileTime;
			RSfile.Fields["FileCommand"].Value = FileInfo.FileCommand;
			RSfile.Fields["FileUser"].Value = FileInfo.FileUser;
			RSfile.Fields["FilePath"].Value = FileInfo.FilePath;
			// The enum is assigned as the column value, so the row stores it in the same numeric
			// form DBReadBuffer casts back.
			RSfile.Fields["FileCompressionType"].Value = FileInfo.FileCompressionType;
			RSfile.Update(System.Reflection.Missing.Value, System.Reflection.Missing.Value);
			RSfile.Close();
			objCon.Close();
			return true;
		}
		
		
		/// <summary>
		/// Builds metadata from the ID and description with the other fields at "N/A", then stores
		/// it through the FileInfoClass overload.
		/// </summary>
		public static  bool DBWriteBuffer(byte[] b, string FileId, string Description)
		{
			FileInfoClass FileInfo = new FileInfoClass(FileId, Description);
			FileInfo.FileDescription = Description;
			return FileIO.DBWriteBuffer(b, FileInfo);
		}
		
		
		/// <summary>
		/// Despite the name this takes text; the string is encoded with the system default encoding
		/// before being stored.
		/// </summary>
		public static  bool DBWriteStream(string s, FileInfoClass FileInfo)
		{
			return FileIO.DBWriteBuffer(System.Text.Encoding.Default.GetBytes(s), FileInfo);
		}
		
		
		/// <summary>
		/// Copies the stream, rewound first when seekable, into an array and stores it under the ID
		/// and description.
		/// </summary>
		public static  bool DBWriteStream(Stream s, string FileId, string Description)
		{
			return FileIO.DBWriteBuffer(Convert.ConvertStreamToByteBuffer(s), FileId, Description);
		}
		
		
		/// <summary>
		/// Sends one large column to an HTTP response or a file in chunks of iBUFFER_LENGTH bytes.
		/// It first reads a text pointer and the data length, then issues READTEXT repeatedly,
		/// advancing an offset until the whole length has been written.
		/// </summary>
		public static void OutputDbBLOB(DataBases eASDatabase, string sSQLTableName, string sSQLBLOBFieldName, string sSQLWhereClause, DataBase.OutputType eOutputTo = DataBase.OutputType.Http, string sDestFilePath = "", string sContentType = "Pdf", int iBUFFER_LENGTH = 32768)
		{
			SqlConnection cn = DataBase.SqlConnection(eASDatabase);
			SqlCommand getTextPointerCmd = new SqlCommand();
			getTextPointerCmd.Connection = cn;
			// TEXTPTR and DATALENGTH come back through output parameters; the where clause is
			// appended after the table name as given, so it must carry its own WHERE keyword.
			string sSQL = "SELECT @Pointer=TEXTPTR(" + sSQLBLOBFieldName + "), @Length=DataLength(" + sSQLBLOBFieldName + ") FROM " + sSQLTableName + " " + sSQLWhereClause;
			getTextPointerCmd.CommandText = sSQL;
			
			SqlParameter parmPointer = getTextPointerCmd.Parameters.Add(
				"@Pointer", SqlDbType.VarBinary, 100);
			parmPointer.Direction = ParameterDirection.Output;
			SqlParameter parmLength = getTextPointerCmd.Parameters.Add(
				"@Length", SqlDbType.Int);
			parmLength.Direction = ParameterDirection.Output;
			getTextPointerCmd.ExecuteNonQuery();
			
			// A null pointer means no row matched or the column is null, so the connection is
			// closed and nothing is written.
			if (parmPointer.Value == System.DBNull.Value)
				// there is no image to stream back
				cn.Close();
			else
			{
				// get the image data
				SqlCommand getImageCmd = new SqlCommand();
				getImageCmd.Connection = cn;
				// HOLDLOCK keeps a shared lock during each read so the value cannot change between
				// chunks.
				string getImageCmdSql = "READTEXT " + sSQLTableName + "." + sSQLBLOBFieldName + " @Pointer @Offset @Size HOLDLOCK";
				getImageCmd.CommandText = getImageCmdSql;
				SqlParameter getImageCmdParmPointer = getImageCmd.Parameters.Add("@Pointer", SqlDbType.Binary, 16);
				SqlParameter getImageCmdParmOffset = getImageCmd.Parameters.Add("@Offset", SqlDbType.Int);
				SqlParameter getImageCmdParmSize = getImageCmd.Parameters.Add("@Size", SqlDbType.Int);
				
				FileStream ostrm = default(FileStream);
				if (eOutputTo ==  DataBase.OutputType.File)
					// create a file stream to write the image to on the file system
					ostrm = new FileStream(sDestFilePath, FileMode.Create, FileAccess.Write);
				
				// the offset to attach to the stream
				int iOffset = 0;
				getImageCmdParmOffset.Value = iOffset;
				
				// the buffer that holds each segment of the larger set
				byte[] blob = new byte[iBUFFER_LENGTH - 1 + 1];
				
				if (eOutputTo ==  DataBase.OutputType.Http)
					// set the content type of the output
					HttpContext.Current.Response.ContentType = "application/" + sContentType;
				
				// There is only one column in the reader. It has an index of 0
				int iColumnForReader = 0;
				do
				{
					getImageCmdParmPointer.Value = parmPointer.Value;
					// The last chunk shrinks to what remains. Example: a length of 70000 with a
					// 32768 buffer reads 32768 at offset 0, 32768 at 32768 and 4464 at 65536, and
					// the loop stops at 70000.
					if (iOffset + iBUFFER_LENGTH >= Conversions.ToInteger(parmLength.Value))
						getImageCmdParmSize.Value = Conversions.ToInteger(parmLength.Value) - iOffset;
					else
						getImageCmdParmSize.Value = iBUFFER_LENGTH;
					
					SqlDataReader dataReaderImage = getImageCmd.ExecuteReader(
						CommandBehavior.SingleResult);
					dataReaderImage.Read();
					// Only Size bytes are copied into the reused buffer, and only that many are
					// written below, so leftover bytes from a longer earlier chunk are never sent.
					dataReaderImage.GetBytes(iColumnForReader, 0, blob, 0, Conversions.ToInteger(getImageCmdParmSize.Value));
					dataReaderImage.Close();
					
					switch (eOutputTo)
					{
						case DataBase.OutputType.Http:
						{
							// output the blob to the Http context
							HttpContext context = HttpContext.Current;
							context.Response.OutputStream.Write(blob, 0, Conversions.ToInteger(getImageCmdParmSize.Value));
							// flush the buffer to the client
							context.Response.Flush();
							context = null;
							break;
						}
						case DataBase.OutputType.File:
						{
							// output the blob to the file system
							ostrm.Write(blob, 0, Conversions.ToInteger(getImageCmdParmSize.Value));
							break;
						}
					}
					
					// account for the data added when reading the stream
					iOffset = Conversions.ToInteger(Operators.AddObject(iOffset, getImageCmdParmSize.Value));
					// The next READTEXT starts right after the bytes just written.
					getImageCmdParmOffset.Value = iOffset;
				}
				while (!(iOffset >= Conversions.ToInteger(parmLength.Value)));
				// The file stream exists only for file output; HTTP output is left to the response
				// to complete.
				if (eOutputTo == DataBase.OutputType.File)
					ostrm.Close();
				
				cn.Close();
			}
		}
	}
}
