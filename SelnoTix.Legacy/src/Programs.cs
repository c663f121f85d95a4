/*
 * Starts the external PPS executables as processes. The four-argument StartProgram checks that the
 * file exists and starts it in the given working directory. For DOS programs, when PPSVersion32Bit
 * is "NO", it pins the process to the first processor, and it rethrows every failure as a wrapped
 * Exception. The three-argument StartProgram and StartDOSProgram call it and turn failures into a
 * log entry and a message box instead of throwing. The named launchers look up exe paths and
 * folders through MFileLocationsManager and PPS2CBSettings and pass them on.
 */
using System;
using System.Diagnostics;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Legacy;

namespace SelnoTix.Legacy
{
	public class Programs
	{
		/// <summary>
		/// Starts the file as a non-DOS program. On failure it logs a critical error, shows a
		/// message box and returns null, so callers get null rather than an exception.
		/// </summary>
		public static Process StartProgram(string ExeFilePath, string WorkingDir, string Arguments = "")
		{
			Process PPSprocess = null;
			try
			{
				PPSprocess = StartProgram(ExeFilePath, WorkingDir, Arguments, false);
			}
			catch (Exception ex)
			{
				ASLogManager.Instance.GetLogger(typeof(Programs)).CriticalError(ex.Message, ex);
				Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.Critical, "Unable to start " + ExeFilePath);
			}
			return PPSprocess;
		}

		public static void OpenInDefaultBrowser(string url)
		{
			Process.Start(url);
		}

		/// <summary>
		/// A missing file throws FileNotFoundException inside the try, and the catch rewraps it.
		/// For example, path P gives the message "Unable to start The P executable was not found",
		/// with the original kept as the inner exception.
		/// </summary>
		public static Process StartProgram(string ExeFilePath, string WorkingDir, string Arguments, bool DOSProgram)
		{

			Process PPSprocess = null;
			bool ExeFile = false;

			try
			{
				if (System.IO.File.Exists(ExeFilePath))
				{
					ExeFile = true;

				}

				if (ExeFile)
				{
					
					ProcessStartInfo process = new ProcessStartInfo(ExeFilePath);

					process.WorkingDirectory = WorkingDir;

					if (!string.IsNullOrEmpty(Arguments)) process.Arguments = Arguments;


					PPSprocess = Process.Start(process);
					// The setting must match "NO" exactly, including case. The affinity is set
					// only for DOS programs, and only after the process has already started.
					if (PPSSettings.PPSVersion32Bit == "NO")
					{
						if (DOSProgram == true)
						{
							IntPtr affinityMask = (IntPtr)1;//affinity 1 uses processor 1
                            PPSprocess.ProcessorAffinity = affinityMask;
						}
					}
				}
				else
				{
					throw new FileNotFoundException(string.Format("The {0} executable was not found", ExeFilePath), ExeFilePath);
				}


			}
			catch (Exception err)
			{
				throw new Exception(string.Format("Unable to start {0}",err.Message),err);
			}
			return PPSprocess;
		}

		public static Process StartElevatedProgram(string ExeFilePath, string WorkingDir, string Arguments)
		{

			Process PPSprocess = null;
			bool ExeFile = false;

			try
			{
				if (System.IO.File.Exists(ExeFilePath))
				{
					ExeFile = true;

				}

				if (ExeFile)
				{

					ProcessStartInfo process = new ProcessStartInfo(ExeFilePath);

					process.WorkingDirectory = WorkingDir;
					// Shell execute is needed for the runas verb to take effect; that verb asks
					// Windows to run the program elevated. If the user declines the prompt,
					// Process.Start throws, and the catch below rewraps the error.
					process.UseShellExecute = true;
					process.Verb = "runas";
					process.WindowStyle = ProcessWindowStyle.Normal;

					if (!string.IsNullOrEmpty(Arguments)) process.Arguments = Arguments;


					PPSprocess = Process.Start(process);
				}
				else
				{
					throw new FileNotFoundException(string.Format("The {0} executable was not found", ExeFilePath), ExeFilePath);
				}


			}
			catch (Exception err)
			{
				throw new Exception(string.Format("Unable to start {0}", err.Message), err);
			}
			return PPSprocess;
		}
		
		
		#region PPSWarpWiz related methods
		public static void StartControlPanelSettingsProgram(string Arguments)
		{
			try
			{
				// The working directory is the folder of the PPS8 program exe. The three-argument
				// StartProgram reports its own failures, so this catch sees only errors from the
				// path lookups.
				StartProgram(MFileLocationsManager.Instance().LanraBexExeFilePath(), Path.GetDirectoryName(MFileLocationsManager.Instance().GetPPS8ProgramExeFilePath()), Arguments);

			}
			catch (Exception err)
			{
				throw new Exception("Unable to start LanraBex program", err);
			}
		}
		#endregion
		
		#region PPS8 related methods
		public static void StartGroupUpload(){
			try
			{
				// All errors are swallowed here. A failed start still shows StartProgram's message
				// box, but path lookup failures pass silently.
				StartProgram(MFileLocationsManager.Instance().GroupUploadExeFilePath(), Path.GetDirectoryName(MFileLocationsManager.Instance().GetPPS8ProgramExeFilePath()), "");
			}
			catch{}
		}

		public static void StartFlightPlanningSystem(){
			try
			{
				StartProgram(MFileLocationsManager.Instance().GetPPS8ProgramExeFilePath(), Path.GetDirectoryName(MFileLocationsManager.Instance().GetPPS8ProgramExeFilePath()), "");
			}
			catch{}
		}

		public static void StartPPSWizard(string wizardConfigName)
		{
			try
			{
                StartProgram(MFileLocationsManager.Instance().GetPPS8WizardExeFilePath(), Path.GetDirectoryName(MFileLocationsManager.Instance().GetPPS8ProgramExeFilePath()), "");
			}
			catch{}
		}
		#endregion

