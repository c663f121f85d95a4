/*
 * Builds "PPSWin.ini": the common base entries plus a fresh shared mutex name and the weather and
 * met data folders. Adding NavDataDir again recomputes that entry and replaces its value.
 */
using SelnoTix.Legacy;

namespace SelnoTix.Legacy
{
	//------------------------------------------------------------
	//Used for PPSWin
	//------------------------------------------------------------
	public class PPSWinIniFile : PPSIniFileBase
	{
		public PPSWinIniFile(ASInterfaces.UserInterfaces.IUser user) : base(user, PPSCommands.PPSWin)
		{
			AddFileContent(FileContentType.PPSSharedMutex);
			AddFileContent(FileContentType.NavDataDir);
			AddFileContent(FileContentType.WxDataDir);
			AddFileContent(FileContentType.MetDataDir);
		}
	}
}
