using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// The names a configuration gives its passenger types.
	/// </summary>
	public class ENameParameters : IENameParameters
	{
		public string MalePaxTypeName { get; set; }
		public string FemalePaxTypeName { get; set; }
		public string ChildrenPaxTypeName { get; set; }
		public string InfantPaxTypeName { get; set; }
	}

	/// <summary>
	/// The standard masses a configuration counts per passenger type and for luggage.
	/// </summary>
	public class EWeightParameters : IEWeightParameters
	{
		public ASMass Adult { get; set; }
		public ASMass Male { get; set; }
		public ASMass Female { get; set; }
		public ASMass Child { get; set; }
		public ASMass Infant { get; set; }
		public ASMass StandardLuggage { get; set; }
	}

	/// <summary>
	/// The centre-of-gravity envelope: per mass the forward and aft arm limits, as points with
	/// the arm as latitude and the mass in pounds as longitude.
	/// </summary>
	public class EAircraftEnvelope : IEAircraftEnvelope
	{
		public List<ASPoint> GetMinArmList { get; } = new List<ASPoint>();
		public List<ASPoint> GetMaxArmList { get; } = new List<ASPoint>();

		public void AddLimits(double massInPounds, double minArm, double maxArm)
		{
			GetMinArmList.Add(new ASPoint(new ASSphereCoord2D(minArm, massInPounds)));
			GetMaxArmList.Add(new ASPoint(new ASSphereCoord2D(maxArm, massInPounds)));
		}
	}

	public partial class EAircraftType
	{
		public IEAircraftEnvelope Envelope { get; set; }
	}

	public partial class EAircraftStructureProfile
	{
		public IENameParameters NameParameters { get; set; }
		public IEWeightParameters WeightParameters { get; set; }
	}

	public partial class MAircraftAC6Adapter
	{
		/// <summary>Up to six limits in block 2, 30 bytes apart from 2117: mass, minimum arm, maximum arm.</summary>
		private static EAircraftEnvelope ReadEnvelope(byte[] b)
		{
			EAircraftEnvelope envelope = new EAircraftEnvelope();
			for (int n = 0; n < 6; n++)
			{
				int p = 2117 + n * 30;
				if (Flt(b, p) != 0)
				{
					envelope.AddLimits(Flt(b, p), Flt(b, p + 4), Flt(b, p + 8));
				}
			}
			return envelope;
		}
	}
}

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// An aircraft known only by tail number, ICAO type and true airspeed (no mass and balance or
	/// performance tables); the calculation is sent these three.
	/// </summary>
	public class EFBOAircraft : EAircraft
	{
		public int TrueAirSpeed { get; set; }
	}
}
