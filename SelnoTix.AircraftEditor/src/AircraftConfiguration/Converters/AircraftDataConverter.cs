/*
 * Turns a domain aircraft (an EAircraft and its EAircraftType) into the aircraft editor's
 * AircraftEditorAircraftData. ConvertAircraftData is the only non-private method. It checks its
 * input, resolves the user settings, then fills one object initializer by calling the private
 * helpers below. Those helpers cover ATC info, the flight log, mass limits, the aircraft type with
 * its configurations and tanks, certifications, and the five profile converters held in fields.
 * Most helpers accept null and return null or an empty collection. The load-strategy and
 * certification mappings throw instead, which aborts the whole conversion. Pax, cargo and crew
 * compartments are renumbered from 1, and the UserSettings property keeps its value between calls
 * on one instance.
 */
using SelnoTix.AircraftEditor;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.Aircraft.Entity;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.UIUtilities.AircraftPerformanceDataConverters;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.Enums;
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
using SelnoTix.UIUtilities.ASEquipmentsSelector;
using SelnoTix.Utility.ASGeometry.Primitives;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Time;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using W = SelnoTix.UIUtilities.AircraftViewer;
using D = SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using Currency = SelnoTix.AircraftEditor.Currency;

namespace AircraftConfiguration.Converters
{
    /// <summary>
    /// Each instance creates its five profile converters once and reuses them on every call. A new
    /// instance is needed to convert with different user settings once the first call has cached
    /// them.
    /// </summary>
    public class AircraftDataConverter
    {
        #region Private fields
        /// <summary>
        /// Every profile converter gets a profile list from the aircraft type and the type's weight
        /// unit. Climb, cruise and descent also get the aircraft's fuel-burn deviation, and cruise
        /// also gets the speed deviation.
        /// </summary>
        private AircraftClimbDataConverter climbDataConverter;
        private AircraftCruiseDataConverter cruiseDataConverter;
        private AircraftDescentDataConverter descentDataConverter;
        private AircraftHoldingDataConverter holdingDataConverter;
        /// <summary>
        /// The ETOPS converter is given the cruise profile list, not a separate ETOPS list, so
        /// ETOPS profiles are derived from the same data as CruiseProfiles.
        /// </summary>
        private AircraftETOPSDataConverter etopsDataConverter;
        #endregion //Private fields

        #region Constructors
        /// <summary>
        /// With the default null, no settings are held until the first ConvertAircraftData call
        /// fetches them for the user passed there.
        /// </summary>
        public AircraftDataConverter(IUserSettings userSettings = null)
        {
            this.UserSettings = userSettings;

            this.climbDataConverter = new AircraftClimbDataConverter();
            this.cruiseDataConverter = new AircraftCruiseDataConverter();
            this.descentDataConverter = new AircraftDescentDataConverter();
            this.holdingDataConverter = new AircraftHoldingDataConverter();
            this.etopsDataConverter = new AircraftETOPSDataConverter();
        }
        #endregion //Constructors

