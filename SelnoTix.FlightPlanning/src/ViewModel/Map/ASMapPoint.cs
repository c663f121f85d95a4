using SelnoTix.Utility.ASGeometry.Coordinates;

namespace SelnoTix.FlightPlanning.ViewModel.Map
{
	/// <summary>
	/// A point on the map (airport, waypoint) at its real position.
	/// </summary>
	public class ASMapPoint : ASMapitem
	{
		public ISphericalCoordinate RealLocation { get; set; }
	}

	/// <summary>
	/// A map point drawn with an image.
	/// </summary>
	public class ASImageMapPoint : ASMapPoint
	{
	}
}
