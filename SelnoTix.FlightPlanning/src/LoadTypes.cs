/*
 * This is not a flags enum, so Combined is its own member and not Pax | Load.
 */
namespace SelnoTix.FlightPlanning
{
	public enum LoadTypes
	{
		Pax,
		Load,
		Combined
	}
}
