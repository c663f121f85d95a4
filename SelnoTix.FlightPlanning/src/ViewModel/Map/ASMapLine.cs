using System.Collections.Generic;

namespace SelnoTix.FlightPlanning.ViewModel.Map
{
	/// <summary>
	/// A polyline on the map (a route or procedure) through its points in order.
	/// </summary>
	public class ASMapLine : ASMapitem
	{
		public List<ASMapPoint> MapPoints { get; set; } = new List<ASMapPoint>();
	}
}