        #region Private Properties
        /// <summary>
        /// Only UseEuroAsDefaultCurrency is read from these settings here, to choose the currency
        /// of the operational cost.
        /// </summary>
        private IUserSettings UserSettings { get; set; }
        #endregion //Private Properties
        #region Public methods
        /// <summary>
        /// Copies the name and tail number exactly as the caller passes them; they are not read
        /// from the aircraft. The initializer calls its helpers in order, so a throwing mapping
        /// (pax or cargo strategy, certification subtype) leaves no partial result behind.
        /// </summary>
        internal AircraftEditorAircraftData ConvertAircraftData(IUser user, string aircraftName, string aircraftTailNumber, EAircraft aircraft)
        {
            // Callers must pass a non-null aircraft whose Type is an EAircraftType. Either failure
            // stops the whole conversion with an exception.
            if (aircraft == null)
            {
                throw new ApplicationException("Aircraft is not of type EAircraft");
            }

            // The as-cast yields null both when Type is null and when it is some other
            // implementation, and both cases reach the exception below.
            EAircraftType aircraftType = aircraft.Type as EAircraftType;

            if (aircraftType == null)
            {
                throw new ApplicationException("Aircraft.Type is not of type EAircraftType");
            }

            // Settings passed to the constructor take priority. Otherwise they are loaded for this
            // user on the first call and cached, so later calls with a different user still reuse
            // the first user's settings.
            if (UserSettings == null)
            {
                UserSettings = ASConfiguration.EApplication.GenericInstance.UserInstance(user).UserSettings;
            }

            // Several fields are renamed on the way: RouteType becomes CompanyRouteType,
            // RouteReserve becomes RouteReserveSTD, GSMMobileNumber becomes AircraftMobileNumber,
            // and DestApproachFuel becomes ExtraDestinationApproachFuel. OperationalCost is copied
            // as a number with no currency conversion; only the label switches between EUR and
            // USD.
            AircraftEditorAircraftData aircraftEditorAircraftData = new AircraftEditorAircraftData()
            {
                Aircraft = aircraft,
                AircraftName = aircraftName,
                AircraftTail = aircraftTailNumber,
                User = user,
                OperationalCost = new Price()
                {
                    Value = aircraft.OperationalCost,
                    Currency = UserSettings.UseEuroAsDefaultCurrency? Currency.EUR : Currency.USD,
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

            return aircraftEditorAircraftData;
        }

        /// <summary>
        /// Copies the four mass limits (ramp, take-off, landing, zero fuel) from the type without
        /// any unit change.
        /// </summary>
        private W.AircraftData.MassAndBalanceData GetMassAndBalanceData(EAircraftType aircraftType)
        {
            if (aircraftType == null)
                return null;

            return new W.AircraftData.MassAndBalanceData()
            {
                MaxRampMass = aircraftType.MaxRampMass,
                MaxTakeOffMass = aircraftType.MaxTakeOffMass,
                MaxLandingMass = aircraftType.MaxLandingMass,
                MaxZeroFuelMass = aircraftType.MaxZeroFuelMass,
            };
        }

        /// <summary>
        /// Returns null when the aircraft has no ATC info, so the editor's ATCInfo can be null even
        /// for a valid aircraft. When ATC info exists, a dinghies object is always created, even if
        /// every dinghy field is empty.
        /// </summary>
        private W.AircraftData.ATCInfo GetATCInfo(EAircraft aircraft)
        {
            if (aircraft == null || aircraft.ATCInfo == null)
                return null;

            // Only an exact "Y" marks the dinghies as covered, so "y" or "Yes" give false. The
            // count and capacity are text in the domain object and pass through ConvertToInteger.
            return new W.AircraftData.ATCInfo()
            {
                Ident = aircraft.ATCInfo.Ident,
                Rules = aircraft.ATCInfo.Rules,
                DefaultTypeOfFlight = ConvertTypeOfFlight(aircraft.ATCInfo.DefaultTypeOfFlight),
                TypeOfAircraft = aircraft.ATCInfo.TypeOfAircraft,
                WakeTurbulenceCategory = aircraft.ATCInfo.WakeTurbulenceCategory,
                Equipment = ConvertEquipmentString(aircraft.ATCInfo.Equipment),
                SSR = aircraft.ATCInfo.SSR,
                EmergencyRadio = aircraft.ATCInfo.EmergencyRadio,
                SurvivalEquipment = aircraft.ATCInfo.Survival,
                Jackets = aircraft.ATCInfo.Jackets,
                Dinghies = new W.AircraftData.DinghiesInfo()
                {
                    NumberOfDinghies = ConvertToInteger(aircraft.ATCInfo.NumberOfDinggues),
                    DinghiesCapacity = ConvertToInteger(aircraft.ATCInfo.Capacity),
                    DoesDinghiesHaveCover = aircraft.ATCInfo.Cover == "Y",
                    DinghiesColor = aircraft.ATCInfo.DinghyColor,
                },
                ColorAndMarkings = aircraft.ATCInfo.ColorAndMarkings,
                OtherInformation = ConvertOtherInfoList(aircraft.ATCInfo.OtherInfo),
                Remarks = aircraft.ATCInfo.Remarks,
            };
        }

        /// <summary>
        /// Returns the equipment code unchanged when it already parses. Otherwise it returns the
        /// reordered code if reordering succeeds, and the original text if it does not, so the
        /// result is never null for non-null input.
        /// </summary>
        private string ConvertEquipmentString(string equipment)
        {
            // A fresh collection of available equipment items is built on every call. The same
            // collection is passed to both the parse step and the reorder step.
            ObservableCollection<ASEquipSelectorItem> availableEquipment = new ObservableCollection<ASEquipSelectorItem>(ASEquipSelectorItem.GetAvailableEquipment10ASelectorItems());

            // A code of exactly "N" is flagged as the no-equipment case before parsing.
            bool none = equipment == "N";

            // Check if the equipment string passed is compliant with format requirement
            if (ASEquipmentsUtility.Instance.TryParseEquipmentsCode(equipment, availableEquipment, ref none) == true)
            {
                return equipment;
            }

            // If it's not compliant, reorder it
            ReorderEquipmentsCodeResult reorderEquipmentsCodeResult = ASEquipmentsUtility.Instance.TryReorderingEquipmentsCode(equipment, availableEquipment);

            // When reordering also fails, the original text is returned as is, so an invalid code
            // reaches the editor rather than being dropped.
            if (reorderEquipmentsCodeResult.Succeeded == false)
            {
                return equipment;
            }

            return reorderEquipmentsCodeResult.EquipmentsCode;
        }

        /// <summary>
        /// Used for the dinghy count and capacity, which the domain stores as text.
        /// </summary>
        private int ConvertToInteger(string integerStringValue)
        {
            // Text that is empty, null or not numeric becomes 0, for example "abc" gives 0
            // dinghies. Overflowing values also give 0.
            int result = 0;
            int.TryParse(integerStringValue, out result);

            return result;
        }

        /// <summary>
        /// Only a TemplateUsePortrait value of true gives Portrait; every other value gives
        /// Landscape. The three template file names are copied unchanged.
        /// </summary>
        private AircraftEditorFlightLog GetFlightLog(EAircraft aircraft)
        {
            if (aircraft == null)
                return null;

            return new AircraftEditorFlightLog()
            {
                FlightLogOrientation = aircraft.TemplateUsePortrait == true? FlightLogOrientation.Portrait : FlightLogOrientation.Landscape,
                TemplateTopTextFileName = aircraft.TemplateTopTextFileName,
                TemplateNavTextFileName = aircraft.TemplateNavTextFileName,
                TemplateEndTextFileName = aircraft.TemplateEndTextFileName,
            };
        }

        /// <summary>
        /// The weight unit of the type is passed to every child that holds masses, so
        /// configurations, tanks and arms all share one unit. Both ConfigurationList and
        /// FuelTankSpecifications come from the same domain configuration list. OxygenPaxTime wraps
        /// the stored hour value in an ASTime with an Hour unit.
        /// </summary>
        private AircraftEditorAircraftType ConvertAircaftType(EAircraftType aircraftType)
        {
            // Null is passed through here and in the sibling helpers, but callers already reject a
            // null type before getting this far.
            if (aircraftType == null)
                return null;

            return new AircraftEditorAircraftType()
            {
                AircraftModel = aircraftType.Model,
                AircraftIcaoType = aircraftType.ICAOId,
                HoldingRule = ConvertHoldingRule(aircraftType.HoldingRule),
                FuelType = ConvertFuelType(aircraftType.FuelType),
                WeightUnit = aircraftType.WeightUnit,
                MinRunwayLength = aircraftType.MinRunwayLength,
                EngineName = aircraftType.EngineName,
                ConfigurationList = ConvertConfigurationList(aircraftType.ConfigurationList, aircraftType.WeightUnit),
                FuelTankSpecifications = GetFuelTankSpecifications(aircraftType.ConfigurationList, aircraftType.WeightUnit),
                ArmList = GetArmList(aircraftType.Envelope, aircraftType.WeightUnit),
                CompanyFuel = aircraftType.CompanyFuel,
                OxygenPaxTime = ASTime.Create(aircraftType.OxygenPaxHours, new Hour()),
                MinOAT = aircraftType.MinOAT,
                LimitOAT = aircraftType.LimitOAT,
                TaxiBurnRatePerMin = aircraftType.TaxiBurnRatePerMin,
                MACPos = aircraftType.MACPos,
                MACChord = aircraftType.MACChord,
                GainLossCostTon = aircraftType.GainLossCostTon
            };
        }
        #endregion //Public methods

        #region Private methods

        /// <summary>
        /// Returns an empty list when there is no envelope, or when a limit list is present but
        /// empty. In every other case the MassAndArmConverter builds the list in the type's weight
        /// unit.
        /// </summary>
        private System.Collections.Generic.List<MassAndArm> GetArmList(
          IEAircraftEnvelope envelope,
          IMassUnit aircraftWeightUnit)
        {
            System.Collections.Generic.List<MassAndArm> result = new System.Collections.Generic.List<MassAndArm>();

            if (envelope == null)
                return result;

            // Sometimes user insert wrongly envelope do not insert them
            System.Collections.Generic.List<ASPoint> minArmList = envelope.GetMinArmList;
            System.Collections.Generic.List<ASPoint> maxArmList = envelope.GetMaxArmList;

            // The arm list is dropped when either limit list is present but empty, because a
            // one-sided envelope cannot form mass and arm pairs. A null list is not caught here
            // and is passed on to the converter as is.
            if (minArmList != null && !minArmList.Any() || maxArmList != null && !maxArmList.Any())
                return result;
            return MassAndArmConverter.ConvertToMassAndArmList(minArmList, maxArmList, aircraftWeightUnit);
        }

        /// <summary>
        /// Never returns null: with no configurations or no tanks the result is an empty list.
        /// </summary>
        private System.Collections.Generic.List<AircraftEditorFuelTankSpecification> GetFuelTankSpecifications(EAircraftStructureProfileList configurationList, IMassUnit aircraftWeightUnit)
        {
            System.Collections.Generic.List<AircraftEditorFuelTankSpecification> fuelTankSpecifications = new System.Collections.Generic.List<AircraftEditorFuelTankSpecification>();

            if (configurationList == null || !configurationList.Any())
            {
                return fuelTankSpecifications;
            }

            // Tank specifications are read only from the first configuration, and the same list is
            // shown for the whole aircraft type. Tanks defined in later configurations are not
            // shown here.
            System.Collections.Generic.List<EFuelTankSpecification> collection = configurationList.First<EAircraftStructureProfile>().StructureSpecification.FuelTankSpecifications;

            if (collection == null || !collection.Any())
            {
                return fuelTankSpecifications;
            }

            // If any tank in the first configuration is already a ballast tank, only that tank
            // keeps its ballast selection enabled. Otherwise every tank can be chosen, so the
            // editor allows at most one ballast tank.
            bool ballastTankAlreadyExists = collection.Any(f => f.BallastTank);

            foreach (EFuelTankSpecification fuelTank in collection)
            {
                // Null tank entries are skipped, and they still count in the earlier check for an
                // existing ballast tank only if they are non-null.
                AircraftEditorFuelTankSpecification item = this.ConvertFuelTankSpecification(fuelTank, aircraftWeightUnit);
                if (item != null)
                {
                    // For example, with tanks A (ballast), B and C, only A stays enabled. With no
                    // ballast tank at all, A, B and C are all enabled.
                    item.ShouldBallastTankSelectionBeEnabled = !ballastTankAlreadyExists || fuelTank.BallastTank;
                    fuelTankSpecifications.Add(item);
                }
            }

            return fuelTankSpecifications;
        }

        /// <summary>
        /// MaxCapacity is copied as a number, and the aircraft weight unit given to the constructor
        /// decides how it is read.
        /// </summary>
        private AircraftEditorFuelTankSpecification ConvertFuelTankSpecification(EFuelTankSpecification fuelTank, IMassUnit aircraftWeightUnit)
        {
            if (fuelTank == null)
            {
                return null;
            }

            // The editor's tank id is the stored id plus one. A stored id of 0 shows as tank 1, so
            // any code mapping back to the stored record must subtract one.
            return new AircraftEditorFuelTankSpecification(fuelTank.Id + 1, aircraftWeightUnit)
            {
                IsBallastTank = fuelTank.BallastTank,
                Identifier = fuelTank.Identifier,
                Station = fuelTank.Station,
                MaxCapacity = fuelTank.MaxCapacity
            };
        }

        /// <summary>
        /// Keeps the domain order and drops null configurations. A null list gives an empty
        /// AircraftEditorConfigurationList rather than null.
        /// </summary>
        private AircraftEditorConfigurationList ConvertConfigurationList(EAircraftStructureProfileList aircraftConfigurationList, IMassUnit aircraftWeightUnit)
        {
            AircraftEditorConfigurationList list = new AircraftEditorConfigurationList();

            if (aircraftConfigurationList == null)
                return list;

            foreach (EAircraftStructureProfile configuration in aircraftConfigurationList)
            {
                AircraftEditorConfiguration convertedConfiguration = ConvertConfiguration(configuration, aircraftWeightUnit);

                if (convertedConfiguration != null)
                    list.Configurations.Add(convertedConfiguration);
            }

            return list;
        }

        /// <summary>
        /// Unlike compartments, the configuration keeps its stored Id. BasicMass is shown as
        /// DryMass, and Remark18 as ATCField18.
        /// </summary>
        private AircraftEditorConfiguration ConvertConfiguration(EAircraftStructureProfile configuration, IMassUnit aircraftWeightUnit)
        {
            if (configuration == null)
            {
                return null;
            }

            // Converted once into a local, so AutoloadPax and every pax compartment in this
            // configuration get the same strategy.
            AircraftViewerPaxLoadStrategy paxLoadStrategyType = this.ConvertPaxLoadStrategy(configuration.PaxLoadStrategy);

            // Any PaxLoadStrategy or CargoStrategy value without a case in the converters below
            // throws, so adding an enum member there means adding a mapping here too.
            return new AircraftEditorConfiguration(configuration.Id, aircraftWeightUnit)
            {
                Name = configuration.Name,
                DryMass = configuration.BasicMass,
                DryArm = configuration.DryArm,
                NumberOfCrew = configuration.NumberOfCrew,
                AutoloadPax = paxLoadStrategyType,
                AutoloadCargo = ConvertCargoLoadStrategy(configuration.CargoStrategy),
                NameParameters = ConvertNameParameters(configuration.NameParameters),
                WeightParameters = ConvertWeightParameters(configuration.WeightParameters, aircraftWeightUnit),
                PaxCompartments = new ObservableCollection<W.AircraftData.IAircraftPaxCompartmentSpecification>(ConvertPaxCompartments(configuration.StructureSpecification.PaxCompartmentSpecifications, aircraftWeightUnit, paxLoadStrategyType)),
                CargoCompartments = new ObservableCollection<AircraftEditorCargoCompartmentSpecification>(ConvertCargoCompartments(configuration.StructureSpecification.CargoCompartmentSpecifications, aircraftWeightUnit)),
                CrewCompartments = new ObservableCollection<AircraftEditorCrewCompartmentSpecification>(ConvertCrewCompartments(configuration.StructureSpecification.CrewCompartmentSpecifications, aircraftWeightUnit)),
                ATCField18 = configuration.Remark18
            };
        }

        private System.Collections.Generic.List<W.AircraftData.IAircraftPaxCompartmentSpecification> ConvertPaxCompartments(System.Collections.Generic.List<EPaxCompartmentSpecification> paxCompartmentSpecifications, IMassUnit aircraftWeightUnit,
          AircraftViewerPaxLoadStrategy paxLoadStrategy)
        {
            System.Collections.Generic.List<W.AircraftData.IAircraftPaxCompartmentSpecification> specificationList = new System.Collections.Generic.List<W.AircraftData.IAircraftPaxCompartmentSpecification>();
            if (paxCompartmentSpecifications == null)
                return specificationList;
            // Pax compartments get new ids counted from 1 in list order, and the stored Id passed
            // to the constructor is replaced. Null entries are skipped without using up a number,
            // so three stored entries with the middle one null become ids 1 and 2.
            int id = 1;
            foreach (EPaxCompartmentSpecification compartmentSpecification in paxCompartmentSpecifications)
            {
                AircraftEditorPaxCompartmentSpecification compartment = this.ConvertPaxCompartment(compartmentSpecification, aircraftWeightUnit, paxLoadStrategy);
                if (compartment != null)
                {
                    compartment.Id = id;
                    // Each compartment is given the configuration's load strategy before the
                    // priorities are recomputed across the whole list. The priority update works
                    // on the full set, so it has to run after the loop has finished.
                    compartment.ChangePaxLoadStrategy(paxLoadStrategy);
                    specificationList.Add(compartment);
                    ++id;
                }
            }
            // This overwrites the per-compartment Priority copied from the stored Preference, to
            // match the load strategy.
            PaxPriorityHelper.UpdatePriority(specificationList, paxLoadStrategy);
            return specificationList;
        }

        private AircraftEditorPaxCompartmentSpecification ConvertPaxCompartment(EPaxCompartmentSpecification paxCompartmentSpecification, IMassUnit aircraftWeightUnit, AircraftViewerPaxLoadStrategy paxLoadStrategy)
        {
            if (paxCompartmentSpecification == null)
            {
                return null;
            }

            // The strategy given to the constructor is set again through ChangePaxLoadStrategy in
            // ConvertPaxCompartments. The stored Preference copied into Priority is later
            // recomputed there.
            return new AircraftEditorPaxCompartmentSpecification(paxCompartmentSpecification.Id, aircraftWeightUnit, paxLoadStrategy)
            {
                Identifier = paxCompartmentSpecification.Identifier,
                Station = paxCompartmentSpecification.Station,
                NumberOfSeats = paxCompartmentSpecification.NumberOfSeats,
                Priority = paxCompartmentSpecification.Preference
            };
        }

        /// <summary>
        /// Same shape as ConvertPaxCompartments, but with no load strategy and no priority step.
        /// </summary>
        private System.Collections.Generic.List<AircraftEditorCargoCompartmentSpecification> ConvertCargoCompartments(System.Collections.Generic.List<ECargoCompartmentSpecification> cargoCompartmentSpecifications, IMassUnit aircraftWeightUnit)
        {
            System.Collections.Generic.List<AircraftEditorCargoCompartmentSpecification> cargoCompartments = new System.Collections.Generic.List<AircraftEditorCargoCompartmentSpecification>();

            if (cargoCompartmentSpecifications == null)
            {
                return cargoCompartments;
            }

            // Cargo compartment ids are renumbered from 1 in list order, and null entries are
            // skipped without using up an id.
            int id = 1;
            foreach (ECargoCompartmentSpecification cargoCompartmentSpecification in cargoCompartmentSpecifications)
            {
                AircraftEditorCargoCompartmentSpecification compartment = this.ConvertCargoCompartment(cargoCompartmentSpecification, aircraftWeightUnit);

                if (compartment != null)
                {
                    compartment.Id = id;
                    cargoCompartments.Add(compartment);
                    ++id;
                }
            }

            return cargoCompartments;
        }

        private AircraftEditorCargoCompartmentSpecification ConvertCargoCompartment(ECargoCompartmentSpecification cargoCompartmentSpecification, IMassUnit aircraftWeightUnit)
        {
            if (cargoCompartmentSpecification == null)
            {
                return null;
            }

            // The stored Id given to the constructor is replaced by the list position in
            // ConvertCargoCompartments. MaxCargoWeight is shown as MaxWeight.
            return new AircraftEditorCargoCompartmentSpecification(cargoCompartmentSpecification.Id, aircraftWeightUnit)
            {
                Identifier = cargoCompartmentSpecification.Identifier,
                Station = cargoCompartmentSpecification.Station,
                MaxWeight = cargoCompartmentSpecification.MaxCargoWeight
            };
        }

        /// <summary>
        /// Never returns null; a null list gives an empty list.
        /// </summary>
        private System.Collections.Generic.List<AircraftEditorCrewCompartmentSpecification> ConvertCrewCompartments(System.Collections.Generic.List<ECrewCompartmentSpecification> crewCompartmentSpecifications, IMassUnit aircraftWeightUnit)
        {
            System.Collections.Generic.List<AircraftEditorCrewCompartmentSpecification> crewCompartments = new System.Collections.Generic.List<AircraftEditorCrewCompartmentSpecification>();

            if (crewCompartmentSpecifications == null)
                return crewCompartments;

            // Crew compartment ids are renumbered the same way, from 1 and skipping null entries.
            int id = 1;
            foreach (ECrewCompartmentSpecification crewCompartmentSpecification in crewCompartmentSpecifications)
            {
                AircraftEditorCrewCompartmentSpecification crewCompartment = this.ConvertCrewCompartment(crewCompartmentSpecification, aircraftWeightUnit);

                if (crewCompartment != null)
                {
                    crewCompartment.Id = id;
                    crewCompartments.Add(crewCompartment);
                    ++id;
                }
            }

            return crewCompartments;
        }

        private AircraftEditorCrewCompartmentSpecification ConvertCrewCompartment(ECrewCompartmentSpecification crewCompartmentSpecification, IMassUnit aircraftWeightUnit)
        {
            if (crewCompartmentSpecification == null)
            {
                return null;
            }

            // The compartment's own weight is only a fallback. When any crew role is attached, the
            // first role's weight is used instead and the rest are ignored.
            ASMass weight = crewCompartmentSpecification.Weight;
            // CrewRoles is read without a null check. An empty role list gives null from
            // FirstOrDefault and leaves the compartment's own weight in place.
            IECrewRole ecrewRole = crewCompartmentSpecification.CrewRoles.FirstOrDefault();
            if (ecrewRole != null)
            {
                // For example, a compartment weight of 80 with roles weighing 90 and then 85 gives
                // 90. A compartment with no roles keeps 80.
                weight = ecrewRole.Weight;
            }
            // An identifier of exactly "-" is shown as an empty string. Any other text, including
            // "--" or " - ", is kept as is.
            return new AircraftEditorCrewCompartmentSpecification(crewCompartmentSpecification.Id, aircraftWeightUnit)
            {
                Identifier = crewCompartmentSpecification.Identifier == "-" ? "" : crewCompartmentSpecification.Identifier,
                Station = crewCompartmentSpecification.Station,
                Weight = weight
            };
        }

        /// <summary>
        /// Maps the three domain pax strategies one to one by name. Adding a domain value without
        /// adding a case here makes every configuration that uses it fail.
        /// </summary>
        private AircraftViewerPaxLoadStrategy ConvertPaxLoadStrategy(PaxLoadStrategyType paxLoadStrategyType)
        {
            switch (paxLoadStrategyType)
            {
                case PaxLoadStrategyType.FORWARD:
                    return AircraftViewerPaxLoadStrategy.FORWARD;
                case PaxLoadStrategyType.BACKWARD:
                    return AircraftViewerPaxLoadStrategy.BACKWARD;
                case PaxLoadStrategyType.SORTED:
                    return AircraftViewerPaxLoadStrategy.SORTED;
                default:
                    // An unmapped pax strategy aborts the whole aircraft conversion instead of
                    // falling back to a default.
                    throw new Exception(string.Format("Unknown type: {0}", paxLoadStrategyType));
            }
        }

        /// <summary>
        /// The domain uses Forward and Backward while the viewer uses FORWARD and BACKWARD. Only
        /// these two values are mapped.
        /// </summary>
        private AircraftViewerCargoLoadStrategy ConvertCargoLoadStrategy(CargoStrategyType cargoLoadStrategyType)
        {
            switch (cargoLoadStrategyType)
            {
                case CargoStrategyType.Forward:
                    return AircraftViewerCargoLoadStrategy.FORWARD;
                case CargoStrategyType.Backward:
                    return AircraftViewerCargoLoadStrategy.BACKWARD;
                default:
                    // An unmapped cargo strategy aborts the whole aircraft conversion instead of
                    // falling back to a default.
                    throw new Exception(string.Format("Unknown type: {0}", cargoLoadStrategyType));
            }
        }

        /// <summary>
        /// Never returns null. A null input gives a default instance whose four pax type names are
        /// left unset.
        /// </summary>
        private AircraftEditorNameParameters ConvertNameParameters(IENameParameters nameParameters)
        {
            AircraftEditorNameParameters result = new AircraftEditorNameParameters();

            if (nameParameters == null)
                return result;

            result.MalePaxTypeName = nameParameters.MalePaxTypeName;
            result.FemalePaxTypeName = nameParameters.FemalePaxTypeName;
            result.ChildrenPaxTypeName = nameParameters.ChildrenPaxTypeName;
            result.InfantPaxTypeName = nameParameters.InfantPaxTypeName;

            return result;
        }

        /// <summary>
        /// Never returns null. A null input still gives an instance tied to the aircraft weight
        /// unit, with the six weights left unset. The adult weight is copied on its own and is not
        /// derived from the male and female weights.
        /// </summary>
        private AircraftEditorWeightParameters ConvertWeightParameters(IEWeightParameters weightParameters, IMassUnit aircraftWeightUnit)
        {
            AircraftEditorWeightParameters result = new AircraftEditorWeightParameters(aircraftWeightUnit);

            if (weightParameters == null)
                return result;

            result.MalePaxWeight = weightParameters.Male;
            result.FemalePaxWeight = weightParameters.Female;
            result.ChildrenPaxWeight = weightParameters.Child;
            result.InfantPaxWeight = weightParameters.Infant;
            result.StandardLuggagePaxWeight = weightParameters.StandardLuggage;
            result.AdultPaxWeight = weightParameters.Adult;

            return result;
        }

        /// <summary>
        /// Keeps the domain order and drops null entries, so the result can be shorter than the
        /// input.
        /// </summary>
        private System.Collections.Generic.List<W.OtherInfo> ConvertOtherInfoList(System.Collections.Generic.List<IEATCOtherInfo> otherInfo)
        {
            System.Collections.Generic.List<W.OtherInfo> result = new System.Collections.Generic.List<W.OtherInfo>();

            if (otherInfo == null)
                return result;

            foreach (IEATCOtherInfo info in otherInfo)
            {
                W.OtherInfo convertedInfo = ConvertOtherInfo(info);

                if (convertedInfo != null)
                    result.Add(convertedInfo);
            }

            return result;
        }

        private W.OtherInfo ConvertOtherInfo(IEATCOtherInfo info)
        {
            if (info == null)
                return null;

            return new W.OtherInfo()
            {
                Title = info.Title,
                Information = info.Information,
            };
        }

        /// <summary>
        /// A missing default type of flight gives null, so DefaultTypeOfFlight in the editor can be
        /// null.
        /// </summary>
        private W.AircraftData.ATCTypeOfFlight ConvertTypeOfFlight(IEATCTypeOfFlight defaultTypeOfFlight)
        {
            if (defaultTypeOfFlight == null)
                return null;

            return new W.AircraftData.ATCTypeOfFlight()
            {
                Type = ConvertTypeOfFlightEnum(defaultTypeOfFlight.Type)
            };
        }

        private ATCTypeOfFlightEnum ConvertTypeOfFlightEnum(IEATCTypeOfFlightEnum typeOfFlight)
        {
            // The five domain values map by matching name.
            switch (typeOfFlight)
            {
                case IEATCTypeOfFlightEnum.STANDARD:
                    return ATCTypeOfFlightEnum.STANDARD;
                case IEATCTypeOfFlightEnum.NON_SCHEDULED:
                    return ATCTypeOfFlightEnum.NON_SCHEDULED;
                case IEATCTypeOfFlightEnum.SCHEDULED:
                    return ATCTypeOfFlightEnum.SCHEDULED;
                case IEATCTypeOfFlightEnum.MILITARY:
                    return ATCTypeOfFlightEnum.MILITARY;
                case IEATCTypeOfFlightEnum.OTHER:
                    return ATCTypeOfFlightEnum.OTHER;
            }

            // An unmapped flight type falls back to STANDARD rather than throwing.
            return ATCTypeOfFlightEnum.STANDARD;
        }

        /// <summary>
        /// Keeps order and drops null entries. An unsupported subtype throws from
        /// ConvertAircraftCertification and aborts the whole aircraft.
        /// </summary>
        private System.Collections.Generic.List<AircraftEditorAircraftCertification> ConvertAircraftCertifications(System.Collections.Generic.List<EAircraftCertification> aircraftCertifications)
        {
            System.Collections.Generic.List<AircraftEditorAircraftCertification> result = new System.Collections.Generic.List<AircraftEditorAircraftCertification>();

            if (aircraftCertifications == null || !aircraftCertifications.Any())
            {
                return result;
            }

            foreach (EAircraftCertification certification in aircraftCertifications)
            {
                AircraftEditorAircraftCertification convertedCertification = ConvertAircraftCertification(certification);

                if (convertedCertification != null)
                {
                    result.Add(convertedCertification);
                }
            }

            return result;
        }

        /// <summary>
        /// An adequate certification carries name, distance and time. An ETOPS certification also
        /// carries its approach fuel and the DrawCircleOnCB flag.
        /// </summary>
        private AircraftEditorAircraftCertification ConvertAircraftCertification(EAircraftCertification aircraftCertification)
        {
            if (aircraftCertification == null)
            {
                return null;
            }

            // The Adequate check must stay before the ETOPS check if one type derives from the
            // other, since the first matching cast wins.
            EAircraftAdequateCertification adequateCertification = aircraftCertification as EAircraftAdequateCertification;
            if (adequateCertification != null)
            {
                return new AircraftEditorAdequateCertification()
                {
                    CertificationName = adequateCertification.CertificationName,
                    EmergencyFlightDistance = adequateCertification.EmergencyFlightDistance,
                    EmergencyFlightTime = adequateCertification.EmergencyFlightTime
                };
            }

            EAircraftETOPSCertification eTOPSCertification = aircraftCertification as EAircraftETOPSCertification;
            if (eTOPSCertification != null)
            {
                return new AircraftEditorETOPSCertification()
                {
                    CertificationName = eTOPSCertification.CertificationName,
                    EmergencyFlightDistance = eTOPSCertification.EmergencyFlightDistance,
                    EmergencyFlightTime = eTOPSCertification.EmergencyFlightTime,
                    ETOPSApproachFuel = eTOPSCertification.ETOPSApproachFuel,
                    DrawCircleOnCB = eTOPSCertification.DrawCircleOnCB
                };
            }

            // A certification subtype without a mapping aborts the whole conversion.
            throw new NotSupportedException($"The certification type: { aircraftCertification.GetType() } is not supported.");
        }

        /// <summary>
        /// ICAO, ICAO_Extended and TP_PORTUGAL map to the viewer values with matching names.
        /// </summary>
        private W.Enums.AircraftHoldingRules ConvertHoldingRule(D.AircraftHoldingRules holdingRule)
        {
            switch (holdingRule)
            {
                case D.AircraftHoldingRules.ICAO:
                    return W.Enums.AircraftHoldingRules.ICAO;
                case D.AircraftHoldingRules.ICAO_Extended:
                    return W.Enums.AircraftHoldingRules.ICAO_Extended;
                case D.AircraftHoldingRules.PROLOGUE:
                    // The domain PROLOGUE and NAV_CANADA rules are shown under different viewer
                    // names. Any other value falls back to ICAO.
                    return W.Enums.AircraftHoldingRules.ASS_Generic;
                case D.AircraftHoldingRules.NAV_CANADA:
                    return W.Enums.AircraftHoldingRules.ASS_Canada;
                case D.AircraftHoldingRules.TP_PORTUGAL:
                    return W.Enums.AircraftHoldingRules.TP_Portugal;
            }

            return W.Enums.AircraftHoldingRules.ICAO;
        }

        /// <summary>
        /// Only JA1 and AVGAS are mapped by name.
        /// </summary>
        private W.Enums.AircraftFuelType ConvertFuelType(D.AircraftFuelType fuelType)
        {
            switch (fuelType)
            {
                case D.AircraftFuelType.JA1:
                    return W.Enums.AircraftFuelType.JA1;
                case D.AircraftFuelType.AVGAS:
                    return W.Enums.AircraftFuelType.AVGAS;
            }

            // Any fuel type other than the two mapped ones is shown as JA1.
            return W.Enums.AircraftFuelType.JA1;
        }
        #endregion //Private methods
    }
}
