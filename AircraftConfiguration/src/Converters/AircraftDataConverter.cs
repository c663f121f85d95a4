/*
 * Turns one stored aircraft into the read-only AircraftViewerAircraftData model that the aircraft
 * viewer binds to. ConvertAircraftData is the single entry point: it reloads the aircraft through
 * the user's repository, checks that both the aircraft and its type are the concrete entity
 * classes, and then fills the model through private helpers that each map one part (ATC
 * information, flight log, mass and balance, configurations with their compartments,
 * certifications and enum values). Performance tables are handed to the five profile converters,
 * which are created in the constructor and reused for every call. Most helpers give an empty
 * collection for a null source and skip null entries; enum mappings either throw or fall back to a
 * fixed default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.Aircraft.Entity;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.UIUtilities.AircraftPerformanceDataConverters;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;
using SelnoTix.UIUtilities.AircraftViewer.Enums;
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using AircraftConfiguration.DataAccess;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Time;
using AircraftHoldingRules = SelnoTix.UIUtilities.AircraftViewer.Enums.AircraftHoldingRules;
using AircraftFuelType = SelnoTix.UIUtilities.AircraftViewer.Enums.AircraftFuelType;

namespace AircraftConfiguration.Converters
{
  /// <summary>
  /// Builds read-only viewer models from a stored aircraft and its type, delegating climb, cruise,
  /// descent, holding and ETOPS tables to dedicated converters.
  /// </summary>
  public class AircraftDataConverter
  {
    /// <summary>
    /// Each profile converter is created once per AircraftDataConverter and reused by every
    /// ConvertAircraftData call on that instance.
    /// </summary>
    private readonly AircraftClimbDataConverter climbDataConverter;
    private readonly AircraftCruiseDataConverter cruiseDataConverter;
    private readonly AircraftDescentDataConverter descentDataConverter;
    private readonly AircraftHoldingDataConverter holdingDataConverter;
    private readonly AircraftETOPSDataConverter etopsDataConverter;
    /// <summary>
    /// All five converters are built here with no arguments; per-aircraft values such as deviations
    /// and the weight unit are passed on each conversion call instead.
    /// </summary>
    public AircraftDataConverter()
    {
      climbDataConverter = new AircraftClimbDataConverter();
      cruiseDataConverter = new AircraftCruiseDataConverter();
      descentDataConverter = new AircraftDescentDataConverter();
      holdingDataConverter = new AircraftHoldingDataConverter();
      etopsDataConverter = new AircraftETOPSDataConverter();
    }

    /// <summary>
    /// Returns null for null input; throws ApplicationException when the stored aircraft or its
    /// type is not the expected entity class.
    /// </summary>
    internal AircraftViewerAircraftData ConvertAircraftData(IAircraftInfoData aircraftInfoData)
    {
      // A null request gives a null model rather than an exception, so callers must handle a null
      // result.
      if (aircraftInfoData == null)
      {
        return null;
      }
      // The aircraft is reloaded from the user's repository by name, so the view reflects stored
      // data rather than fields carried on aircraftInfoData.
      EAircraft aircraft = ASConfiguration.EApplication.UserInstance(aircraftInfoData.User).AircraftManager.GetAircraftRepository().GetAircraft(aircraftInfoData.AircraftName) as EAircraft;
      // Conversion needs the concrete entity types; any other repository implementation is
      // rejected instead of yielding a partial view.
      if (aircraft == null)
      {
        // The "as" cast also yields null when the repository finds no aircraft of that name, so a
        // missing aircraft raises this same exception.
        throw new ApplicationException("Aircraft is not of type EAircraft");
      }
      // The "as" cast gives null both for a null Type and for a type of another class, so both
      // cases throw the message below.
      EAircraftType aircraftType = aircraft.Type as EAircraftType;
      if (aircraftType == null)
      {
        throw new ApplicationException("Aircraft.Type is not of type EAircraftType");
      }
      // Settings are read per user so the currency of the operating cost follows that user's
      // default: EUR when set, otherwise USD.
      IUserSettings userSettings = ASConfiguration.EApplication.GenericInstance.UserInstance(aircraftInfoData.User).UserSettings;
      // The deviations and weight unit are passed to the profile converters so their tables use
      // the same values as the aircraft fields set here; ETOPS profiles are built from the cruise
      // profile list, not from a list of their own. Because aircraft and aircraftType were checked
      // above, the null guards in GetFlightLog, GetMassAndBalanceData and ConvertAircaftType are
      // not reached from this call.
      return new AircraftViewerAircraftData()
      {
        AircraftName = aircraftInfoData.AircraftName,
        TailNumber = aircraftInfoData.Tail,
        User = aircraftInfoData.User,
        OperationalCost = new Price()
        {
          Value = aircraft.OperationalCost,
          Currency = (userSettings.UseEuroAsDefaultCurrency ? Currency.EUR : Currency.USD)
        },
        FuelBurnDeviation = aircraft.FuelBurnDeviation,
        SpeedDeviation = aircraft.SpeedDeviation,
        CustomSettings = AircraftCustomSettingsHandler.ConvertCustomSettings(aircraft.AircraftCode42Settings),
        AlternateCBAccount = aircraft.AlternateCBAccount,
        CustomDataSetFolder = aircraft.CustomDataSetFolder,
        CompanyRouteType = aircraft.RouteType,
        RouteReserveSTD = aircraft.RouteReserve,
        DPPRouteReserve = aircraft.DPPRouteReserve,
        DPPAltRouteReserve = aircraft.DPPAltRouteReserve,
        SingleEngineOpsGlideRatio = aircraft.SingleEngineOpsGlideRatio,
        ShouldPrintSingleEngineOpsReport = aircraft.ShouldPrintSingleEngineOpsReport,
        AircraftMobileNumber = aircraft.GSMMobileNumber,
        AircraftCertifications = ConvertAircraftCertifications(aircraft.AircraftCertifications),
        Type = ConvertAircaftType(aircraftType),
        FlightLog = GetFlightLog(aircraft),
        ATCInfo = GetATCInfo(aircraft),
        MassAndBalanceData = GetMassAndBalanceData(aircraftType),
        MinAlternateFuel = aircraft.MinAlternateFuel,
        ExtraDestinationApproachFuel = aircraft.DestApproachFuel,
        ExtraAlternateApproachFuel = aircraft.AlternateApproachFuel,
        ClimbProfiles = climbDataConverter.ConvertClimbProfiles(aircraftType.ClimbProfileList, aircraft.FuelBurnDeviation, aircraftType.WeightUnit),
        CruiseProfiles = cruiseDataConverter.ConvertCruiseProfiles(aircraftType.CruiseProfileList, aircraft.FuelBurnDeviation, aircraft.SpeedDeviation, aircraftType.WeightUnit),
        DescentProfiles = descentDataConverter.ConvertDescentProfiles(aircraftType.DescendProfileList, aircraft.FuelBurnDeviation, aircraftType.WeightUnit),
        HoldingProfiles = holdingDataConverter.ConvertHoldingProfiles(aircraftType.HoldingProfileList, aircraftType.WeightUnit),
        ETOPSProfiles = etopsDataConverter.ConvertETOPSProfiles(aircraftType.CruiseProfileList, aircraftType.WeightUnit),
        ETOPSExtraApproachFuel = aircraft.ETOPSExtraApproachFuel,
        Notes = aircraft.Notes
      };
    }

    /// <summary>
    /// Copies the four maximum masses of the type; the masses are carried over as stored, without
    /// conversion here.
    /// </summary>
    private MassAndBalanceData GetMassAndBalanceData(EAircraftType aircraftType)
    {
      if (aircraftType == null)
      {
        return null;
      }
      return new MassAndBalanceData()
      {
        MaxRampMass = aircraftType.MaxRampMass,
        MaxTakeOffMass = aircraftType.MaxTakeOffMass,
        MaxLandingMass = aircraftType.MaxLandingMass,
        MaxZeroFuelMass = aircraftType.MaxZeroFuelMass
      };
    }

    /// <summary>
    /// Returns null when the aircraft has no stored ATC information, so the viewer's ATCInfo can be
    /// null even for a valid aircraft.
    /// </summary>
    private SelnoTix.UIUtilities.AircraftViewer.AircraftData.ATCInfo GetATCInfo(EAircraft aircraft)
    {
      // The aircraft null check cannot be met from ConvertAircraftData; only a missing ATCInfo
      // leads to null on that path.
      if(aircraft == null || aircraft.ATCInfo == null)
      {
        return null;
      }
      // The dinghy count and capacity are stored as text and go through ConvertToInteger; the
      // cover flag is true only for the exact string "Y", so "y", "YES" or null all give false.
      return new SelnoTix.UIUtilities.AircraftViewer.AircraftData.ATCInfo()
      {
        Ident = aircraft.ATCInfo.Ident,
        Rules = aircraft.ATCInfo.Rules,
        DefaultTypeOfFlight = ConvertTypeOfFlight(aircraft.ATCInfo.DefaultTypeOfFlight),
        TypeOfAircraft = aircraft.ATCInfo.TypeOfAircraft,
        WakeTurbulenceCategory = aircraft.ATCInfo.WakeTurbulenceCategory,
        Equipment = aircraft.ATCInfo.Equipment,
        SSR = aircraft.ATCInfo.SSR,
        EmergencyRadio = aircraft.ATCInfo.EmergencyRadio,
        SurvivalEquipment = aircraft.ATCInfo.Survival,
        Jackets = aircraft.ATCInfo.Jackets,
        Dinghies = new DinghiesInfo
        {
          NumberOfDinghies = ConvertToInteger(aircraft.ATCInfo.NumberOfDinggues),
          DinghiesCapacity = ConvertToInteger(aircraft.ATCInfo.Capacity),
          DoesDinghiesHaveCover = aircraft.ATCInfo.Cover == "Y",
          DinghiesColor = aircraft.ATCInfo.DinghyColor
        },
        ColorAndMarkings = aircraft.ATCInfo.ColorAndMarkings,
        OtherInformation = ConvertOtherInfoList(aircraft.ATCInfo.OtherInfo),
        Remarks = aircraft.ATCInfo.Remarks
      };
    }

    /// <summary>
    /// With the default integer style, " 12 " parses to 12 and "-3" to -3, while "4.5", "" or null
    /// give 0; negative values are not rejected.
    /// </summary>
    private int ConvertToInteger(string integerStringValue)
    {
      int result;
      // A missing or unparsable value falls back to 0, because TryParse sets the out value to 0 on
      // failure and the result is not checked.
      int.TryParse(integerStringValue, out result);
      return result;
    }

    /// <summary>
    /// TemplateUsePortrait true gives Portrait and false gives Landscape; the three template file
    /// names are passed on as stored, with no check that they exist.
    /// </summary>
    private AircraftViewerFlightLog GetFlightLog(EAircraft aircraft)
    {
      if(aircraft == null)
      {
        return null;
      }
      // The object has only the orientation and the three template names, so any other flight log
      // setting on the aircraft is not shown.
      return new AircraftViewerFlightLog
      {
        FlightLogOrientation = aircraft.TemplateUsePortrait ? FlightLogOrientation.Portrait : FlightLogOrientation.Landscape,
        TemplateTopTextFileName = aircraft.TemplateTopTextFileName,
        TemplateNavTextFileName = aircraft.TemplateNavTextFileName,
        TemplateEndTextFileName = aircraft.TemplateEndTextFileName
      };
    }

    /// <summary>
    /// The type's configuration list is used twice: every configuration goes into
    /// ConfigurationList, but fuel tanks are read from its first entry only.
    /// </summary>
    private AircraftViewerAircraftType ConvertAircaftType(EAircraftType aircraftType)
    {
      if (aircraftType == null)
      {
        return null;
      }
      // OxygenPaxHours is wrapped in an ASTime with an Hour unit, so a stored 2.5 becomes a time
      // of 2.5 hours; the weight unit is also handed to the configurations and the arm list so
      // they match the type.
      return new AircraftViewerAircraftType()
      {
        AircraftModel = aircraftType.Model,
        AircraftIcaoType = aircraftType.ICAOId,
        HoldingRule = ConvertHoldingRule(aircraftType.HoldingRule),
        FuelType = ConvertFuelType(aircraftType.FuelType),
        WeightUnit = aircraftType.WeightUnit,
        MinRunwayLength = aircraftType.MinRunwayLength,
        EngineName = aircraftType.EngineName,
        ConfigurationList = ConvertConfigurationList(aircraftType.WeightUnit, aircraftType.ConfigurationList),
        FuelTankSpecifications = GetFuelTankSpecifications(aircraftType.ConfigurationList),
        ArmList = GetArmList(aircraftType.Envelope, aircraftType.WeightUnit),
        CompanyFuel = aircraftType.CompanyFuel,
        OxygenPaxTime = ASTime.Create(aircraftType.OxygenPaxHours, new Hour()),
        MinOAT = aircraftType.MinOAT,
        LimitOAT = aircraftType.LimitOAT,
        MACPos = aircraftType.MACPos,
        MACChord = aircraftType.MACChord,
        GainLossCostTon = aircraftType.GainLossCostTon,
        TaxiBurnRatePerMin = aircraftType.TaxiBurnRatePerMin
      };
    }

    /// <summary>
    /// Pairs the envelope's minimum and maximum arm points into mass and arm rows in the aircraft's
    /// weight unit; a null envelope gives an empty list.
    /// </summary>
    private List<MassAndArm> GetArmList(IEAircraftEnvelope envelope, IMassUnit aircraftWeightUnit)
    {
      // The list is created first so that every early exit returns the same empty list instead of
      // null.
      List<MassAndArm> returnMassAndArmList = new List<MassAndArm>();
      if (envelope == null)
      {
        return returnMassAndArmList;
      }
      List<ASPoint> minArmList = envelope.GetMinArmList;
      List<ASPoint> maxArmList = envelope.GetMaxArmList;
      // An empty min or max list yields an empty result, but a null list is passed through to the
      // converter; only the empty case is filtered here.
      if ((minArmList != null && !minArmList.Any()) ||
         (maxArmList != null && (!maxArmList.Any())))
      {
        return returnMassAndArmList;
      }
      // For example, a min list and a max list of three points each are handed on unchanged
      // together with the weight unit; the pairing into rows happens inside MassAndArmConverter.
      return MassAndArmConverter.ConvertToMassAndArmList(minArmList, maxArmList, aircraftWeightUnit);
    }

    /// <summary>
    /// A null or empty configuration list gives an empty tank list, so an aircraft type without
    /// configurations shows no fuel tanks.
    /// </summary>
    private List<AircraftViewerFuelTankSpecification> GetFuelTankSpecifications(EAircraftStructureProfileList configurationList)
    {
      List<AircraftViewerFuelTankSpecification> returnList = new List<AircraftViewerFuelTankSpecification>();
      if (configurationList == null || !configurationList.Any())
      {
        return returnList;
      }
      // Fuel tanks are read from the first configuration only; tanks defined on later
      // configurations never appear in the view.
      List<EFuelTankSpecification> fuelTankSpecifications = configurationList.First().StructureSpecification.FuelTankSpecifications;
      // A first configuration without tank specifications gives an empty list, even when later
      // configurations have tanks.
      if (fuelTankSpecifications == null || !fuelTankSpecifications.Any())
      {
        return returnList;
      }
      // The order of the stored tanks is kept; null tanks are dropped by
      // ConvertFuelTankSpecification returning null.
      foreach (var fuelTank in fuelTankSpecifications)
      {
        AircraftViewerFuelTankSpecification fuelTankSpecification = ConvertFuelTankSpecification(fuelTank);
        if (fuelTankSpecification != null)
        {
          returnList.Add(fuelTankSpecification);
        }
      }
      return returnList;
    }

    private AircraftViewerFuelTankSpecification ConvertFuelTankSpecification(EFuelTankSpecification fuelTank)
    {
      if (fuelTank == null)
      {
        return null;
      }
      // The ballast flag, identifier, station and maximum capacity are the only tank fields the
      // view gets.
      return new AircraftViewerFuelTankSpecification()
      {
        IsBallastTank = fuelTank.BallastTank,
        Identifier = fuelTank.Identifier,
        Station = fuelTank.Station,
        MaxCapacity = fuelTank.MaxCapacity
      };
    }

    /// <summary>
    /// Null configuration lists give an empty container, so the view never has to handle a missing
    /// list.
    /// </summary>
    private AircraftViewerConfigurationList ConvertConfigurationList(IMassUnit aircraftWeightUnit, EAircraftStructureProfileList aircraftConfigurationList)
    {
      // Configurations are added in stored order, and a null entry is left out instead of stopping
      // the conversion.
      AircraftViewerConfigurationList configurationList = new AircraftViewerConfigurationList();
      if (aircraftConfigurationList == null)
      {
        return configurationList;
      }
      foreach (EAircraftStructureProfile config in aircraftConfigurationList)
      {
        AircraftViewerConfiguration configuration = ConvertConfiguration(aircraftWeightUnit, config);
        if (configuration != null)
        {
          configurationList.Configurations.Add(configuration);
        }
      }
      return configurationList;
    }

    /// <summary>
    /// The weight unit is passed to the constructor so the configuration's masses are shown in the
    /// aircraft type's unit.
    /// </summary>
    private AircraftViewerConfiguration ConvertConfiguration(IMassUnit aircraftWeightUnit, EAircraftStructureProfile configuration)
    {
      if (configuration == null)
      {
        return null;
      }
      // Priority is shown for every strategy except automatic loading, so random and ordered
      // configurations both expose it.
      bool isPaxPriorityVisible = configuration.PaxLoadStrategy != PaxLoadStrategyType.AUTOMATIC;
      // The strategy is converted once and reused for the configuration, each compartment's
      // visibility and the later priority update, so all three see the same value; an unknown
      // strategy throws here before the configuration is built.
      AircraftViewerPaxLoadStrategy paxLoadStrategy = ConvertPaxLoadStrategy(configuration.PaxLoadStrategy);
      // The compartment lists are read from StructureSpecification, so a configuration needs that
      // specification present for the conversion to succeed.
      return new AircraftViewerConfiguration(aircraftWeightUnit)
      {
        Name = configuration.Name,
        DryMass = configuration.BasicMass,
        DryArm = configuration.DryArm,
        NumberOfCrew = configuration.NumberOfCrew,
        AutoloadPax = paxLoadStrategy,
        IsPaxPriorityVisible = isPaxPriorityVisible,
        AutoloadCargo = ConvertCargoLoadStrategy(configuration.CargoStrategy),
        ATCField18 = configuration.Remark18,
        NameParameters = ConvertNameParameters(configuration.NameParameters),
        WeightParameters = ConvertWeightParameters(configuration.WeightParameters),
        PaxCompartments = ConvertPaxCompartments(configuration.StructureSpecification.PaxCompartmentSpecifications, paxLoadStrategy),
        CargoCompartments = ConvertCargoCompartments(configuration.StructureSpecification.CargoCompartmentSpecifications),
        CrewCompartments = ConvertCrewCompartments(configuration.StructureSpecification.CrewCompartmentSpecifications)
      };
    }

    /// <summary>
    /// Null entries are skipped; a null source list gives an empty list rather than null.
    /// </summary>
    private List<IAircraftPaxCompartmentSpecification> ConvertPaxCompartments(List<EPaxCompartmentSpecification> paxCompartmentSpecifications, AircraftViewerPaxLoadStrategy paxLoadStrategy)
    {
      // Built before the null check so a null source gives an empty list, which is still passed
      // back to the configuration.
      List<IAircraftPaxCompartmentSpecification> paxCompartmentSpecificationsOut = new List<IAircraftPaxCompartmentSpecification>();
      if (paxCompartmentSpecifications == null)
      {
        return paxCompartmentSpecificationsOut;
      }
      foreach (var pax in paxCompartmentSpecifications)
      {
        // Each compartment receives the strategy, so its IsPriorityVisible is set from the same
        // value as the configuration's IsPaxPriorityVisible.
        AircraftViewerPaxCompartmentSpecification paxCompartment = ConvertPaxCompartment(pax, paxLoadStrategy);
        if (paxCompartment != null)
        {
          paxCompartmentSpecificationsOut.Add(paxCompartment);
        }
      }
      // Priorities are adjusted only after every compartment has been added, so the helper sees
      // the complete list for this load strategy.
      PaxPriorityHelper.UpdatePriority(paxCompartmentSpecificationsOut, paxLoadStrategy);
      return paxCompartmentSpecificationsOut;
    }

    private AircraftViewerPaxCompartmentSpecification ConvertPaxCompartment(EPaxCompartmentSpecification paxCompartmentSpecification, AircraftViewerPaxLoadStrategy paxLoadStrategy)
    {
      if (paxCompartmentSpecification == null)
      {
        return null;
      }
      // Priority starts from the stored Preference and can be changed afterwards by
      // PaxPriorityHelper.UpdatePriority in ConvertPaxCompartments.
      return new AircraftViewerPaxCompartmentSpecification
      {
        Id = paxCompartmentSpecification.Id,
        Identifier = paxCompartmentSpecification.Identifier,
        Station = paxCompartmentSpecification.Station,
        NumberOfSeats = paxCompartmentSpecification.NumberOfSeats,
        Priority = paxCompartmentSpecification.Preference,
        IsPriorityVisible = AircraftViewerPaxCompartmentSpecification.ShouldPaxPriorityBeVisible(paxLoadStrategy)
      };
    }

    /// <summary>
    /// Cargo compartments keep their stored order; null entries are dropped and a null source gives
    /// an empty list.
    /// </summary>
    private List<AircraftViewerCargoCompartmentSpecification> ConvertCargoCompartments(List<ECargoCompartmentSpecification> cargoCompartmentSpecifications)
    {
      List<AircraftViewerCargoCompartmentSpecification> cargoCompartmentSpecificationsOut = new List<AircraftViewerCargoCompartmentSpecification>();
      if (cargoCompartmentSpecifications == null)
      {
        return cargoCompartmentSpecificationsOut;
      }
      foreach (var cargo in cargoCompartmentSpecifications)
      {
        AircraftViewerCargoCompartmentSpecification cargoCompartment = ConvertCargoCompartment(cargo);
        if (cargoCompartment != null)
        {
          cargoCompartmentSpecificationsOut.Add(cargoCompartment);
        }
      }
      return cargoCompartmentSpecificationsOut;
    }

    private AircraftViewerCargoCompartmentSpecification ConvertCargoCompartment(ECargoCompartmentSpecification cargoCompartmentSpecification)
    {
      if (cargoCompartmentSpecification == null)
      {
        return null;
      }
      // The stored MaxCargoWeight becomes MaxWeight; no load strategy is needed for cargo
      // compartments.
      return new AircraftViewerCargoCompartmentSpecification
      {
        Id = cargoCompartmentSpecification.Id,
        Identifier = cargoCompartmentSpecification.Identifier,
        Station = cargoCompartmentSpecification.Station,
        MaxWeight = cargoCompartmentSpecification.MaxCargoWeight
      };
    }

    /// <summary>
    /// Because ConvertCrewCompartment returns null for unused compartments, the result can be
    /// shorter than the stored list; for example, three compartments with identifiers "C1", "-" and
    /// "" give one entry.
    /// </summary>
    private List<AircraftViewerCrewCompartmentSpecification> ConvertCrewCompartments(List<ECrewCompartmentSpecification> crewCompartmentSpecifications)
    {
      List<AircraftViewerCrewCompartmentSpecification> crewCompartmentSpecificationsOut = new List<AircraftViewerCrewCompartmentSpecification>();
      if (crewCompartmentSpecifications == null)
      {
        return crewCompartmentSpecificationsOut;
      }
      foreach (var crew in crewCompartmentSpecifications)
      {
        AircraftViewerCrewCompartmentSpecification crewCompartment = ConvertCrewCompartment(crew);
        if (crewCompartment != null)
        {
          crewCompartmentSpecificationsOut.Add(crewCompartment);
        }
      }
      return crewCompartmentSpecificationsOut;
    }

    /// <summary>
    /// Returns null for compartments that should not be displayed, and the caller drops those.
    /// </summary>
    private AircraftViewerCrewCompartmentSpecification ConvertCrewCompartment(ECrewCompartmentSpecification crewCompartmentSpecification)
    {
      // Compartments with no identifier or the placeholder "-" are treated as unused and left out
      // of the list.
      if (crewCompartmentSpecification == null || string.IsNullOrEmpty(crewCompartmentSpecification.Identifier) || crewCompartmentSpecification.Identifier == "-")
      {
        return null;
      }
      // The compartment's own weight is the default, used when no crew role is assigned.
      ASMass weight = crewCompartmentSpecification.Weight;
      // The first crew role's weight, when present, overrides the compartment's own weight;
      // further roles are ignored.
      IECrewRole crewRole = crewCompartmentSpecification.CrewRoles.FirstOrDefault();
      if (crewRole != null)
      {
        weight = crewRole.Weight;
      }
      return new AircraftViewerCrewCompartmentSpecification()
      {
        Id = crewCompartmentSpecification.Id,
        Identifier = crewCompartmentSpecification.Identifier,
        Station = crewCompartmentSpecification.Station,
        Weight = weight
      };
    }

    /// <summary>
    /// Each of the three stored strategies maps to the viewer value of the same meaning.
    /// </summary>
    private AircraftViewerPaxLoadStrategy ConvertPaxLoadStrategy(PaxLoadStrategyType paxLoadStrategyType)
    {
      switch (paxLoadStrategyType)
      {
        case PaxLoadStrategyType.AUTOMATIC:
          return AircraftViewerPaxLoadStrategy.Automatic;
        case PaxLoadStrategyType.RANDOM:
          return AircraftViewerPaxLoadStrategy.Random;
        case PaxLoadStrategyType.ORDERED:
          return AircraftViewerPaxLoadStrategy.Ordered;
        // Adding a value to PaxLoadStrategyType without a case here makes every configuration
        // using it fail to convert.
        default:
          throw new Exception(string.Format("Unknown type: {0}", paxLoadStrategyType));
      }
    }

    /// <summary>
    /// Two stored strategies are handled, automatic and manual, each mapped to its viewer value.
    /// </summary>
    private AircraftViewerCargoLoadStrategy ConvertCargoLoadStrategy(CargoStrategyType cargoLoadStrategyType)
    {
      switch (cargoLoadStrategyType)
      {
        case CargoStrategyType.AUTOMATIC:
          return AircraftViewerCargoLoadStrategy.Automatic;
        case CargoStrategyType.MANUAL:
          return AircraftViewerCargoLoadStrategy.Manual;
        // Adding a value to CargoStrategyType without a case here makes every configuration using
        // it fail to convert.
        default:
          throw new Exception(string.Format("Unknown type: {0}", cargoLoadStrategyType));
      }
    }

    /// <summary>
    /// A null source yields default parameters instead of null, so bindings always have an object.
    /// </summary>
    private AircraftViewerNameParameters ConvertNameParameters(IENameParameters nameParameters)
    {
      // Starts from the viewer's default names, so a null source keeps those defaults rather than
      // empty strings.
      AircraftViewerNameParameters paxNameParameters = new AircraftViewerNameParameters();
      if (nameParameters == null)
      {
        return paxNameParameters;
      }
      // All four passenger type names are copied together; no single name is left at its default
      // once a source exists.
      paxNameParameters.MalePaxTypeName = nameParameters.MalePaxTypeName;
      paxNameParameters.FemalePaxTypeName = nameParameters.FemalePaxTypeName;
      paxNameParameters.ChildrenPaxTypeName = nameParameters.ChildrenPaxTypeName;
      paxNameParameters.InfantPaxTypeName = nameParameters.InfantPaxTypeName;
      return paxNameParameters;
    }

    /// <summary>
    /// A null source yields default weights instead of null, so bindings always have an object.
    /// </summary>
    private AircraftViewerWeightParameters ConvertWeightParameters(IEWeightParameters weightParameters)
    {
      // Starts from the viewer's default weights, so a null source keeps those defaults.
      AircraftViewerWeightParameters paxWeightParameters = new AircraftViewerWeightParameters();
      if (weightParameters == null)
      {
        return paxWeightParameters;
      }
      // Six weights are copied, the adult weight alongside the separate male and female weights,
      // so the view can show both ways of weighing passengers.
      paxWeightParameters.MalePaxWeight = weightParameters.Male;
      paxWeightParameters.FemalePaxWeight = weightParameters.Female;
      paxWeightParameters.ChildrenPaxWeight = weightParameters.Child;
      paxWeightParameters.InfantPaxWeight = weightParameters.Infant;
      paxWeightParameters.StandardLuggagePaxWeight = weightParameters.StandardLuggage;
      paxWeightParameters.AdultPaxWeight = weightParameters.Adult;
      return paxWeightParameters;
    }

    /// <summary>
    /// The stored order of the lines is kept; null entries are dropped and a null list gives an
    /// empty list.
    /// </summary>
    private List<OtherInfo> ConvertOtherInfoList(List<IEATCOtherInfo> otherInfo)
    {
      List<OtherInfo> otherInfoList = new List<OtherInfo>();
      if (otherInfo == null)
      {
        return otherInfoList;
      }
      foreach (var info in otherInfo)
      {
        OtherInfo convertedInfo = ConvertOtherInfo(info);
        if (convertedInfo != null)
        {
          otherInfoList.Add(convertedInfo);
        }
      }
      return otherInfoList;
    }

    private OtherInfo ConvertOtherInfo(IEATCOtherInfo info)
    {
      if (info == null)
      {
        return null;
      }
      // Title and text are copied as stored, so empty titles or texts appear as empty lines in the
      // view.
      return new OtherInfo()
      {
        Title = info.Title,
        Information = info.Information
      };
    }

    /// <summary>
    /// A missing default type of flight stays null in the view.
    /// </summary>
    private ATCTypeOfFlight ConvertTypeOfFlight(IEATCTypeOfFlight defaultTypeOfFlight)
    {
      // The type of flight is wrapped in a new ATCTypeOfFlight that carries only the converted
      // Type value.
      if (defaultTypeOfFlight == null)
        return null;

      return new ATCTypeOfFlight()
      {
        Type = ConvertTypeOfFlightEnum(defaultTypeOfFlight.Type)
      };
    }

    private ATCTypeOfFlightEnum ConvertTypeOfFlightEnum(IEATCTypeOfFlightEnum typeOfFlight)
    {
      // Each of the five letters maps to the viewer value of the same letter.
      switch (typeOfFlight)
      {
        case IEATCTypeOfFlightEnum.S:
          return ATCTypeOfFlightEnum.S;
        case IEATCTypeOfFlightEnum.N:
          return ATCTypeOfFlightEnum.N;
        case IEATCTypeOfFlightEnum.M:
          return ATCTypeOfFlightEnum.M;
        case IEATCTypeOfFlightEnum.X:
          return ATCTypeOfFlightEnum.X;
        case IEATCTypeOfFlightEnum.G:
          return ATCTypeOfFlightEnum.G;
      }
      // Any value outside the five handled cases falls back to S instead of throwing, unlike the
      // load strategy converters.
      return ATCTypeOfFlightEnum.S;
    }

    /// <summary>
    /// Null or empty input gives an empty list; null entries are skipped.
    /// </summary>
    private List<AircraftViewerAircraftCertification> ConvertAircraftCertifications(List<EAircraftCertification> aircraftCertifications)
    {
      // The list is always non-null, so the view can bind to it directly.
      List<AircraftViewerAircraftCertification> aircraftCertificationsList = new List<AircraftViewerAircraftCertification>();
      if (aircraftCertifications == null || !aircraftCertifications.Any())
      {
        return aircraftCertificationsList;
      }
      // Certifications are converted one by one; an unsupported subtype throws from
      // ConvertAircraftCertification and ends the whole loop.
      foreach (var certification in aircraftCertifications)
      {
        AircraftViewerAircraftCertification aircraftCertification = ConvertAircraftCertification(certification);
        if (aircraftCertification != null)
        {
          aircraftCertificationsList.Add(aircraftCertification);
        }
      }
      return aircraftCertificationsList;
    }

    private AircraftViewerAircraftCertification ConvertAircraftCertification(EAircraftCertification aircraftCertification)
    {
      if (aircraftCertification == null)
      {
        return null;
      }
      // The adequate check runs before the ETOPS check, so a type matching both casts would be
      // shown as adequate.
      EAircraftAdequateCertification adequateAircraftCertification = aircraftCertification as EAircraftAdequateCertification;
      // The "as" cast succeeds for the adequate class and any class derived from it.
      if (adequateAircraftCertification != null)
      {
        // Adequate certifications carry only the name and the emergency distance and time.
        return new AircraftViewerAdequateCertification
        {
          CertificationName = adequateAircraftCertification.CertificationName,
          EmergencyFlightDistance = adequateAircraftCertification.EmergencyFlightDistance,
          EmergencyFlightTime = adequateAircraftCertification.EmergencyFlightTime
        };
      }
      EAircraftETOPSCertification aircraftETOPSCertification = aircraftCertification as EAircraftETOPSCertification;
      if (aircraftETOPSCertification != null)
      {
        // ETOPS certifications add the approach fuel and the DrawCircleOnCB flag to the fields
        // shared with adequate certifications.
        return new AircraftViewerETOPSCertification()
        {
          CertificationName = aircraftETOPSCertification.CertificationName,
          EmergencyFlightDistance = aircraftETOPSCertification.EmergencyFlightDistance,
          EmergencyFlightTime = aircraftETOPSCertification.EmergencyFlightTime,
          ETOPSApproachFuel = aircraftETOPSCertification.ETOPSApproachFuel,
          DrawCircleOnCB = aircraftETOPSCertification.DrawCircleOnCB
        };
      }
      // Only adequate and ETOPS certifications are mapped; any other subtype stops the whole
      // aircraft conversion with this exception.
      throw new NotSupportedException(string.Format("The certification type: {0} is not supported.", aircraftCertification.GetType()));
    }

    private AircraftHoldingRules ConvertHoldingRule(SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftHoldingRules holdingRule)
    {
      // The five stored holding rules each map to the viewer value of the same name.
      switch (holdingRule)
      {
        case SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftHoldingRules.holding80kts:
          return AircraftHoldingRules.holding80kts;
        case SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftHoldingRules.holding90kts:
          return AircraftHoldingRules.holding90kts;
        case SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftHoldingRules.noholding80orHigher:
          return AircraftHoldingRules.noholding80orHigher;
        case SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftHoldingRules.noholdingOver75knAbove4895kg:
          return AircraftHoldingRules.noholdingOver75knAbove4895kg;
        case SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftHoldingRules.holdingBelow140:
          return AircraftHoldingRules.holdingBelow140;
        // Unrecognised holding rules fall back to holding80kts instead of throwing.
        default:
          return AircraftHoldingRules.holding80kts;
      }
    }

    private AircraftFuelType ConvertFuelType(SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftFuelType fuelType)
    {    
      // Jet and AvGas each map to the viewer value of the same name.
      switch (fuelType)
      {
        case SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftFuelType.Jet:
          return AircraftFuelType.Jet;
        case SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftFuelType.AvGas:
          return AircraftFuelType.AvGas;
        // Unrecognised fuel types fall back to Jet.
        default:
          return AircraftFuelType.Jet;
      }
    }
  }
}
