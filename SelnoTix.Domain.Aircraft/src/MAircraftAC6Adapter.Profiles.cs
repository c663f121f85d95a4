/*
 * Reads an aircraft type's climb, cruise, descent and holding profiles from the AC6 byte array
 * into the type's profile lists. ReadProfiles first takes the ten flight levels from block 9. It
 * then reads the two climb blocks, the cruise blocks up to the end of the array, and the
 * descent-and-holding block, adding each row under a weight and a point of level and ISA
 * deviation. Rows whose level is zero are skipped throughout. The maximum-weight table of each
 * profile is filed under type.MaxTakeOffMass, which is read at the start, so it must be set before
 * this runs.
 */
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Pressure;
using SelnoTix.Utility.ASUnits.Time;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// The performance blocks as the aircraft editor writes them: climb in blocks 9 and 10 (ten
	/// flight-level rows of 30 bytes from 99), cruise 1..6 in blocks 11..16 and ETOPS cruise from
	/// block 23 (rows of 40 bytes from 99 on the flight levels of block 9), descent and holding
	/// in block 17. The heaviest weight of a table is the maximum take-off mass; the lighter
	/// ones are stored in the block head, and only at ISA 0.
	/// </summary>
	public partial class MAircraftAC6Adapter
	{
		/// <summary>
		/// Every table has ten flight-level rows.
		/// </summary>
		private const int Rows = 10;

		private static void ReadProfiles(byte[] b, EAircraftType type)
		{
			ASMass maxWeight = type.MaxTakeOffMass;
			// Cruise, descent and holding all use these levels from block 9, not levels of their
			// own.
			int[] levels = FlightLevels(b, 9 * BlockSize);
			for (int n = 0; n < 2; n++)
			{
				// Block 9 gives climb profile 1 and block 10 gives profile 2; an empty block is
				// skipped and takes no Id.
				EAircraftClimbProfile climb = ReadClimbProfile(b, (9 + n) * BlockSize, maxWeight);
				if (climb != null)
				{
					climb.Id = n + 1;
					type.ClimbProfileList.Add(climb);
				}
			}
			for (int id = 1; ; id++)
			{
				// Ids 1 to 6 map to blocks 11 to 16, and ids from 7 on map to blocks 23, 24 and
				// onward.
				int block = id <= 6 ? id + 10 : id + 16;
				// The loop ends only when the next block would run past the end of the array. A
				// nameless cruise block in between is skipped but does not stop the loop.
				if (block * BlockSize + BlockSize > b.Length)
				{
					break;
				}
				// Ids above 6 are read with the ETOPS fields.
				EAircraftCruiseProfile cruise = ReadCruiseProfile(b, block * BlockSize, levels, maxWeight, type.WeightUnit, id > 6);
				if (cruise != null)
				{
					cruise.Id = id;
					type.CruiseProfileList.Add(cruise);
				}
			}
			int s = 17 * BlockSize;
			string descentName = Str(b, s, 18), holdingName = Str(b, s + 18, 18);
			EAircraftDescendProfile descent = new EAircraftDescendProfile { Id = 1, Name = descentName };
			EAircraftHoldingProfile holding = new EAircraftHoldingProfile { Id = 1, Name = holdingName, HoldingBasicMass = Lb(Flt(b, s + 42)), FuelDeviationPer1000MassUnits = Lb(Sht(b, s + 46)) };
			for (int i = 0; i < Rows; i++)
			{
				if (levels[i] > 0)
				{
					ASISAPoint point = Point(levels[i], 0);
					// Descent rows are 10 bytes each, starting at offset 99 of block 17, so row 3
					// starts at 17 * BlockSize + 129.
					int p = s + 99 + i * 10;
					descent.AddPerformanceData(maxWeight, point, new EDescendPerformance { DescendTime = ASTime.Create<Minute>(Sht(b, p)), DescendFuel = Lb(Sht(b, p + 2)), DistanceCovered = ASLength.Create<NauticalMile>(Sht(b, p + 4)) });
					// Holding data is filed under the holding basic mass, not under the maximum
					// weight.
					holding.AddPerformanceData(holding.HoldingBasicMass, point, new EHoldingPerformanceData { FuelFlow = Lb(Sht(b, p + 6)) });
				}
			}
			// Descent and holding are added only when they have a name, although their rows are
			// read either way.
			if (descentName.Length > 0)
			{
				type.DescendProfileList.Add(descent);
			}
			if (holdingName.Length > 0)
			{
				type.HoldingProfileList.Add(holding);
			}
		}

		private static int[] FlightLevels(byte[] b, int s)
		{
			// The level of row i is at s + 99 + i * 30; for example, row 2 is at s + 159.
			return Enumerable.Range(0, Rows).Select(i => (int)Sht(b, s + 99 + i * 30)).ToArray();
		}

		/// <summary>
		/// The deviations of a table: ISA 0 and, when stored, the warm and the cold one (kept as
		/// magnitudes).
		/// </summary>
		private static List<int> Deviations(byte[] b, int warm, int cold)
		{
			List<int> isa = new List<int> { 0 };
			// A zero warm or cold value means there is no table for that side.
			if (Sht(b, warm) != 0)
			{
				isa.Add(Sht(b, warm));
			}
			if (Sht(b, cold) != 0)
			{
				// The cold value is stored as a magnitude and negated here: 15 becomes -15.
				isa.Add(-Sht(b, cold));
			}
			return isa;
		}

		private static EAircraftClimbProfile ReadClimbProfile(byte[] b, int s, ASMass maxWeight)
		{
			string name = Str(b, s + 8, 18);
			int[] levels = FlightLevels(b, s);
			// A block with no name and no levels counts as absent; a named block with no levels
			// still gives an empty profile.
			if (name.Length == 0 && levels.All(l => l == 0))
			{
				return null;
			}
			EAircraftClimbProfile profile = new EAircraftClimbProfile { Name = name };
			List<int> isa = Deviations(b, s + 36, s + 38);
			ASMass weight2 = Lb(Flt(b, s)), weight3 = Lb(Flt(b, s + 4));
			for (int i = 0; i < Rows; i++)
			{
				if (levels[i] == 0)
				{
					continue;
				}
				int p = s + 99 + i * 30;
				// The full-weight row at ISA 0 takes time, fuel and distance from row offsets 2, 4
				// and 8.
				profile.AddPerformanceData(maxWeight, Point(levels[i], 0), Climb(Sht(b, p + 2), Lb(Flt(b, p + 4)), Sht(b, p + 8)));
				foreach (int deviation in isa.Skip(1))
				{
					// Deviation rows carry only the time, from offset 14 for warm and offset 16
					// for cold; fuel and distance are zero.
					profile.AddPerformanceData(maxWeight, Point(levels[i], deviation), Climb(Sht(b, deviation > 0 ? p + 14 : p + 16), ASMass.Zero, 0));
				}
				// A zero lighter weight means the column is absent; its time comes from offset 18
				// or 20.
				if (!weight2.IsZero())
				{
					profile.AddPerformanceData(weight2, Point(levels[i], 0), Climb(Sht(b, p + 18), ASMass.Zero, 0));
				}
				if (!weight3.IsZero())
				{
					profile.AddPerformanceData(weight3, Point(levels[i], 0), Climb(Sht(b, p + 20), ASMass.Zero, 0));
				}
			}
			return profile;
		}

		private static EAircraftCruiseProfile ReadCruiseProfile(byte[] b, int s, int[] levels, ASMass maxWeight, IMassUnit weightUnit, bool etops)
		{
			string name = Str(b, s + 12, 18);
			// Unlike climb, a cruise block without a name counts as absent even if it has rows.
			if (name.Length == 0)
			{
				return null;
			}
			EAircraftCruiseProfile profile = new EAircraftCruiseProfile { Name = name, Index = Int(Str(b, s + 39, 3)) };
			List<int> isa = Deviations(b, s + 8, s + 10);
			// Lighter weights: speed and fuel offsets in the 40-byte rows, then in the 20-byte rows from 499.
			ASMass[] weights = { Lb(Flt(b, s)), Lb(Flt(b, s + 4)), Lb(Flt(b, s + 699)), Lb(Flt(b, s + 703)), Lb(Flt(b, s + 707)) };
			// Entry w pairs weights[w] with speeds[w] and fuels[w]. The first two entries index
			// into the 40-byte row, the others into the 20-byte row.
			int[] speeds = { 6, 8, 400, 402, 404 }, fuels = { 26, 30, 406, 410, 414 };
			// The four extra weight-limit columns are, in order, ISA -10, -20, +10 and +20.
			int[] limitIsa = { -10, -20, 10, 20 };
			for (int i = 0; i < Rows; i++)
			{
				if (levels[i] == 0)
				{
					continue;
				}
				int p = s + 99 + i * 40;
				profile.AddPerformanceData(maxWeight, Point(levels[i], 0), Cruise(Sht(b, p), Flt(b, p + 14)));
				foreach (int deviation in isa.Skip(1))
				{
					profile.AddPerformanceData(maxWeight, Point(levels[i], deviation), deviation > 0 ? Cruise(Sht(b, p + 2), Flt(b, p + 18)) : Cruise(Sht(b, p + 4), Flt(b, p + 22)));
				}
				for (int w = 0; w < weights.Length; w++)
				{
					// Example: for row 1 and weight 3, the speed is read at s + 99 + 20 + 402 = s
					// + 521.
					int q = w < 2 ? p : s + 99 + i * 20;
					if (!weights[w].IsZero())
					{
						profile.AddPerformanceData(weights[w], Point(levels[i], 0), Cruise(Sht(b, q + speeds[w]), Flt(b, q + fuels[w])));
					}
				}
				// The ISA 0 limit comes from offset 10 of the row. The other four come from a
				// 16-byte row per level starting at s + 711, so row 1's +10 limit is at s + 735.
				profile.WeightLimits.SetWeightLimit(Point(levels[i], 0), Lb(Flt(b, p + 10)));
				for (int l = 0; l < limitIsa.Length; l++)
				{
					profile.WeightLimits.SetWeightLimit(Point(levels[i], limitIsa[l]), Lb(Flt(b, s + 711 + i * 16 + l * 4)));
				}
			}
			if (etops)
			{
				// ETOPS extras are read as text fields: the ice-drag and anti-ice percentages, and
				// APU fuel per hour in the type's weight unit.
				profile.IceDragInPercent = Dbl(Str(b, s + 42, 3));
				profile.AntiIceInPercent = Dbl(Str(b, s + 45, 3));
				profile.APUFuelPerHour = ASMass.Create(Dbl(Str(b, s + 48, 5)), weightUnit);
				profile.DepressurizationDescent = new DepressurizationDescent();
				for (int step = 0; step < 2; step++)
				{
					// There are two descent steps, 6 bytes apart, each a 3-character level
					// followed by 3-character minutes. A blank level skips that step only.
					string level = Str(b, s + 78 + step * 6, 3);
					if (level.Length > 0)
					{
						profile.DepressurizationDescent.DepressurizationDescentSteps.Add(new DepressurizationDescentStep(new ASFeetFlightLevel(Int(level)), ASTime.Create<Minute>(Int(Str(b, s + 81 + step * 6, 3)))));
					}
				}
			}
			return profile;
		}

		private static ASISAPoint Point(int level, int deviation)
		{
			return new ASISAPoint(new ASFeetFlightLevel(level), deviation);
		}

		private static EClimbPerformance Climb(short minutes, ASMass fuel, short distance)
		{
			return new EClimbPerformance { ClimbTime = ASTime.Create<Minute>(minutes), ClimbFuel = fuel, DistanceCovered = ASLength.Create<NauticalMile>(distance) };
		}

		private static ECruisePerformance Cruise(short knots, float poundsPerHour)
		{
			return new ECruisePerformance { Speed = ASLength.Create<NauticalMile>(knots), FuelBurnPrHour = Lb(poundsPerHour) };
		}
	}
}
