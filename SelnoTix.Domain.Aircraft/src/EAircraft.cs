/*
 * Data classes for a user's aircraft: the aircraft with its type, ATC filing data and
 * certifications, the type with its masses and mass-and-balance configurations, and the per-flight
 * state with its structure of compartments and tanks. CreateStateObject links them by starting a
 * state from the type's first configuration and its first climb and descent profiles. EAC6Aircraft
 * keeps the raw file bytes alongside the parsed values. EStructure can build its item lists from a
 * configuration's specifications. The list classes are partial List subclasses.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using System.Collections.Generic;
using System.Linq;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// One aircraft of the user: its type, fuel figures and operating data.
	/// </summary>
	public partial class EAircraft : IEAircraft
	{
		public string Name { get; set; }
		public string TailNumber { get; set; }
		public IEAircraftType Type { get; set; }
		public double OperationalCost { get; set; }
		public double FuelBurnDeviation { get; set; }
		public double SpeedDeviation { get; set; }
		public string RouteType { get; set; }
		public string RouteReserve { get; set; }
		public string DPPRouteReserve { get; set; }
		public string DPPAltRouteReserve { get; set; }
		public string AlternateCBAccount { get; set; }
		public string CustomDataSetFolder { get; set; }
		public string GSMMobileNumber { get; set; }
		public string AircraftCode42Settings { get; set; }
		public int SingleEngineOpsGlideRatio { get; set; }
		public bool ShouldPrintSingleEngineOpsReport { get; set; }
		public bool TemplateUsePortrait { get; set; }
		public string TemplateTopTextFileName { get; set; }
		public string TemplateNavTextFileName { get; set; }
		public string TemplateEndTextFileName { get; set; }
		public ASMass MinAlternateFuel { get; set; }
		public ASMass DestApproachFuel { get; set; }
		public ASMass AlternateApproachFuel { get; set; }
		public ASMass ETOPSExtraApproachFuel { get; set; }
		public string Notes { get; set; }
		public IEAircraftATCInfo ATCInfo { get; set; }
		/// <summary>
		/// Created once and never replaced; callers add to it, and GetEtopsCertificates filters it
		/// by type.
		/// </summary>
		public List<EAircraftCertification> AircraftCertifications { get; } = new List<EAircraftCertification>();
		public bool UseEnRouteAlternate { get; set; }
		public bool DisableAutomaticETOPSAddFuel { get; set; }

		/// <summary>
		/// The custom setting codes, stored as one text separated by spaces.
		/// </summary>
		ICollection<string> IEAircraft.AircraftCode42Settings => (AircraftCode42Settings ?? "").Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);

		/// <summary>
		/// Returns a new list on each call; certifications of other kinds are skipped.
		/// </summary>
		public List<EAircraftETOPSCertification> GetEtopsCertificates()
		{
			return AircraftCertifications.OfType<EAircraftETOPSCertification>().ToList();
		}

		/// <summary>
		/// The state for a flight, loaded in the aircraft's first mass-and-balance configuration.
		/// </summary>
		public IEAircraftState CreateStateObject()
		{
			// Any other IEAircraftType implementation gives null here, and the configuration and
			// profiles then stay null.
			EAircraftType type = Type as EAircraftType;
			// FirstOrDefault gives null when the type has no configurations.
			EAircraftStructureProfile profile = type?.ConfigurationList.FirstOrDefault();
			// The structure passed in is newly created, so its compartment and tank lists start
			// empty.
			return new EAircraftState(this, new EStructure()) { CurrentConfiguration = profile, CurrentClimbProfile = type?.ClimbProfileList.FirstOrDefault(), CurrentDescendProfile = type?.DescendProfileList.FirstOrDefault() };
		}
	}

	/// <summary>
	/// An aircraft read from its AC6 file; AC6Data holds the file's bytes so that a save can patch
	/// them in place.
	/// </summary>
	public class EAC6Aircraft : EAircraft
	{
		public EAC6Aircraft(string directory, byte[] ac6Data)
		{
			Directory = directory;
			// The array is stored as given, not copied, so later changes the caller makes to it
			// show here.
			AC6Data = ac6Data;
		}

		public string Directory { get; }

		public byte[] AC6Data { get; }
	}

	/// <summary>
	/// The ATC flight plan data of an aircraft.
	/// </summary>
	public partial class EAircraftATCInfo : IEAircraftATCInfo
	{
		public string Ident { get; set; }
		public string Rules { get; set; }
		public string TypeOfAircraft { get; set; }
		public string Equipment { get; set; }
		public string SSR { get; set; }
		public string WakeTurbulenceCategory { get; set; }
		public string ColorAndMarkings { get; set; }
		public string EmergencyRadio { get; set; }
		public string Survival { get; set; }
		public string Jackets { get; set; }
		public string NumberOfDinggues { get; set; }
		public string Capacity { get; set; }
		public string Cover { get; set; }
		public string DinghyColor { get; set; }
		public string Remarks { get; set; }
		public List<IEATCOtherInfo> OtherInfo { get; } = new List<IEATCOtherInfo>();
	}

	/// <summary>
	/// One other-information line: the indicator before the first '/' and the whole item-18 entry.
	/// </summary>
	public class EATCOtherInfo : IEATCOtherInfo
	{
		public EATCOtherInfo(string line)
		{
			// Only the first slash counts: "RMK/A/B" gives the title "RMK". With no slash the
			// title is empty, and Information still holds the whole line. A null line throws a
			// NullReferenceException.
			int slash = line.IndexOf('/');
			Title = slash < 0 ? "" : line.Substring(0, slash);
			Information = line;
		}

		public string Title { get; }
		public string Information { get; }
	}

	public partial class EAircraftType : IEAircraftType
	{
		public EAircraftType()
		{
			// Created here, so the get-only list is never null; only its contents change later.
			ConfigurationList = new EAircraftStructureProfileList();
		}

		public string ICAOId { get; set; }
		public string Model { get; set; }
		public IMassUnit WeightUnit { get; set; }
		public AircraftHoldingRules HoldingRule { get; set; }
		public AircraftFuelType FuelType { get; set; }
		public string EngineName { get; set; }
		public EEngine Engine { get; set; }
		public ASMass EmptyWetMass { get; set; }
		public ASMass MaxRampMass { get; set; }
		public ASMass MaxTakeOffMass { get; set; }
		public ASMass MaxZeroFuelMass { get; set; }
		public ASMass MaxLandingMass { get; set; }
		public ASMass CompanyFuel { get; set; }
		public ASMass TaxiBurnRatePerMin { get; set; }
		public ASLength MinRunwayLength { get; set; }
		public double MACPos { get; set; }
		public double MACChord { get; set; }
		public double GainLossCostTon { get; set; }
		public double OxygenPaxHours { get; set; }
		public short MinOAT { get; set; }
		public short LimitOAT { get; set; }
		public EAircraftStructureProfileList ConfigurationList { get; }
	}

	/// <summary>
	/// One mass-and-balance configuration: the basic mass and the compartments and tanks.
	/// </summary>
	public partial class EAircraftStructureProfile
	{
		public EAircraftStructureProfile(int id, string name)
		{
			Id = id;
			Name = name;
			// Starts empty. EStructure(profile) turns the specifications that are later added to
			// it into items.
			StructureSpecification = new EStructureSpecification();
		}

		public int Id { get; }
		public string Name { get; set; }
		public ASMass BasicMass { get; set; }
		public Measurement<IUnit> DryArm { get; set; }
		public short NumberOfCrew { get; set; }
		public PaxLoadStrategyType PaxLoadStrategy { get; set; }
		public CargoStrategyType CargoStrategy { get; set; }
		public string Remark18 { get; set; }
		public EStructureSpecification StructureSpecification { get; }
	}

	public partial class EAircraftStructureProfileList : List<EAircraftStructureProfile>
	{
	}

	/// <summary>
	/// The aircraft as loaded for one flight.
	/// </summary>
	public partial class EAircraftState : IEAircraftState
	{
		public EAircraftState(IEAircraft aircraft, EStructure structure)
		{
			Aircraft = aircraft;
			Structure = structure;
		}

		public IEAircraft Aircraft { get; }

		public EStructure Structure { get; private set; }
	}

	/// <summary>
	/// The structural items of a configuration, each made from its specification.
	/// </summary>
	public partial class EStructure : IEStructure
	{
		public EStructure()
		{
			CargoCompartmentList = new ECargoCompartmentList();
			CrewCompartmentList = new ECrewCompartmentList();
			FuelTankList = new EFuelTankList();
			PaxCompartmentList = new EPaxCompartmentList();
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the four lists exist before AddRange
		/// runs.
		/// </summary>
		public EStructure(EAircraftStructureProfile profile) : this()
		{
			EStructureSpecification spec = profile.StructureSpecification;
			// Each specification's setup object is cast to the list's item type, so a setup object
			// of another type throws InvalidCastException. Items keep the order of the
			// specification lists.
			CargoCompartmentList.AddRange(spec.CargoCompartmentSpecifications.Select(s => (ECargoCompartment)s.GetSetupObject()));
			CrewCompartmentList.AddRange(spec.CrewCompartmentSpecifications.Select(s => (ECrewCompartment)s.GetSetupObject()));
			FuelTankList.AddRange(spec.FuelTankSpecifications.Select(s => (EFuelTank)s.GetSetupObject()));
			PaxCompartmentList.AddRange(spec.PaxCompartmentSpecifications.Select(s => (EPaxCompartment)s.GetSetupObject()));
			PaxCompartmentList.WeightParameters = profile.WeightParameters;
		}

		public ECargoCompartmentList CargoCompartmentList { get; }
		public ECrewCompartmentList CrewCompartmentList { get; }
		public EFuelTankList FuelTankList { get; }
		public EPaxCompartmentList PaxCompartmentList { get; }
	}

	public partial class ECargoCompartmentList : List<ECargoCompartment>
	{
	}

	public partial class ECrewCompartmentList : List<ECrewCompartment>, IECrewCompartmentList
	{
	}

	public partial class EFuelTankList : List<EFuelTank>
	{
	}

	public partial class EPaxCompartmentList : List<EPaxCompartment>, IEPaxCompartmentList
	{
	}
}
