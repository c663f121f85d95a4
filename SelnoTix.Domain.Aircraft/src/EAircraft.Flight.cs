using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// What a flight reads from its aircraft beyond the AC6 data: FMS set-up and calculation flags.
	/// </summary>
	public partial class EAircraft
	{
		public IEAircraftFMS FMS { get; set; }
		public List<IFMSProvider> FMSProviders { get; } = new List<IFMSProvider>();
		public bool UseNJARCalculation { get; set; }
		public bool HasCustomDataSet => !string.IsNullOrEmpty(CustomDataSetFolder);

		/// <summary>
		/// The true airspeed in knots of the first cruise profile at the flight level (ISA 0, at
		/// its heaviest weight); 0 without a cruise profile.
		/// </summary>
		public int GetCruiseSpeed(int flightLevel)
		{
			EAircraftCruiseProfile profile = (Type as EAircraftType)?.CruiseProfileList.OfType<EAircraftCruiseProfile>().FirstOrDefault(p => !p.IsExtops);
			ASMass weight = profile?.GetWeights().OrderByDescending(w => w.InPounds()).FirstOrDefault();
			IECruisePerformance performance = weight == null ? null : profile.GetPerformanceData(weight, new SelnoTix.Utility.ASUnits.ASISAPoint(new SelnoTix.Utility.ASUnits.Pressure.ASFeetFlightLevel(flightLevel), 0));
			return performance == null ? 0 : (int)System.Math.Round(performance.Speed.InNauticalMiles());
		}

		/// <summary>
		/// The flight log template texts (top, navigation, end, and the reduced-contingency-fuel
		/// top and end), as the template handling loads them from the files the aircraft names.
		/// </summary>
		public IEnumerable<string> TemplateTopText { get; set; }
		public IEnumerable<string> TemplateNavText { get; set; }
		public IEnumerable<string> TemplateEndText { get; set; }
		public IEnumerable<string> TemplateRcfTopText { get; set; }
		public IEnumerable<string> TemplateRcfEndText { get; set; }
	}

	public partial class EAircraftState
	{
		private EAircraftStructureProfile m_CurrentConfiguration;

		/// <summary>The mass-and-balance configuration chosen for the flight; choosing one loads its structure empty.</summary>
		public EAircraftStructureProfile CurrentConfiguration
		{
			get { return m_CurrentConfiguration; }
			set
			{
				m_CurrentConfiguration = value;
				Structure = value == null ? new EStructure() : new EStructure(value);
			}
		}

		public IEAircraftCruiseProfile CurrentCruiseProfile { get; set; }
		public IEAircraftCruiseProfile CurrentAlternateCruiseProfile { get; set; }
	}

	public partial class EAircraftATCInfo
	{
		public IEATCTypeOfFlight DefaultTypeOfFlight { get; set; }
	}

	public partial class ECargoCompartmentList
	{
		public ASMass TotalCargoLuggageWeight()
		{
			ASMass total = ASMass.Create();
			foreach (ECargoCompartment compartment in this)
			{
				total += compartment.CargoWeight + compartment.LuggageWeight;
			}
			return total;
		}
	}

	public partial class EFuelTankList
	{
		public ASMass TotalFuelCapacity()
		{
			ASMass total = ASMass.Create();
			foreach (EFuelTank tank in this)
			{
				total += tank.FuelTankSpecification.MaxCapacity;
			}
			return total;
		}
	}

	/// <summary>
	/// The default configuration is the AC6 file's first configuration block (id 0).
	/// </summary>
	public partial class EAircraftStructureProfileList
	{
		public bool ContainsDefault()
		{
			return GetDefault() != null;
		}

		public EAircraftStructureProfile GetDefault()
		{
			return this.FirstOrDefault(p => p != null && p.Id == 0);
		}

		public new IEnumerator<EAircraftStructureProfile> GetEnumerator()
		{
			return base.GetEnumerator();
		}
	}

	/// <summary>
	/// ATC type of flight (ICAO item 8: S scheduled, N non-scheduled, G general aviation, M military, X other).
	/// </summary>
	public class EATCTypeOfFlight : IEATCTypeOfFlight
	{
		public EATCTypeOfFlight(IEATCTypeOfFlightEnum type)
		{
			Type = type;
		}

		/// <summary>An unknown letter gives the enum's first value (S).</summary>
		public EATCTypeOfFlight(string shortDescription)
		{
			System.Enum.TryParse((shortDescription ?? "").Trim().ToUpperInvariant(), out IEATCTypeOfFlightEnum type);
			Type = type;
		}

		public IEATCTypeOfFlightEnum Type { get; }

		public string ShortDescription => "SNGMX".Substring((int)Type, 1);

		public static List<EATCTypeOfFlight> GetAllTypes()
		{
			return new[] { IEATCTypeOfFlightEnum.S, IEATCTypeOfFlightEnum.N, IEATCTypeOfFlightEnum.G, IEATCTypeOfFlightEnum.M, IEATCTypeOfFlightEnum.X }
				.Select(t => new EATCTypeOfFlight(t)).ToList();
		}
	}
}
