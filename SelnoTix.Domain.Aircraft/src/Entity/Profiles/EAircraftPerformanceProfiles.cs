using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Pressure;
using SelnoTix.Utility.ASUnits.Time;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.Aircraft
{
	public class EClimbPerformance : IEAircaftClimbPerformance
	{
		public ASTime ClimbTime { get; set; }
		public ASMass ClimbFuel { get; set; }
		public ASLength DistanceCovered { get; set; }
	}

	/// <summary>
	/// Speed is the true airspeed as nautical miles per hour.
	/// </summary>
	public class ECruisePerformance : IECruisePerformance
	{
		public ASLength Speed { get; set; }
		public ASMass FuelBurnPrHour { get; set; }
	}

	public class EDescendPerformance : IEDescendPerformance
	{
		public ASMass DescendFuel { get; set; }
		public ASTime DescendTime { get; set; }
		public ASLength DistanceCovered { get; set; }
	}

	public class EHoldingPerformanceData
	{
		public ASMass FuelFlow { get; set; }
	}

	/// <summary>
	/// A performance table by weight, ISA deviation and flight level. A point between two defined
	/// flight levels is interpolated linearly at the same weight and deviation; a deviation the
	/// weight does not hold is read at ISA 0, a weight the table does not hold at the nearest one.
	/// </summary>
	public abstract class EAircraftPerformanceProfile<TPerformance> where TPerformance : class
	{
		private readonly List<Tuple<ASMass, ASISAPoint, TPerformance>> points = new List<Tuple<ASMass, ASISAPoint, TPerformance>>();

		public int Id { get; set; }
		public string Name { get; set; }

		public void AddPerformanceData(ASMass weight, ASISAPoint isaPoint, TPerformance performance)
		{
			points.Add(Tuple.Create(weight, isaPoint, performance));
		}

		public List<ASMass> GetWeights()
		{
			List<ASMass> weights = new List<ASMass>();
			foreach (ASMass weight in points.Select(p => p.Item1).Where(w => !weights.Any(x => SameWeight(x, w))))
			{
				weights.Add(weight);
			}
			return weights;
		}

		public List<ASISAPoint> GetISAPoints()
		{
			List<ASISAPoint> isaPoints = new List<ASISAPoint>();
			foreach (ASISAPoint point in points.Select(p => p.Item2).Where(i => !isaPoints.Any(x => x.TemperatureDeriviation == i.TemperatureDeriviation && x.FlightLevel.Level == i.FlightLevel.Level)))
			{
				isaPoints.Add(point);
			}
			return isaPoints;
		}

		public List<ASFlightLevel> GetDefinedFlightLevels()
		{
			return GetISAPoints().Select(p => p.FlightLevel).GroupBy(f => f.Level).Select(g => g.First()).OrderBy(f => f.Level).ToList();
		}

		public ASFlightLevel GetMinimumDefinedFlightLevel(ASMass weight)
		{
			return Row(weight, 0).Select(p => p.Item2.FlightLevel).OrderBy(f => f.Level).FirstOrDefault();
		}

		public ASFlightLevel GetMaxDefinedFlightLevel(ASMass weight)
		{
			return Row(weight, 0).Select(p => p.Item2.FlightLevel).OrderBy(f => f.Level).LastOrDefault();
		}

		public TPerformance GetPerformanceData(ASMass weight, ASISAPoint isaPoint)
		{
			List<Tuple<ASMass, ASISAPoint, TPerformance>> row = Row(weight, isaPoint.TemperatureDeriviation);
			if (row.Count == 0)
			{
				row = Row(weight, 0);
			}
			if (row.Count == 0)
			{
				return null;
			}
			int level = isaPoint.FlightLevel.Level;
			Tuple<ASMass, ASISAPoint, TPerformance> lower = row.LastOrDefault(p => p.Item2.FlightLevel.Level <= level) ?? row.First();
			Tuple<ASMass, ASISAPoint, TPerformance> upper = row.FirstOrDefault(p => p.Item2.FlightLevel.Level >= level) ?? row.Last();
			int span = upper.Item2.FlightLevel.Level - lower.Item2.FlightLevel.Level;
			return span == 0 ? lower.Item3 : Interpolate(lower.Item3, upper.Item3, (double)(level - lower.Item2.FlightLevel.Level) / span);
		}

		/// <summary>The value a fraction f of the way from a to b.</summary>
		protected abstract TPerformance Interpolate(TPerformance a, TPerformance b, double f);

		private List<Tuple<ASMass, ASISAPoint, TPerformance>> Row(ASMass weight, int isa)
		{
			ASMass nearest = GetWeights().OrderBy(w => Math.Abs(w.InPounds() - weight.InPounds())).FirstOrDefault();
			return points.Where(p => nearest != null && SameWeight(p.Item1, nearest) && p.Item2.TemperatureDeriviation == isa).OrderBy(p => p.Item2.FlightLevel.Level).ToList();
		}

		private static bool SameWeight(ASMass a, ASMass b)
		{
			return Math.Abs(a.InPounds() - b.InPounds()) < 0.0001;
		}

		protected static ASMass Mass(ASMass a, ASMass b, double f) => a + (b - a) * f;
		protected static ASTime Time(ASTime a, ASTime b, double f) => a + (b - a) * f;
		protected static ASLength Length(ASLength a, ASLength b, double f) => a + (b - a) * f;
	}

	public class EAircraftClimbProfile : EAircraftPerformanceProfile<IEAircaftClimbPerformance>
	{
		protected override IEAircaftClimbPerformance Interpolate(IEAircaftClimbPerformance a, IEAircaftClimbPerformance b, double f)
		{
			return new EClimbPerformance { ClimbTime = Time(a.ClimbTime, b.ClimbTime, f), ClimbFuel = Mass(a.ClimbFuel, b.ClimbFuel, f), DistanceCovered = Length(a.DistanceCovered, b.DistanceCovered, f) };
		}
	}

	/// <summary>
	/// A cruise table; Index is its Mach index (0 when the profile has none). Profiles 1..6 are
	/// the normal cruise profiles, 7 and up the ETOPS ones with their ice, APU and
	/// depressurization figures.
	/// </summary>
	public class EAircraftCruiseProfile : EAircraftPerformanceProfile<IECruisePerformance>, IEAircraftCruiseProfile
	{
		public EAircraftCruiseProfile()
		{
			WeightLimits = new EWeightLimitationList();
		}

		public int Index { get; set; }
		public int CruiseProfileId => Id;
		/// <summary>The ETOPS profiles are those from 7 on.</summary>
		public bool IsExtops => Id >= 7;
		public EWeightLimitationList WeightLimits { get; set; }
		IEWeightLimitationList IEAircraftCruiseProfile.WeightLimits => WeightLimits;
		public DepressurizationDescent DepressurizationDescent { get; set; }
		public double IceDragInPercent { get; set; }
		public double AntiIceInPercent { get; set; }
		public ASMass APUFuelPerHour { get; set; }
		public string ETOPSFileName { get; set; }
		public string BasedOnETOPSTemplateName { get; set; }

		protected override IECruisePerformance Interpolate(IECruisePerformance a, IECruisePerformance b, double f)
		{
			return new ECruisePerformance { Speed = Length(a.Speed, b.Speed, f), FuelBurnPrHour = Mass(a.FuelBurnPrHour, b.FuelBurnPrHour, f) };
		}
	}

	/// <summary>
	/// A cruise profile made between the two Mach-indexed profiles around a Mach index; it is
	/// sent to the calculation by that index.
	/// </summary>
	public class EInterpolatedCruiseProfile : EAircraftCruiseProfile
	{
	}

	public class EInterpolatedMachProfile : EInterpolatedCruiseProfile
	{
	}

	public class EInterpolatedCostIndexProfile : EInterpolatedCruiseProfile
	{
	}

	/// <summary>
	/// The descent table holds one weight at ISA 0; GetPerformanceData reads it by flight level.
	/// </summary>
	public class EAircraftDescendProfile : EAircraftPerformanceProfile<IEDescendPerformance>
	{
		public IEDescendPerformance GetPerformanceData(ASISAPoint isaPoint)
		{
			ASMass weight = GetWeights().FirstOrDefault();
			return weight == null ? null : GetPerformanceData(weight, isaPoint);
		}

		protected override IEDescendPerformance Interpolate(IEDescendPerformance a, IEDescendPerformance b, double f)
		{
			return new EDescendPerformance { DescendTime = Time(a.DescendTime, b.DescendTime, f), DescendFuel = Mass(a.DescendFuel, b.DescendFuel, f), DistanceCovered = Length(a.DistanceCovered, b.DistanceCovered, f) };
		}
	}

	/// <summary>
	/// The holding fuel flow by flight level at the holding basic mass, which changes by
	/// FuelDeviationPer1000MassUnits for each 1000 mass units of difference.
	/// </summary>
	public class EAircraftHoldingProfile : EAircraftPerformanceProfile<EHoldingPerformanceData>
	{
		public ASMass HoldingBasicMass { get; set; }
		public ASMass FuelDeviationPer1000MassUnits { get; set; }

		public EHoldingPerformanceData GetPerformanceData(ASISAPoint isaPoint)
		{
			ASMass weight = GetWeights().FirstOrDefault();
			return weight == null ? null : GetPerformanceData(weight, isaPoint);
		}

		protected override EHoldingPerformanceData Interpolate(EHoldingPerformanceData a, EHoldingPerformanceData b, double f)
		{
			return new EHoldingPerformanceData { FuelFlow = Mass(a.FuelFlow, b.FuelFlow, f) };
		}
	}

	/// <summary>
	/// The highest mass allowed per flight level and ISA deviation; none stored gives zero.
	/// </summary>
	public class EWeightLimitationList : IEWeightLimitationList
	{
		private readonly Dictionary<Tuple<int, int>, ASMass> limits = new Dictionary<Tuple<int, int>, ASMass>();
		private readonly List<ASISAPoint> points = new List<ASISAPoint>();

		/// <summary>The points a limit is stored for, in the order they were set.</summary>
		public IEnumerable<ASISAPoint> ISAPointSet => points;

		public void SetWeightLimit(ASISAPoint isaPoint, ASMass limit)
		{
			if (!limits.ContainsKey(Tuple.Create(isaPoint.FlightLevel.Level, isaPoint.TemperatureDeriviation)))
			{
				points.Add(isaPoint);
			}
			limits[Tuple.Create(isaPoint.FlightLevel.Level, isaPoint.TemperatureDeriviation)] = limit;
		}

		public ASMass GetWeightLimit(ASISAPoint isaPoint)
		{
			return limits.TryGetValue(Tuple.Create(isaPoint.FlightLevel.Level, isaPoint.TemperatureDeriviation), out ASMass limit) ? limit : ASMass.Zero;
		}
	}

	/// <summary>
	/// The steps of an emergency descent after a depressurization: down to each flight level in
	/// the time given.
	/// </summary>
	public class DepressurizationDescent
	{
		public List<DepressurizationDescentStep> DepressurizationDescentSteps { get; } = new List<DepressurizationDescentStep>();
	}

	public class DepressurizationDescentStep
	{
		public DepressurizationDescentStep(ASFlightLevel flightLevel, ASTime time)
		{
			FlightLevel = flightLevel;
			Time = time;
		}

		public ASFlightLevel FlightLevel { get; }
		public ASTime Time { get; }
	}

	public class EAircraftClimbProfileList : List<EAircraftClimbProfile>
	{
	}

	public class EAircraftCruiseProfileList : List<IEAircraftCruiseProfile>
	{
		/// <summary>
		/// The cruise profile for a Mach index, made between the Mach-indexed profiles below and
		/// above it (a profile with that very index gives its own figures). Null when the index
		/// lies outside the profiles' indexes.
		/// </summary>
		public EInterpolatedCruiseProfile CreateInterpolatedProfile(int machIndex)
		{
			List<EAircraftCruiseProfile> indexed = this.OfType<EAircraftCruiseProfile>().Where(p => p.Index > 0 && !(p is EInterpolatedCruiseProfile)).OrderBy(p => p.Index).ToList();
			EAircraftCruiseProfile lower = indexed.LastOrDefault(p => p.Index <= machIndex);
			EAircraftCruiseProfile upper = indexed.FirstOrDefault(p => p.Index >= machIndex);
			if (lower == null || upper == null)
			{
				return null;
			}
			double f = upper.Index == lower.Index ? 0 : (double)(machIndex - lower.Index) / (upper.Index - lower.Index);
			EInterpolatedMachProfile profile = new EInterpolatedMachProfile { Id = lower.Id, Index = machIndex, Name = "M." + machIndex, WeightLimits = lower.WeightLimits };
			foreach (ASMass weight in lower.GetWeights())
			{
				foreach (ASISAPoint point in lower.GetISAPoints())
				{
					IECruisePerformance a = lower.GetPerformanceData(weight, point);
					IECruisePerformance b = upper.GetPerformanceData(weight, point) ?? a;
					profile.AddPerformanceData(weight, point, new ECruisePerformance { Speed = a.Speed + (b.Speed - a.Speed) * f, FuelBurnPrHour = a.FuelBurnPrHour + (b.FuelBurnPrHour - a.FuelBurnPrHour) * f });
				}
			}
			return profile;
		}
	}

	public class EAircraftDescendProfileList : List<EAircraftDescendProfile>
	{
	}

	public class EAircraftHoldingProfileList : List<EAircraftHoldingProfile>
	{
	}

	public partial class EAircraftType
	{
		public EAircraftClimbProfileList ClimbProfileList { get; } = new EAircraftClimbProfileList();
		public EAircraftCruiseProfileList CruiseProfileList { get; } = new EAircraftCruiseProfileList();
		public EAircraftDescendProfileList DescendProfileList { get; } = new EAircraftDescendProfileList();
		public EAircraftHoldingProfileList HoldingProfileList { get; } = new EAircraftHoldingProfileList();
	}

	public partial class EAircraftState
	{
		public EAircraftClimbProfile CurrentClimbProfile { get; set; }
		public EAircraftDescendProfile CurrentDescendProfile { get; set; }
	}
}
