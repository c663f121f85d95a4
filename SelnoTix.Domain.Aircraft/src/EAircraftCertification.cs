using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// How far (distance and time) the aircraft may fly from a suitable airport.
	/// </summary>
	public abstract class EAircraftCertification
	{
		public string CertificationName { get; set; }
		public ASLength EmergencyFlightDistance { get; set; }
		public ASTime EmergencyFlightTime { get; set; }
	}

	public class EAircraftAdequateCertification : EAircraftCertification
	{
	}

	public class EAircraftETOPSCertification : EAircraftCertification
	{
		public ASMass ETOPSApproachFuel { get; set; }
		public bool DrawCircleOnCB { get; set; }
	}
}
