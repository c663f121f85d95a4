/*
 * Chooses between Local (0) and Server (1), stored as an int.
 */
namespace SelnoTix.Legacy.AutorouteClasses
{
	
	public enum DBSetting : int
	{
		Local,
		Server
	}
}