		#region DOS Program StartUp methods

		/// <summary>
		/// Builds a fully qualified path to a DOS executable.  
		/// It is expected that these programs exist under the PPS DOS program folder.
		/// </summary>
		/// <param name="ExeFileName">File name only of the executable</param>
		/// <returns></returns>
		/// <remarks>
		/// This method was created to make launching DOS programs patch modification easier
		/// </remarks>
		private static string GetPPSDOSExePath(string ExeFileName)
		{
            // Joins the DOS program folder with the bare file name. PPSDOSProgramPath rewraps any
            // lookup error it hits.
            return System.IO.Path.Combine(MFileLocationsManager.Instance().PPSDOSProgramPath(), ExeFileName);
        }

		/// <summary>
		/// Never throws, because failures are logged and shown in a message box. The catch blocks
		/// in the launchers below therefore only see errors raised while building their arguments.
		/// </summary>
		public static void StartDOSProgram(string ExeFilePath, string WorkingDir,string Arguments = "")
		{
			try
			{
				StartProgram(ExeFilePath, WorkingDir, Arguments, true);

			}
			catch (Exception ex)
			{
				ASLogManager.Instance.GetLogger(typeof(Programs)).CriticalError(ex.Message, ex);
				Microsoft.VisualBasic.Interaction.MsgBox(ex.Message, Microsoft.VisualBasic.MsgBoxStyle.Critical, "Unable to start " + ExeFilePath);
			}

		}

		public static void StartFlightLogEditor(IUser user)
		{
			try
			{
				// A null user is replaced by the current user before its account is read.
				if (user == null) user = PPS2CBSettings.GetCurrentUser();

				// The company configuration folder serves as both the working directory and the
				// only argument.
				StartDOSProgram(
                    GetPPSDOSExePath(PPS2CBSettings.GetPPSFlightLogEditorFileName)                   
                    , PPS2CBSettings.get_CompanyConfigurationDir(user.CurrentAccount)
                    , PPS2CBSettings.get_CompanyConfigurationDir(user.CurrentAccount)
               );

			}
			catch (Exception err)
			{
				throw new Exception("Unable to start PPS FlightLog Editor", err);
			}
		}

		public static void StartAircraftEditor(IUser user)
		{
			try
			{
				string ExeFileName = PPS2CBSettings.GetPPSAcftEditorFileName;
                string CommandLine = PPS2CBSettings.get_GetPPSAcftEditorCommandLine(user);
				StartDOSProgram(GetPPSDOSExePath(ExeFileName),PPS2CBSettings.get_CompanyDataDir(null), CommandLine);

			}
			catch (Exception err)
			{
				throw new Exception("Unable to start Aircraft Editor", err);
			}
		}

		public static void StartAircraftStandAloneEditor(IUser user, string acft)
		{
			try
			{
				string ExeFileName = PPS2CBSettings.GetPPSAcftStandAloneEditorFileName;
				string CommandLine = PPS2CBSettings.get_GetPPSAcftStandAloneEditorCommandLine(user, acft);
				StartDOSProgram(GetPPSDOSExePath(ExeFileName), PPS2CBSettings.get_CompanyDataDir(null), CommandLine);
			}
			catch (Exception err)
			{
				throw new Exception("Unable to start Aircraft Stand Alone Editor", err);
			}
		}
		public static void StartPPSData()
		{
			try
			{
				StartDOSProgram(GetPPSDOSExePath(PPS2CBSettings.GetPPSDataExeFileName), PPS2CBSettings.get_CompanyDataDir(null), "");

			}
			catch (Exception err)
			{
				throw new Exception("Unable to start PPS", err);
			}
		}
		private static void StartPPS(string Argument)
		{
			// Shared by the public StartPPS. It runs the PPS exe in the company data folder with
			// the given argument.
			StartDOSProgram(GetPPSDOSExePath(PPS2CBSettings.GetPPSExeFileName), PPS2CBSettings.get_CompanyDataDir(null), Argument);
		}

		public static void StartPPS()
		{
			try
			{

				StartPPS("ppsflt");

			}
			catch (Exception err)
			{
				throw new Exception("Unable to start PPS", err);
			}
		}

		public static void StartPriceCalc(IUser user)
		{
			try
			{
				string ExeFileName = PPS2CBSettings.GetPPSPriceCalcFileName;
				string CommandLine = PPS2CBSettings.get_GetPPSPriceCalcCommandLine(user);
				StartDOSProgram(GetPPSDOSExePath(ExeFileName),PPS2CBSettings.get_CompanyDataDir(null), CommandLine);

			}
			catch (Exception err)
			{
				throw new Exception("Unable to start PriceCalc", err);
			}
		}

		public static void StartPPSMisc(IUser user)
		{
			try
			{
				// Uses the same null-user fallback as the flight log editor. The working directory
				// is that user's company configuration folder.
				if (user == null) user = PPS2CBSettings.GetCurrentUser();
				string ExeFileName = PPS2CBSettings.GetPPSMiscFileName;
				string CommandLine = PPS2CBSettings.get_GetPPSMiscCommandLine(user);
				StartDOSProgram(GetPPSDOSExePath(ExeFileName), PPS2CBSettings.get_CompanyConfigurationDir(user.CurrentAccount), CommandLine);

			}
			catch (Exception err)
			{
				// Unlike the other launchers, this one shows errors in a message box instead of
				// rethrowing them.
				Microsoft.VisualBasic.Interaction.MsgBox(err.Message, Microsoft.VisualBasic.MsgBoxStyle.Critical, "Unable to start PPS Miscellaneous");
			}
		}

		#endregion
	}
}
