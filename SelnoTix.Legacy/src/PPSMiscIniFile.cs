/*
 * Builds "PPSMisc.ini" from only the common entries the base class adds for every non-stand-alone
 * command.
 */
using SelnoTix.Legacy;

namespace SelnoTix.Legacy
{
	//------------------------------------------------------------
	//Used for PPSMisc
	//------------------------------------------------------------
	public class PPSMiscIniFile : PPSIniFileBase
	{
		public PPSMiscIniFile(ASInterfaces.UserInterfaces.IUser user) : base(user, PPSCommands.PPSMisc)
		{
		}
	}
}
