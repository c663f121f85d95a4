/*
 * Builds the price calculation file, named "PPSPriceWin.ini" after its command. To the common
 * entries it adds the FastRouting exe path, a new GUID, the account name, a UTC departure stamp
 * and the program files folder.
 */
using SelnoTix.Legacy;

namespace SelnoTix.Legacy
{
	//------------------------------------------------------------
	//Used for PriceCalc
	//------------------------------------------------------------
	public class PPSPriceCalcIniFile : PPSIniFileBase
	{
		public PPSPriceCalcIniFile(ASInterfaces.UserInterfaces.IUser user) : base(user, PPSCommands.PPSPriceWin)
		{
			AddFileContent(FileContentType.FastRoutingExeFilePath);
			AddFileContent(FileContentType.UniqueId);
			AddFileContent(FileContentType.FullAccountName);
			AddFileContent(FileContentType.DepartureTime);
			AddFileContent(FileContentType.PPSProgramFiles);
		}
	}
}
