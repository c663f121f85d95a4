namespace SelnoTix.FlightPlanning.ViewModel.Map
{
	/// <summary>
	/// An ellipse area on the map.
	/// </summary>
	public class ASMapEllipse : ASMapitem
	{
	}
}
