/*
 * Turns each .ac6 file of one directory into an EAC6Aircraft by reading fields at fixed byte
 * offsets. GetAllData and GetData both list the directory through GetAC6Files and pass each file
 * to Load. Load reads the whole file once and checks that it is at least 20 blocks long. It then
 * fills the aircraft type, its engine, envelope, profiles and up to six configurations, and after
 * that the aircraft itself with its ATC info and certifications. Every helper reads the same byte
 * array: text fields go through Str, binary numbers through Flt and Sht, and masses are wrapped as
 * pounds by Lb.
 */
using SelnoTix.Domain.Aircraft.Ressources;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using SelnoTix.Domain.Crew;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.Time;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SelnoTix.Domain.Aircraft
{
	/// <summary>
	/// Reads the aircraft of a directory from their &lt;name&gt;.ac6 files: 1000-byte blocks at the
	/// fixed offsets the aircraft editor writes (block 0 aircraft, 1 ATC, 2 mass limits, fuel tanks
	/// and fuel figures, 3..8 the mass-and-balance configurations, notes at 19000). Masses are
	/// stored in pounds.
	/// </summary>
	public partial class MAircraftAC6Adapter : IMGenericAdapter<string, IEAircraft>
	{
		private const int BlockSize = 1000;
		private const int MaxConfigurations = 6;
		private const int MaxCompartments = 9;
		private const int MaxCrewCompartments = 10;
		private const int MaxFuelTanks = 9;
		/// <summary>
		/// 20 blocks, so 20000 bytes: the notes read at 19000 take the last 1000 of them, so a
		/// shorter file would make that read run past the end of the array.
		/// </summary>
		private const int MinimumFileLength = 20 * BlockSize;

		// Slot of each crew compartment (by zero-based id) in the 44-byte stride of a configuration.
		private static readonly int[] CrewSlots = { 0, 1, 2, 3, 6, 7, 8, 4, 9, 5 };

		// Role of each crew compartment by zero-based id, in the order of the FLT crew slots
		// (captain, co-pilot, five cabin attendants, two additional crew), then catering.
		private static readonly CrewType[] CrewTypes = { CrewType.Captain, CrewType.CoPilot, CrewType.CabinAttendant, CrewType.CabinAttendant, CrewType.CabinAttendant, CrewType.CabinAttendant, CrewType.CabinAttendant, CrewType.ACM, CrewType.ACM, CrewType.Catering };

		private readonly string path;

		/// <summary>
		/// The directory is only checked when files are listed, so a missing directory shows up on
		/// the first GetAllData or GetData call, not here.
		/// </summary>
		public MAircraftAC6Adapter(string path)
		{
			this.path = path;
		}

		public IEnumerable<IEAircraft> GetAllData()
		{
			// ToList loads every .ac6 file at once, so a single unreadable or too-short file
			// throws and no aircraft are returned.
			return GetAC6Files().Select(f => (IEAircraft)Load(f)).ToList();
		}

		/// <summary>
		/// The aircraft of the file named identifier + ".ac6", whatever the case of its name.
		/// </summary>
		public IEAircraft GetData(string identifier)
		{
			// Compares the name without extension, ignoring case, so identifier "a320" finds
			// A320.AC6; when several files match, the first one in the listing wins.
			string file = GetAC6Files().FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), identifier, StringComparison.OrdinalIgnoreCase));
			if (file == null)
			{
				throw new ASAircraftDataLoadException(string.Format(StringRessource.ERR_AC6_FILE_NOT_FOUND, identifier, path));
			}
			return Load(file);
		}

		private IEnumerable<string> GetAC6Files()
		{
			if (!Directory.Exists(path))
			{
				throw new ASAircraftAC6AdapterException(SeverityLevel.Error, string.Format(StringRessource.ERR_AC6_DIRECTORY_NOT_FOUND, path), null, this);
			}
			// GetFiles does not look into subfolders; the extension test ignores case, so .AC6
			// files count too.
			return Directory.GetFiles(path).Where(f => string.Equals(Path.GetExtension(f), ".ac6", StringComparison.OrdinalIgnoreCase));
		}

		private EAC6Aircraft Load(string file)
		{
			byte[] b;
			try
			{
				// Any read error, such as a missing, locked or inaccessible file, is rethrown as
				// the domain load exception with the original as inner exception.
				b = File.ReadAllBytes(file);
			}
			catch (Exception ex)
			{
				throw new ASAircraftDataLoadException(ex.Message, ex);
			}
			if (b.Length < MinimumFileLength)
			{
				throw new ASAircraftDataLoadException(string.Format(StringRessource.ERR_AC6_FILE_INVALID, file));
			}

			// The file name, not a field inside the file, becomes the aircraft's Name, which
			// MAircraftRepository uses to look aircraft up.
			string name = Path.GetFileNameWithoutExtension(file);
			// Text fields of block 0 and binary floats of block 2. Str trims, so a blank field is
			// empty, and Int turns empty or unreadable text into 0. For example, MinRunwayLength
			// "01500" gives 1500 ft. The taxi burn rate is stored in tenths, so 125 gives 12.5 lb
			// per minute. ICAOId reads the same bytes as the ATC TypeOfAircraft.
			EAircraftType type = new EAircraftType
			{
				Model = Str(b, 99, 20),
				ICAOId = Str(b, 1009, 4),
				HoldingRule = MAircraftAC6HoldingTypeParser.ParseHoldingType(Str(b, 129, 1)),
				FuelType = MAircraftAC6FuelTypeParser.ParseFuelType(Str(b, 130, 1)),
				WeightUnit = MAircraftAC6WeightUnitParser.ParseWeightUnit(Str(b, 131, 1), name, ASLogManager.Instance.GetLogger(typeof(MAircraftAC6Adapter))),
				MinRunwayLength = ASLength.Create<Feet>(Int(Str(b, 195, 5))),
				EngineName = Str(b, 257, 30),
				MaxRampMass = Lb(Flt(b, 2000)),
				MaxTakeOffMass = Lb(Flt(b, 2004)),
				MaxZeroFuelMass = Lb(Flt(b, 2008)),
				MaxLandingMass = Lb(Flt(b, 2012)),
				CompanyFuel = Lb(Flt(b, 2020)),
				MACPos = Flt(b, 2024),
				MACChord = Flt(b, 2028),
				OxygenPaxHours = Flt(b, 2399),
				MinOAT = Sht(b, 2407),
				GainLossCostTon = Flt(b, 2409),
				LimitOAT = Sht(b, 2413),
				TaxiBurnRatePerMin = Lb(Sht(b, 17036) / 10.0)
			};
			// Needs HoldingRule and EngineName, so it must run after the initializer has set them.
			type.Engine = CreateEngine(type.HoldingRule, type.EngineName);
			type.Envelope = ReadEnvelope(b);
			ReadProfiles(b, type);

			// Ids 1 to 6 map to blocks 3 to 8; empty slots are skipped, so the ids in
			// ConfigurationList can have gaps, such as 1 and 3.
			for (int id = 1; id <= MaxConfigurations; id++)
			{
				EAircraftStructureProfile profile = ReadConfiguration(b, id);
				if (profile != null)
				{
					// The tanks are read again for each configuration, so each specification holds
					// its own tank objects built from the same block-2 bytes.
					ReadFuelTanks(b, profile.StructureSpecification);
					type.ConfigurationList.Add(profile);
				}
			}

			// FuelBurnDeviation and SpeedDeviation are 5-character texts parsed with the invariant
			// culture, so "-2.5" gives -2.5 and a blank field gives 0. TemplateUsePortrait is true
			// unless the byte is "L", so a blank byte means portrait.
			EAC6Aircraft aircraft = new EAC6Aircraft(Path.GetDirectoryName(file), b)
			{
				Name = name,
				TailNumber = Str(b, 212, 10),
				Type = type,
				OperationalCost = Flt(b, 132),
				FuelBurnDeviation = Dbl(Str(b, 222, 5)),
				SpeedDeviation = Dbl(Str(b, 349, 5)),
				RouteType = Str(b, 160, 1),
				RouteReserve = Str(b, 200, 12),
				DPPRouteReserve = Str(b, 317, 12),
				DPPAltRouteReserve = Str(b, 329, 12),
				AlternateCBAccount = Str(b, 226, 30),
				CustomDataSetFolder = Str(b, 287, 8),
				GSMMobileNumber = Str(b, 354, 15),
				AircraftCode42Settings = Str(b, 369, 25),
				SingleEngineOpsGlideRatio = Int(Str(b, 451, 2)),
				ShouldPrintSingleEngineOpsReport = Str(b, 453, 1) == "Y",
				TemplateUsePortrait = Str(b, 162, 1) != "L",
				TemplateTopTextFileName = Str(b, 136, 8),
				TemplateEndTextFileName = Str(b, 144, 8),
				TemplateNavTextFileName = Str(b, 152, 8),
				MinAlternateFuel = Lb(Flt(b, 2016)),
				DestApproachFuel = Lb(Sht(b, 17038)),
				AlternateApproachFuel = Lb(Sht(b, 17040)),
				ETOPSExtraApproachFuel = Lb(Sht(b, 17048)),
				ATCInfo = ReadATCInfo(b),
				Notes = Encoding.ASCII.GetString(b, 19000, BlockSize).Replace('\u00f5', '\n').Replace("\0", "")
			};
			// Must come after the initializer because each ETOPS entry copies
			// ETOPSExtraApproachFuel from the aircraft.
			ReadCertifications(b, aircraft);
			return aircraft;
		}

		/// <summary>
		/// The adequate-airport limits at 187 (NM) and 191 (minutes); up to three ETOPS limits of 8
		/// bytes from 394 (minutes, then NM), with their show-on-map flags from 448.
		/// </summary>
		private static void ReadCertifications(byte[] b, EAC6Aircraft aircraft)
		{
			string distance = Str(b, 187, 4), time = Str(b, 191, 4);
			// An entry is added when either field has text; the empty one then parses to 0.
			if (distance.Length > 0 || time.Length > 0)
			{
				aircraft.AircraftCertifications.Add(new EAircraftAdequateCertification { EmergencyFlightDistance = ASLength.Create<NauticalMile>(Int(distance)), EmergencyFlightTime = ASTime.Create<Minute>(Int(time)) });
			}
			for (int n = 0; n < 3; n++)
			{
				// Slot n holds minutes at 394+8n and NM at 398+8n; for example, the third limit
				// reads 410 and 414, and its flag byte is 450.
				time = Str(b, 394 + n * 8, 4);
				distance = Str(b, 398 + n * 8, 4);
				if (distance.Length > 0 || time.Length > 0)
				{
					aircraft.AircraftCertifications.Add(new EAircraftETOPSCertification
					{
						EmergencyFlightDistance = ASLength.Create<NauticalMile>(Int(distance)),
						EmergencyFlightTime = ASTime.Create<Minute>(Int(time)),
						ETOPSApproachFuel = aircraft.ETOPSExtraApproachFuel,
						DrawCircleOnCB = Str(b, 448 + n, 1) == "Y"
					});
				}
			}
		}

		/// <summary>
		/// Block 1; the four other-information lines are 54-byte fields in the order 1074, 1182,
		/// 1128, 1480.
		/// </summary>
		private static EAircraftATCInfo ReadATCInfo(byte[] b)
		{
			EAircraftATCInfo info = new EAircraftATCInfo
			{
				Ident = Str(b, 1000, 7),
				Rules = Str(b, 1007, 1),
				TypeOfAircraft = Str(b, 1009, 4),
				WakeTurbulenceCategory = Str(b, 1013, 1),
				EmergencyRadio = Str(b, 1027, 3),
				Survival = Str(b, 1030, 4),
				Jackets = Str(b, 1034, 4),
				NumberOfDinggues = Str(b, 1038, 2),
				Capacity = Str(b, 1040, 3),
				Cover = Str(b, 1043, 1),
				DinghyColor = Str(b, 1044, 10),
				ColorAndMarkings = Str(b, 1054, 20),
				Remarks = Str(b, 1236, 54),
				SSR = Str(b, 1400, 20),
				Equipment = Str(b, 1420, 60)
			};
			// Item 8 of the ATC flight plan: the flight rules, then the type of flight.
			string typeOfFlight = Str(b, 1008, 1);
			// A blank byte leaves the default type of flight null.
			info.DefaultTypeOfFlight = typeOfFlight.Length > 0 ? new EATCTypeOfFlight(typeOfFlight) : null;
			// Blank lines are skipped, so OtherInfo holds 0 to 4 entries, kept in this order.
			foreach (int index in new[] { 1074, 1182, 1128, 1480 })
			{
				string line = Str(b, index, 54);
				if (line.Length > 0)
				{
					info.OtherInfo.Add(new EATCOtherInfo(line));
				}
			}
			return info;
		}

		/// <summary>
		/// Configuration id sits in block id + 2; a block without a name is an empty slot.
		/// </summary>
		private static EAircraftStructureProfile ReadConfiguration(byte[] b, int id)
		{
			// Configuration 1 starts at 3000 and configuration 6 at 8000.
			int s = (id + 2) * BlockSize;
			string name = Str(b, s + 36, 20);
			if (name.Length == 0)
			{
				return null;
			}
			// NumberOfCrew is two text digits. Each strategy is forward only for "Y", so a blank
			// byte means backward. The passenger weights are pound floats from s+10 in 4-byte
			// steps.
			EAircraftStructureProfile profile = new EAircraftStructureProfile(id, name)
			{
				BasicMass = Lb(Flt(b, s)),
				DryArm = ASGenericMeasurement.CreateWithNoUnit(Flt(b, s + 4)),
				NumberOfCrew = (short)Int(Str(b, s + 34, 2)),
				PaxLoadStrategy = Str(b, s + 72, 1) == "Y" ? PaxLoadStrategyType.FORWARD : PaxLoadStrategyType.BACKWARD,
				CargoStrategy = Str(b, s + 73, 1) == "Y" ? CargoStrategyType.Forward : CargoStrategyType.Backward,
				Remark18 = Str(b, s + 74, 25),
				NameParameters = new ENameParameters { MalePaxTypeName = Str(b, s + 56, 8), FemalePaxTypeName = Str(b, s + 64, 8) },
				WeightParameters = new EWeightParameters { Male = Lb(Flt(b, s + 10)), Female = Lb(Flt(b, s + 14)), Child = Lb(Flt(b, s + 18)), Infant = Lb(Flt(b, s + 22)), Adult = Lb(Flt(b, s + 26)), StandardLuggage = Lb(Flt(b, s + 30)) }
			};
			EStructureSpecification spec = profile.StructureSpecification;
			for (int n = 0; n < MaxCompartments; n++)
			{
				// Compartment n starts 44*n bytes after the block start; in configuration 1,
				// compartment n = 2 has p = 3088 and its pax name at 3187.
				int p = s + n * 44;
				string pax = Str(b, p + 99, 8);
				if (pax.Length > 0)
				{
					// Compartment ids are one-based (n + 1), and a pax or cargo compartment with a
					// blank name is left out, so ids can skip numbers.
					spec.AddPaxSpecification(new EPaxCompartmentSpecification(Arm(b, p + 109), Sht(b, p + 107)) { Id = n + 1, Identifier = pax, Preference = Str(b, p + 113, 1) });
				}
				string cargo = Str(b, p + 114, 5);
				if (cargo.Length > 0)
				{
					spec.AddCargoSpecification(new ECargoCompartmentSpecification(Arm(b, p + 123), Lb(Flt(b, p + 119))) { Id = n + 1, Identifier = cargo });
				}
			}
			for (int n = 0; n < MaxCrewCompartments; n++)
			{
				// The ten crew names are 10-byte fields from s+559, while weight and arm come from
				// the stride slot chosen by CrewSlots. For example, n = 7 uses slot 4, reading its
				// weight at s+176+127 and its arm at s+176+131.
				string crew = Str(b, s + 559 + n * 10, 10);
				if (crew.Length > 0)
				{
					int p = s + CrewSlots[n] * 44;
					ECrewCompartmentSpecification crewSpec = new ECrewCompartmentSpecification(Arm(b, p + 131), Lb(Flt(b, p + 127))) { Id = n + 1, Identifier = crew };
					// Each crew compartment gets exactly one role, with the compartment's name and
					// weight and the type CrewTypes gives for that id.
					crewSpec.CrewRoles.Add(new ECrewRole(crew, crewSpec.Weight) { Type = CrewTypes[n] });
					spec.AddCrewCompartmentSpecification(crewSpec);
				}
			}
			return profile;
		}

		/// <summary>
		/// The tanks of block 2 (30-byte slots from 2099) belong to every configuration; byte 2040
		/// names the ballast tank by its one-based number. Tank ids are zero-based.
		/// </summary>
		private static void ReadFuelTanks(byte[] b, EStructureSpecification spec)
		{
			// The ballast byte is compared as text, so "3" marks tank n = 2; a blank or
			// non-matching byte marks no tank.
			string ballast = Str(b, 2040, 1);
			for (int n = 0; n < MaxFuelTanks; n++)
			{
				// Tank n starts at 2000+30n, with its name at +99, capacity at +109 and arm at
				// +113; tank 0's name is at 2099 and tank 1's at 2129.
				int p = 2 * BlockSize + n * 30;
				string tank = Str(b, p + 99, 10);
				if (tank.Length > 0)
				{
					spec.AddFuelTankSpecification(new EFuelTankSpecification(Arm(b, p + 113))
					{
						Id = n,
						Identifier = tank,
						MaxCapacity = Lb(Flt(b, p + 109)),
						BallastTank = ballast == (n + 1).ToString()
					});
				}
			}
		}

		/// <summary>
		/// Jet and Fighter get a jet engine, Turboprop and Turbine a turboprop engine, and every
		/// other rule a prop engine.
		/// </summary>
		private static EEngine CreateEngine(AircraftHoldingRules holdingRule, string manufactor)
		{
			switch (holdingRule)
			{
				case AircraftHoldingRules.Jet:
				case AircraftHoldingRules.Fighter:
					return new EJetEnginge(manufactor);
				case AircraftHoldingRules.Turboprop:
				case AircraftHoldingRules.Turbine:
					return new ETurboPropEnginge(manufactor);
				default:
					return new EPropEnginge(manufactor);
			}
		}

		private static string Str(byte[] b, int index, int length)
		{
			// NULs are removed before trimming, so fields padded with zeros or with spaces both
			// give their text, and an all-blank field gives an empty string.
			return Encoding.ASCII.GetString(b, index, length).Replace("\0", "").Trim();
		}

		private static float Flt(byte[] b, int index)
		{
			// Reads 4 bytes in the machine's byte order, so index must be at most the array length
			// minus 4.
			return BitConverter.ToSingle(b, index);
		}

		private static short Sht(byte[] b, int index)
		{
			return BitConverter.ToInt16(b, index);
		}

		private static int Int(string text)
		{
			// TryParse leaves value at 0 on failure, so empty or non-integer text reads as 0.
			int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
			return value;
		}

		private static double Dbl(string text)
		{
			// As with Int, empty or unreadable text reads as 0.
			double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value);
			return value;
		}

		private static ASMass Lb(double pounds)
		{
			return ASMass.Create(pounds, new Pound());
		}

		/// <summary>
		/// Arms are plain floats with no unit.
		/// </summary>
		private static Measurement<IUnit> Arm(byte[] b, int index)
		{
			return ASGenericMeasurement.CreateWithNoUnit(Flt(b, index));
		}
	}
}
