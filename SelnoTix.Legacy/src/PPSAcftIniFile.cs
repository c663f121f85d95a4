/*
 * Builds the settings file for the PPSAcft command: the common entries from the base class plus
 * the PPS program files folder, saved as "PPSAcft.ini".
 */
using SelnoTix.Legacy;

namespace SelnoTix.Legacy
{
	//------------------------------------------------------------
	//Used for PPSAcft
	//------------------------------------------------------------
	public class PPSAcftIniFile : PPSIniFileBase
	{
		public PPSAcftIniFile(ASInterfaces.UserInterfaces.IUser user) : base(user, PPSCommands.PPSAcft)
		{
			AddFileContent(FileContentType.PPSProgramFiles);
		}
	}
}
