/*
 * Builds the aircraft stand-alone config file. It skips the base class's common entries and writes
 * only the aircraft name, assets folder, temp folder and PDF program path, saved as "ACFT.CFG".
 */
using SelnoTix.Legacy;

namespace SelnoTix.Legacy
{
	//------------------------------------------------------------
	//Used for PPSAcftStandAlone
	//------------------------------------------------------------
	public class PPSAcftStandAloneIniFile : PPSIniFileBase
	{
		public PPSAcftStandAloneIniFile(ASInterfaces.UserInterfaces.IUser user, string acft) : base(user, PPSCommands.PPSAcftStandAlone)
		{
			AddFileContent(FileContentType.AcftName, acft);
			AddFileContent(FileContentType.AcftDirectoryPath);
			AddFileContent(FileContentType.TempDirectoryPath);
			AddFileContent(FileContentType.PdfProgram);			
			FileName = "ACFT.CFG";
		}
	}
}
