namespace SelnoTix.FlightPlanning.ViewModel.Map
{
	/// <summary>
	/// A text label on the map (its text is the item's description).
	/// </summary>
	public class ASMapLabel : ASMapitem
	{
	}
}
