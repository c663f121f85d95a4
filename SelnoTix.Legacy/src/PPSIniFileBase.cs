/*
 * Builds the key/value settings files handed to the PPS programs at launch and writes them to
 * disk. The constructor records the user. For every command except PPSAcftStandAlone it also adds
 * a common set of entries and names the file after the command. Subclass constructors then add or
 * override entries through AddFileContent, which fills in a default value for each
 * FileContentType. AddToFileContent keeps every entry in one dictionary, so a repeated key
 * replaces its value instead of adding a line. Save writes one line per entry, either into the
 * input-data folder or to a given path, and returns the path actually written.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using System.IO;
using SelnoTix.Legacy;

namespace SelnoTix.Legacy
{
	//------------------------------------------------------------
	//Base class for all classes
	//used to create INI files that get handed to the PPS
	//when the programs are launched.
	//------------------------------------------------------------
	
	public abstract class PPSIniFileBase
	{
		/// <summary>
		/// Field initializers run before this body, so FileContent already exists when entries are
		/// added here.
		/// </summary>
		protected PPSIniFileBase(IUser user, PPSCommands PPSCommand)
		{
			CurrentUser = user;

			// For any other command the file is named after the enum value, e.g.
			// PPSCommands.PPSFLT gives "PPSFLT.ini". For PPSAcftStandAlone nothing is added, and
			// FileName keeps "PPSWin.ini" unless the subclass sets it. InputDataDir calls the
			// virtual GetInputDataDir, so a subclass override already applies during base
			// construction.
			if (!PPSCommand.Equals(PPSCommands.PPSAcftStandAlone))
			{
				AddFileContent(FileContentType.PPSShareDirBase);
				AddFileContent(FileContentType.CommonAppDataDir);
				AddFileContent(FileContentType.UserTempDir);
				AddFileContent(FileContentType.InputDataDir);
				AddFileContent(FileContentType.PPSNameIcaoId);
				AddFileContent(FileContentType.NavDataDir);
				AddFileContent(FileContentType.PPSCommand, PPSCommand.ToString());
				FileName = string.Format("{0}.ini", PPSCommand.ToString());
			}
		}

		/// <summary>
		/// Adds the specific Content based on FileContentType to the FileContent object.
		/// If just the type is passed, then the default value is set.
		/// If value is passed, the value passed overrides the default value.
		/// For example, either AddFileContent(FileContentType.AcftDirectoryPath) OR
		/// AddFileContent(FileContentType.AcftDirectoryPath, "C:\Program Files\PPS") will work.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="value">Overrides the default value for the given type</param>
		protected void AddFileContent(FileContentType type, string value = null)
		{
			// Each case replaces a null or empty value with its default and stores the entry. Most
			// keys are the enum name, and some come from resource strings. A type with no case
			// falls to default and adds nothing.
			switch (type)
			{
				// An empty aircraft name is still written, as "???", rather than left out.
				case FileContentType.AcftName:
					//value is required
					if (string.IsNullOrEmpty(value)) value = "???";
					AddToFileContent(FileContentType.AcftName.ToString(), value);
					break;
				case FileContentType.AcftDirectoryPath:
					// Both directory defaults get a trailing backslash, so an assets folder C:\A
					// is written as C:\A\.
					if (string.IsNullOrEmpty(value))
						value = string.Format("{0}\\", PPS2CBSettings.get_AssetsDir(CurrentUser.CurrentAccount));
					AddToFileContent(FileContentType.AcftDirectoryPath.ToString(), value);
					break;
				case FileContentType.TempDirectoryPath:
					if (string.IsNullOrEmpty(value))
						value = string.Format("{0}\\", PPSFileSystem.GetHomepath());
					AddToFileContent(FileContentType.TempDirectoryPath.ToString(), value);
					break;
				case FileContentType.PdfProgram:
					// The default is built by plain concatenation, so GetPPSProgramFiles must
					// return a folder ending in a backslash for the result to be a well-formed
					// path.
					if (string.IsNullOrEmpty(value))
						value = string.Format("{0}Flightplanning\\{1}", MFileLocationsManager.Instance().GetPPSProgramFiles(), PPS2CBSettings.GetPdfUtilitiesrFileName);
					AddToFileContent(FileContentType.PdfProgram.ToString(), value);
					break;
				case FileContentType.PPSShareDirBase:
					if (string.IsNullOrEmpty(value))
						value = PPS2CBSettings.PPSShareDirBase;
					AddToFileContent(My.Resources.Strings.PPSStartupCmd_CompanyDataDir, value);
					break;
				case FileContentType.CommonAppDataDir:
					if (string.IsNullOrEmpty(value))
						value = PPS2CBSettings.ProgramDataDir;
					AddToFileContent(My.Resources.Strings.PPSStartupCmd_CommonAppDataDir, value);
					break;
				case FileContentType.UserTempDir:
					if (string.IsNullOrEmpty(value))
						value = PPSFileSystem.GetHomepath();
					AddToFileContent(My.Resources.Strings.PPSStartupCmd_UserTempDir, value);
					break;
				case FileContentType.InputDataDir:
					if (string.IsNullOrEmpty(value))
						value = GetInputDataDir();
					AddToFileContent(My.Resources.Strings.InputDataDirPrefix, value);
					break;
				case FileContentType.PPSNameIcaoId:
					// With no user and no value, the entry is still added with an empty value.
					// With a user, CurrentAccount must be set, because GetPPSNameICAOId reads it.
					if (string.IsNullOrEmpty(value) && CurrentUser != null)
						value = GetPPSNameICAOId(CurrentUser);
					AddToFileContent(FileContentType.PPSNameIcaoId.ToString(), value);
					break;
				case FileContentType.PPSCommand:
					// PPSCommand has no default, so an empty value throws instead of writing a
					// blank command.
					if (string.IsNullOrEmpty(value))
						throw new Exception("When calling this method with the PPSCommand type, a value must be specified");
					AddToFileContent(My.Resources.Strings.PPSCommandPrefix, value);
					break;
				case FileContentType.PPSSharedMutex:
					// Each call makes a new GUID-based name ending in "_PPSAliveMutex", so every
					// file gets a distinct mutex name.
					if (string.IsNullOrEmpty(value))
						value = GetPPSSharedMutexName();
					AddToFileContent(My.Resources.Strings.PPSSharedMutexNamePrefix, value);
					break;
				case FileContentType.WxDataDir:
					if (string.IsNullOrEmpty(value))
						value = PPS2CBSettings.WXDir;
					AddToFileContent(FileContentType.WxDataDir.ToString(), value);
					break;
				case FileContentType.MetDataDir:
					if (string.IsNullOrEmpty(value))
						value = PPS2CBSettings.MetDir;
					AddToFileContent(FileContentType.MetDataDir.ToString(), value);
					break;
				case FileContentType.NavDataDir:
					if (string.IsNullOrEmpty(value))
						value = GetCurrentNAVDataDir();
					AddToFileContent(FileContentType.NavDataDir.ToString(), value);
					break;
				case FileContentType.FastRoutingExeFilePath:
					if (string.IsNullOrEmpty(value))
						value = PPS2CBSettings.FastRoutingExeFilePath;
					AddToFileContent(FileContentType.FastRoutingExeFilePath.ToString(), value);
					break;
				case FileContentType.UniqueId:
					if (string.IsNullOrEmpty(value))
						value = System.Guid.NewGuid().ToString();
					AddToFileContent(FileContentType.UniqueId.ToString(), value);
					break;
				case FileContentType.FullAccountName:
					if (string.IsNullOrEmpty(value) && CurrentUser != null)
						value = CurrentUser.ToString();
					AddToFileContent(FileContentType.FullAccountName.ToString(), value);
					break;
				case FileContentType.DepartureTime:
					// The default is the current UTC time as a 12-digit stamp of year, month, day,
					// hour and minute.
					if (string.IsNullOrEmpty(value))
						value = DateTime.UtcNow.ToString("yyyyMMddHHmm");
					AddToFileContent(FileContentType.DepartureTime.ToString(), value);
					break;
				case FileContentType.PPSProgramFiles:
					if (string.IsNullOrEmpty(value)) value = MFileLocationsManager.Instance().GetPPSProgramFiles();
					AddToFileContent(FileContentType.PPSProgramFiles.ToString(), value);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Adds a new entry or replaces an existing entry in the INI File contents
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		protected void AddToFileContent(string key, string value)
		{
			// Dictionary.Add would throw on a duplicate key. This keeps one line per key, and the
			// later call's value wins.
			if (FileContent.ContainsKey(key))
			{
				FileContent[key] = value;
			}
			else
			{
				FileContent.Add(key, value);
			}
		}

		/// <summary>
		/// Starts from "&lt;ProgramDataGISDir&gt;\NAV" and appends the LegacyPath of the newest
		/// valid NAV data set at the current UTC time, e.g. GIS folder G and LegacyPath L give
		/// G\NAV\L. Any exception is swallowed and the value built so far is returned; that value
		/// is null if reading the GIS folder itself fails.
		/// </summary>
		private string GetCurrentNAVDataDir()
		{
			string navDir = null;
			try
			{
				navDir = string.Format("{0}\\NAV", PPS2CBSettings.ProgramDataGISDir);

				INAVDataSet currentNavData = EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledNAV2Data().GetMostRecentValidNAVDataSet(DateTime.UtcNow, false);

				if (currentNavData != null)
				{
					if (!string.IsNullOrEmpty(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(currentNavData.LegacyPath)))
					{
						navDir = string.Format("{0}\\{1}", navDir, currentNavData.LegacyPath);
					}
				}
			}
			catch { }
			return navDir;
		}

		/// <summary>
		/// For OC and AC, the input data directory needs to specific to the current user
		/// 
		/// </summary>
		/// <returns></returns>
		protected virtual string GetInputDataDir()
		{
			// The path is <homepath>\PPS Communication\Input Data, created if missing, so each
			// call may write to disk. Save also uses this folder, so an override moves both the
			// InputDataDir entry and the saved file.
			var inputDir = new DirectoryInfo(string.Format("{0}\\{1}", GetPPSCommunicationDir(), "Input Data"));
			if (!inputDir.Exists) inputDir.Create();
			return inputDir.FullName;
		}

		protected string GetPPSCommunicationDir()
		{
			return string.Format("{0}\\{1}", PPSFileSystem.GetHomepath(), "PPS Communication");
		}

		protected string GetPPSSharedMutexName()
		{
			return System.Guid.NewGuid().ToString() + "_PPSAliveMutex";
		}

		protected string GetPPSNameICAOId(ASInterfaces.UserInterfaces.IUser user)
		{
			return user.CurrentAccount.ICAO_ID;
		}

		public string Save(bool WithoutKey, bool SaveAsUnicode = false)
		{
			// Saves into the input-data folder under FileName and converts the returned path
			// object to a string.
			string path = Path.Combine(GetInputDataDir(), FileName);
			return Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Save(path, WithoutKey, SaveAsUnicode));
		}

		public object Save(string FilePath, bool WithoutKey, bool SaveAsUnicode = false)
		{
			string fileContents = GetFileContentAsString(WithoutKey);
			if (SaveAsUnicode)
			{
				// E.g. ...\PPSWin.ini becomes ...\PPSWin_unicode.ini and is written as UTF-16.
				// Otherwise the file keeps its given name and is written in code page 1252. Either
				// way the path actually written is returned.
				FilePath = Path.Combine(Path.GetDirectoryName(FilePath), Path.GetFileNameWithoutExtension(FilePath) + "_unicode" + Path.GetExtension(FilePath));
				File.WriteAllText(FilePath, fileContents, Encoding.Unicode);
			}
			else
			{
				File.WriteAllText(FilePath, fileContents, Encoding.GetEncoding(1252));
			}
			return FilePath;
		}

		/// <summary>
		/// Writes one line per entry in dictionary enumeration order, as "key;value", e.g.
		/// "AcftName;???". When WithoutKey is true only the value is written, so the reader must
		/// rely on line order alone.
		/// </summary>
		private string GetFileContentAsString(bool WithoutKey)
		{
			StringBuilder sb = new StringBuilder();

			foreach (string key in FileContent.Keys)
			{
				if (WithoutKey)
				{
					sb.AppendLine(string.Format("{0}", FileContent[key]));
				}
				else
				{
					sb.AppendLine(string.Format("{0};{1}", key, FileContent[key]));
				}
			}
			return sb.ToString();
		}

		#region Protected Fields
		protected IUser CurrentUser = null;
		private Dictionary<string, string> FileContent = new System.Collections.Generic.Dictionary<string, string>();
		/// <summary>
		/// This default is kept only when the command is PPSAcftStandAlone and the subclass does
		/// not replace it.
		/// </summary>
		protected string FileName = "PPSWin.ini";
		#endregion
	}
}
