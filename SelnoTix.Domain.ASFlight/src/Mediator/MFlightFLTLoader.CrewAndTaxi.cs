/*
 * Copies crew, passenger and taxi data from a parsed FLT file onto a flight specification.
 * InitializeCrew first picks the crew repository and stores it in m_CrewRepository, which
 * CreateCrewMember reads, so crew lookups only work after that choice. Each crew name is looked up
 * in that repository; if it is not found, a custom crew member is built from the FLT's
 * semicolon-separated crew lists at a fixed index per position. The taxi updaters create the taxi
 * specification on demand and set a time or fuel value only when the text parses and passes a sign
 * check. The passenger initializer is a fallback that loads counts by type, or loads everyone as
 * adults when the typed counts fall short of the total.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.Entity.FlightTaxi;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASLocation;
using SelnoTix.Domain.Crew;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.ASMass;


namespace SelnoTix.Domain.ASFlight.Mediator
{
    public partial class MFlightFLTLoader
    {
        /// <summary>
        /// GetCalculationMode maps the FLT text to this enum: exactly "1" gives AutoUpload, and
        /// anything else, including empty or null, gives Other.
        /// </summary>
        public enum PPSCalculationMode
        {
            AutoUpload,
            Other
        };

        public enum FlightListSource
        {
            BraraFen,
            Scheduled_Flights
        };


        /// <summary>
        /// Loads passenger counts into the pax compartments and logs the counts. If the typed
        /// counts add up to less than the total, everyone is loaded as adults. Example: total 100
        /// with 40 males, 40 females, 10 children and 5 infants sums to 95, so all 100 are set as
        /// Adult and the breakdown is lost.
        /// </summary>
        private void initializeMFCIPax(int numberOfMales, int numberOfFemales, int numberOfChildren,
            int numberOfInfants, int totalPax, EFlightSpecification flightSpec)
        {
            // The compartments are emptied before any counts are applied, so the AddPax calls
            // below add to a cleared load rather than to the previous one.
            flightSpec.AircraftState.Structure.PaxCompartmentList.EmptyPaxCompartments();
            var log = ASLogManager.Instance.GetLogger(typeof(MFlightFLTLoader));
            log.Warning("Pax type string not available or in invalid format- falling back on old method (pax distribution will be lost");
            log.DebugFormat("Male pax: {0}", numberOfMales);
            log.DebugFormat("Female pax: {0}", numberOfFemales);
            log.DebugFormat("Infants pax: {0}", numberOfInfants);
            log.DebugFormat("Children pax: {0}", numberOfChildren);
            log.DebugFormat("Total pax: {0}", totalPax);

            if (flightSpec.AircraftState != null)
            {
                var PaxstateList = flightSpec.AircraftState.Structure.PaxCompartmentList;

                // A total equal to or below the typed sum takes the else branch and uses the typed
                // counts. Any surplus in the total is then ignored.
                if (totalPax > numberOfMales + numberOfFemales + numberOfChildren + numberOfInfants )
                {
                    log.Debug("Setting adult pax");
                    PaxstateList.SetPax(totalPax, PaxTypes.Adult, true);
                }
                else
                {
                    log.Debug("Setting specific pax");
                    // The compartments are switched to standard load before the typed counts are
                    // added to them.
                    PaxstateList.ChangePaxCompartmentsToStandardLoad(true);
                    PaxstateList.AddPax(numberOfMales, PaxTypes.Male);
                    PaxstateList.AddPax(numberOfFemales, PaxTypes.Female);
                    PaxstateList.AddPax(numberOfChildren, PaxTypes.Child);
                    PaxstateList.AddPax(numberOfInfants, PaxTypes.Infant);
                }
            }
        }

        /// <summary>
        /// Adds crew to the crew compartments and sets the dispatcher, taking them from
        /// recalcFlight when it is given and otherwise from the FLT's fixed crew fields. Both paths
        /// use the same list index for each position: captain 0, co-pilot 1, cabin attendants 1 to
        /// 5 use 2 to 6, and the additional crew members use 7 and 8. The FLT's parallel crew lists
        /// must be ordered the same way.
        /// </summary>
        private void InitializeCrew(FLTFile FLT, EFlightSpecification flightSpec, IERecalcFlightSpecification recalcFlight, ref FlightSpecificationErrorResult errorResult)
        {
            var structure = flightSpec.AircraftState.Structure as EStructure;
            var selectedAircraft = (EAircraft) flightSpec.Aircraft;
            // Aircraft without a custom data set use the shared corporate crew location for the
            // current account. Otherwise the location is built from the aircraft's custom data set
            // folder.
            if (!selectedAircraft.HasCustomDataSet)
            {
                m_CrewRepository =
                        ASConfiguration.EApplication.UserInstance(m_user).CrewManager.GetRepository(
                            new MSharedCorporateLocation(m_user.CurrentAccount));
            }
            else
            {
                m_CrewRepository =
                    ASConfiguration.EApplication.UserInstance(m_user).CrewManager.GetRepository(
                        MDefaultCrewLocation.CreateAircraftSpecificLocation(selectedAircraft.CustomDataSetFolder, m_user.CurrentAccount));
            }

            if (recalcFlight != null)
            {
                // Each member is placed by its type code. Codes not listed in the switch match no
                // case and are skipped.
                foreach (var crewMember in recalcFlight.CrewMembers)
                {
                    switch (crewMember.Type)
                    {
                        case "CMD":
                            // Crew positions are skipped when the flight has no aircraft state,
                            // because they are added to the structure's crew compartments.
                            if (flightSpec.AircraftState == null) break;
                            structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, crewMember.Name, 0),
                                CrewType.Captain);
                            break;
                        case "COP":
                            if (flightSpec.AircraftState == null) break;
                            structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, crewMember.Name, 1),
                                CrewType.CoPilot);
                            break;
                        case "CA1":
                            if (flightSpec.AircraftState == null) break;
                            structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, crewMember.Name, 2),
                                CrewType.CabinAttendant);
                            break;
                        case "CA2":
                            if (flightSpec.AircraftState == null) break;
                            structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, crewMember.Name, 3),
                                CrewType.CabinAttendant);
                            break;
                        case "CA3":
                            if (flightSpec.AircraftState == null) break;
                            structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, crewMember.Name, 4),
                                CrewType.CabinAttendant);
                            break;
                        case "CA4":
                            if (flightSpec.AircraftState == null) break;
                            structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, crewMember.Name, 5),
                                CrewType.CabinAttendant);
                            break;
                        case "CA5":
                            if (flightSpec.AircraftState == null) break;
                            structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, crewMember.Name, 6),
                                CrewType.CabinAttendant);
                            break;
                        case "ACM":
                            if (flightSpec.AircraftState == null) break;
                            structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, crewMember.Name, 7),
                                CrewType.ACM);
                            break;
                        case "ACM2":
                            if (flightSpec.AircraftState == null) break;
                            structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, crewMember.Name, 8),
                                CrewType.ACM);
                            break;
                        // The dispatcher is not placed in a compartment and does not depend on the
                        // aircraft state. An unknown name still becomes a dispatcher, as a custom
                        // member with only its ID set. Other positions also pull their details
                        // from the FLT lists.
                        case "DISP":
                            var dispCrew = m_CrewRepository.GetCrewMember(crewMember.Name);
                            if (dispCrew != null)
                            {
                                flightSpec.Dispatcher = dispCrew as ECrewMember;
                            }
                            else
                            {
                                // construct crew member from FLT string
                                var customCrew = new ECustomCrewMember()
                                {
                                    CrewMemberID = crewMember.Name
                                };
                                flightSpec.Dispatcher = customCrew as ECrewMember;
                            }
                            break;

                    }
                }
            }
            else
            {
                // An empty value or "0" means the position is unfilled in the FLT.
                if (!string.IsNullOrEmpty(FLT.Captain) && FLT.Captain != "0" && flightSpec.AircraftState != null)
                {
                    structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, FLT.Captain, 0), CrewType.Captain);
                }

                if (!string.IsNullOrEmpty(FLT.CoPilot) && FLT.CoPilot != "0" && flightSpec.AircraftState != null)
                {
                    structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, FLT.CoPilot, 1), CrewType.CoPilot);
                }

                if (!string.IsNullOrEmpty(FLT.CabinAttendant1) && FLT.CabinAttendant1 != "0" && flightSpec.AircraftState != null)
                {
                    structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, FLT.CabinAttendant1, 2), CrewType.CabinAttendant);
                }

                if (!string.IsNullOrEmpty(FLT.CabinAttendant2) && FLT.CabinAttendant2 != "0" && flightSpec.AircraftState != null)
                {
                    structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, FLT.CabinAttendant2, 3), CrewType.CabinAttendant);
                }

                if (!string.IsNullOrEmpty(FLT.CabinAttendant3) && FLT.CabinAttendant3 != "0" && flightSpec.AircraftState != null)
                {
                    structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, FLT.CabinAttendant3, 4), CrewType.CabinAttendant);
                }

                if (!string.IsNullOrEmpty(FLT.CabinAttendant4) && FLT.CabinAttendant4 != "0" && flightSpec.AircraftState != null)
                {
                    structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, FLT.CabinAttendant4, 5), CrewType.CabinAttendant);
                }

                if (!string.IsNullOrEmpty(FLT.CabinAttendant5) && FLT.CabinAttendant5 != "0" && flightSpec.AircraftState != null)
                {
                    structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, FLT.CabinAttendant5, 6), CrewType.CabinAttendant);
                }

                if (!string.IsNullOrEmpty(FLT.AdditionalCrewMember1) && FLT.AdditionalCrewMember1 != "0" && flightSpec.AircraftState != null)
                {
                    structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, FLT.AdditionalCrewMember1, 7), CrewType.ACM);
                }

                if (!string.IsNullOrEmpty(FLT.AdditionalCrewMember2) && FLT.AdditionalCrewMember2 != "0" && flightSpec.AircraftState != null)
                {
                    structure.CrewCompartmentList.AddCrewByType(CreateCrewMember(FLT, FLT.AdditionalCrewMember2, 8), CrewType.ACM);
                }

                // On this path the dispatcher is set only when the repository knows the name. An
                // unknown name leaves Dispatcher unchanged, unlike the recalcFlight path.
                if (!string.IsNullOrEmpty(FLT.Disp) && FLT.Disp != "0")
                {
                    var dispCrew = m_CrewRepository.GetCrewMember(FLT.Disp);
                    if (dispCrew != null)
                    {
                        flightSpec.Dispatcher = dispCrew as ECrewMember;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Prefers the repository's crew record for the name. If there is none, it builds one from
        /// the FLT lists at the given index.
        /// </summary>
        private ECrewMember CreateCrewMember(FLTFile FLT, string name, int index)
        {
            var crew = (ECrewMember) m_CrewRepository.GetCrewMember(name);
            if (crew == null)
            {
                crew = GetCrewFromFLT(FLT, name, index);
            }

            return crew;
        }

        /// <summary>
        /// The ID is set to the name looked up, while full name, ID number, GSM number and role
        /// come from the FLT lists at the index.
        /// </summary>
        private ECustomCrewMember GetCrewFromFLT(FLTFile FLT, string name, int index)
        {
            var crewMemberFromFLT = GetCrewMemberFromFLT(FLT, index) as ECustomCrewMember;
            crewMemberFromFLT.CrewMemberID = name;
            return crewMemberFromFLT;
        }

        /// <summary>
        /// Reads the same index from four parallel lists. An entry missing from any list becomes an
        /// empty string rather than an error.
        /// </summary>
        private ECustomCrewMember GetCrewMemberFromFLT(FLTFile FLT, int crewIndex)
        {
            var fullName = GetCrewValue(FLT.CrewNames, crewIndex);
            var id = GetCrewValue(FLT.CrewIdNumbers, crewIndex);
            var gsmNumber = GetCrewValue(FLT.CrewGSMNumbers, crewIndex);
            var role = GetCrewValue(FLT.CrewRoles, crewIndex);

            var crew = new ECustomCrewMember
            {
                IDNumber = id,
                FullName = fullName,
                GSMNumber = gsmNumber,
                Role = role
            };
            return crew;
        }

        /// <summary>
        /// Example: for "A;B;C", index 1 gives "B". Index 3 gives "", because the list is too
        /// short.
        /// </summary>
        private string GetCrewValue(string crewValues, int index)
        {
            var crewValue = "";
            var crewValuesList = SplitCrewValues(crewValues);
            if (crewValuesList == null || crewValuesList.Count < index + 1)
            {
                return crewValue;
            }

            crewValue = crewValuesList[index];
            return crewValue;
        }

        /// <summary>
        /// Null or whitespace input gives an empty list. Entries are not trimmed and empty entries
        /// are kept, so "A;;C" gives "" at index 1 and "A; B" gives " B".
        /// </summary>
        private List<string> SplitCrewValues(string crewValues)
        {
            var crewValuesList = new List<string>();
            var separator = ";";
            if (!string.IsNullOrWhiteSpace(crewValues))
            {
                crewValuesList = new List<string>(crewValues.Split(separator.ToCharArray()[0]));
            }

            return crewValuesList;
        }

        private PPSCalculationMode GetCalculationMode(FLTFile fltFile)
        {
            var calculationMode = PPSCalculationMode.Other;
            if(!string.IsNullOrEmpty(fltFile.PPSCalculationMode) && fltFile.PPSCalculationMode == "1")
            {
                calculationMode = PPSCalculationMode.AutoUpload;
            }

            return calculationMode;
        }

        /// <summary>
        /// Does nothing for empty input. Otherwise it creates the taxi specification, bound to the
        /// flight's transaction controller, before parsing. So "abc" still leaves a new taxi
        /// specification but sets no time. Only positive whole numbers are stored: "12" sets
        /// TimeOut to 12, while "0" and "-5" keep the previous value.
        /// </summary>
        private void UpdateTaxiOutTime(string taxiOutTime, IEFlightSpecification flightSpec,
            ref FlightSpecificationErrorResult errorResult)
        {
            if (string.IsNullOrEmpty(taxiOutTime))
            {
                return;
            }
            if (flightSpec.TaxiSpecification == null)
            {
                flightSpec.TaxiSpecification = new ETaxiSpecification() { TransactionController = flightSpec.TransactionController };
            }

            int taxiTimeOut = 0;
            if (!int.TryParse(taxiOutTime, out taxiTimeOut))
            {
                return;
            }

            if (taxiTimeOut > 0)
            {
                flightSpec.TaxiSpecification.TimeOut = taxiTimeOut;
            }
        }

        /// <summary>
        /// Follows the same steps as UpdateTaxiOutTime but writes TimeIn. A non-numeric value still
        /// creates the taxi specification, and values of zero or below are ignored.
        /// </summary>
        private void UpdateTaxiInTime(string taxiInTime, IEFlightSpecification flightSpec,
            ref FlightSpecificationErrorResult errorResult)
        {
            if (string.IsNullOrEmpty(taxiInTime))
            {
                return;
            }
            if (flightSpec.TaxiSpecification == null)
            {
                flightSpec.TaxiSpecification = new ETaxiSpecification() { TransactionController = flightSpec.TransactionController };
            }

            int taxiTimeIn = 0;
            if (!int.TryParse(taxiInTime, out taxiTimeIn))
            {
                return;
            }

            if (taxiTimeIn > 0)
            {
                flightSpec.TaxiSpecification.TimeIn = taxiTimeIn;
            }
        }

        /// <summary>
        /// Parses the text with parsePPSDouble and stores it in pounds. Unlike the taxi times, any
        /// nonzero value is accepted: "1500.5" sets 1500.5 lb and "-200" sets -200 lb, while zero
        /// keeps the previous FuelOut.
        /// </summary>
        private void UpdateTaxiOutFuel(string taxiOutFuel, IEFlightSpecification flightSpec,
            ref FlightSpecificationErrorResult errorResult)
        {
            if (string.IsNullOrEmpty(taxiOutFuel))
            {
                return;
            }
            if (flightSpec.TaxiSpecification == null)
            {
                flightSpec.TaxiSpecification = new ETaxiSpecification() { TransactionController = flightSpec.TransactionController };
            }

            // A failed parse returns after the taxi specification may already have been created
            // above.
            double taxiFuelOut = 0;
            if (!parsePPSDouble(taxiOutFuel, out taxiFuelOut))
            {
                return;
            }

            if (Math.Abs(taxiFuelOut) > 0)
            {
                flightSpec.TaxiSpecification.FuelOut = ASMass.Create<Pound>(taxiFuelOut);
            }
        }

        /// <summary>
        /// Follows the same steps as UpdateTaxiOutFuel but writes FuelIn in pounds. Any nonzero
        /// value, negative included, replaces the previous value.
        /// </summary>
        private void UpdateTaxiInFuel(string taxiInFuel, IEFlightSpecification flightSpec,
            ref FlightSpecificationErrorResult errorResult)
        {
            if (string.IsNullOrEmpty(taxiInFuel))
            {
                return;
            }
            if (flightSpec.TaxiSpecification == null)
            {
                flightSpec.TaxiSpecification = new ETaxiSpecification() { TransactionController = flightSpec.TransactionController };
            }

            double taxiFuelIn = 0;
            if (!parsePPSDouble(taxiInFuel, out taxiFuelIn))
            {
                return;
            }

            if (Math.Abs(taxiFuelIn) > 0)
            {
                flightSpec.TaxiSpecification.FuelIn = ASMass.Create<Pound>(taxiFuelIn);
            }
        }
    }
}
