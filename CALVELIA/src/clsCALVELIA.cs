/*
 * One route segment holding input coordinates, time, flight level and speed. CALVELIAController
 * writes the result into CALVELIA and clamps flightLevel to 50–530 in place.
 */
using System;

namespace CALVELIA
{


	public class clsCALVELIA
	{
		public double startLat;
		public double startLon;
		public double endLat;
		public double endLon;
		public DateTime CALVELIATime;
		public int TAS;
		public int flightLevel;
		public double CALVELIA;
		public Guid ID;

		public clsCALVELIA()
		{
			this.ID = Guid.NewGuid();
		}

		/// <summary>
		/// Parameters come in the order start lat, end lat, start lon, end lon, not the field
		/// order. Chaining to this() gives every segment a new ID.
		/// </summary>
		public clsCALVELIA(double lat1, double lat2, double lon1, double lon2, int fl, DateTime time, int trueAirSpeed) : this()
		{
			this.startLat = lat1;
			this.startLon = lon1;
			this.endLat = lat2;
			this.endLon = lon2;
			this.CALVELIATime = time;
			this.TAS = trueAirSpeed;
			this.flightLevel = fl;

		}
	}
}
