/*
 * Builds "PPSPrSet.ini" from only the common entries the base class adds for every non-stand-alone
 * command.
 */
using SelnoTix.Legacy;

namespace SelnoTix.Legacy
{
	//------------------------------------------------------------
	//Used for PPSPrSet
	//------------------------------------------------------------
	public class PPSPrSetIniFile : PPSIniFileBase
	{
		public PPSPrSetIniFile(ASInterfaces.UserInterfaces.IUser user) : base(user, PPSCommands.PPSPrSet)
		{
		}
	}
}
