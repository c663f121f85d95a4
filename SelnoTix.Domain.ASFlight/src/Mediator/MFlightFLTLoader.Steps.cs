/*
 * Supplies the FLT loader's standard aircraft configuration and fills in its cargo and passenger
 * loads. GetDefaultAircraftConfiguration picks the first account rule that applies to the flight.
 * ToFlightSpec stores that rule in m_StandardACConfiguration for scheduled flights, and the
 * standard getters read that field, giving null when it holds nothing. InitializeCargoLuggage runs
 * before InitializePAX. For payload and zero fuel mass loads it sets m_HasPaxBeenInitialized, so
 * ToFlightSpec then skips the passenger step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASFlight.Entity.FlightDefaultAircraftConfiguration;
using SelnoTix.Domain.ASFlight.Entity.FlightLoad;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.DefaultAircraftConfiguration;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.NavigationDataManager;
using SelnoTix.NavigationDatabase.Foundation;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    /// <summary>The loader's crew, callsign and standard configuration sources, and its pax and cargo steps.</summary>
    public partial class MFlightFLTLoader
    {
        private IECrewRepository m_CrewRepository;
        private readonly IMATCCallsignManager m_ATCCallsignManager;
        /// <summary>
        /// Kept on the loader between ToFlightSpec calls, so a non-scheduled load reuses whatever
        /// configuration a previous call left here.
        /// </summary>
        private EDefaultAircraftConfiguration m_StandardACConfiguration;

        private MAdditionalAirportInformationManager AdditionalAirportInformationManager => MAdditionalAirportInformationManager.CreateManagerInstance(m_user);

        /// <summary>The navigation data helper of the NAV2 data in force at the date.</summary>
        private NavigationDataHelper GetNAVDataHelper(DateTime date)
        {
            return NavigationDataHelper.Instance(new SqlReader().ConnectionString);
        }

        /// <summary>The account's default configuration rule for the flight's aircraft and airports, when the program registered the account's rules.</summary>
        private EDefaultAircraftConfiguration GetDefaultAircraftConfiguration(EFlightSpecification flightSpec)
        {
            var adapter = ASConfiguration.EApplication.UserInstance(m_user).ResolveManager(typeof(IDefaultAircraftConfigurationAdapter)) as IDefaultAircraftConfigurationAdapter;
            // A null adapter gives null. Otherwise the first applying rule in load order wins.
            return adapter?.LoadDefaultAircraftConfigurations().FirstOrDefault(c => c.AppliesTo(flightSpec));
        }

        /// <summary>
        /// Unlike the helpers below, this one takes the configuration as an argument. It returns
        /// null when the aircraft type is not an EAircraftType or no cruise profile Id matches.
        /// </summary>
        private static IEAircraftCruiseProfile GetStandardCruiseProfileFromStandardAircraftConfiguration(EFlightSpecification flightSpec, EDefaultAircraftConfiguration standardConfiguration)
        {
            return standardConfiguration == null ? null
                : (flightSpec.Aircraft.Type as EAircraftType)?.CruiseProfileList.FirstOrDefault(c => c.Id == standardConfiguration.CruiseProfileId);
        }

        private EAircraftStructureProfile GetAircraftConfigurationFromStandardAircraftConfiguration(EFlightSpecification flightSpec)
        {
            // Matched by Id against the type's configuration list, so an unknown Id yields null.
            return m_StandardACConfiguration == null ? null
                : (flightSpec.AircraftType as EAircraftType)?.ConfigurationList.FirstOrDefault(c => c.Id == m_StandardACConfiguration.AircraftConfigurationId);
        }

        private ASMass GetStandardMTOMFromStandardAircraftConfiguration(EFlightSpecification flightSpec) => m_StandardACConfiguration?.MaxTakeOffMass;

        private ASMass GetStandardMLMFromStandardAircraftConfiguration(EFlightSpecification flightSpec) => m_StandardACConfiguration?.MaxLandingMass;

        private string GetStandardRouteToDestinationFromStandardAircraftConfiguration(EFlightSpecification flightSpec) => m_StandardACConfiguration?.RouteToDestination;

        /// <summary>
        /// A payload or zero fuel mass load carries the whole payload in the cargo field (pounds) and
        /// only a passenger count, so no passengers are seated afterwards. A cargo load gives each cargo
        /// compartment, in list order, its weight from the cargo distribution (pounds, space-separated).
        /// </summary>
        private void InitializeCargoLuggage(FLTFile FLT, EFlightSpecification flightSpec, FlightListSource flightListSource, IERecalcFlightSpecification recalcFlight, ref FlightSpecificationErrorResult errorResult)
        {
            // A token that fails to parse becomes 0 rather than being dropped, which keeps each
            // weight aligned with its compartment: "100 x 250" gives [100, 0, 250].
            var weights = (FLT.CargoMassDistr ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => parsePPSDouble(w, out var weight) ? weight : 0).ToList();
            if (flightSpec.SelectedLoadType is EPayloadType || flightSpec.SelectedLoadType is EZeroFuelMassType)
            {
                // Weights "1200 800" give a 2000 lb payload.
                flightSpec.PayLoad = ASMass.Create<Pound>(weights.Sum());
                // A missing or unparsable TotalPAX becomes 0.
                flightSpec.TotalPax = int.TryParse(FLT.TotalPAX, out var totalPax) ? totalPax : 0;
                m_HasPaxBeenInitialized = true;
                return;
            }
            var compartments = flightSpec.AircraftState.Structure.CargoCompartmentList;
            // Surplus weights or surplus compartments are ignored. With 3 weights and 2
            // compartments, the third weight is unused.
            for (int i = 0; i < Math.Min(weights.Count, compartments.Count); i++)
            {
                compartments[i].CargoWeight = ASMass.Create<Pound>(weights[i]);
            }
        }

        /// <summary>
        /// Seats the passengers compartment by compartment from the pax type string ("120A;" adults, or
        /// "50M,40F,5C,2I;" by type, ",3000U" adding a custom weight in pounds) when it has an entry for
        /// every compartment; otherwise from the file's counts by type and its total.
        /// </summary>
        private void InitializePAX(FLTFile FLT, EFlightSpecification flightSpec, FlightListSource flightListSource, IERecalcFlightSpecification recalcFlight, ref FlightSpecificationErrorResult errorResult)
        {
            var compartments = flightSpec.AircraftState.Structure.PaxCompartmentList;
            // Empty pieces are removed, so the trailing ';' in "120A;" yields one entry.
            var entries = (FLT.PaxTypeString ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var loads = entries.Select(ParsePaxEntry).ToList();
            // The string is used only when its entries line up one-to-one with the compartments
            // and every entry parses. A single bad entry, a count mismatch or an aircraft with no
            // compartments sends the whole load to the count fallback.
            if (compartments.Count > 0 && loads.Count == compartments.Count && loads.All(l => l != null))
            {
                for (int i = 0; i < loads.Count; i++)
                {
                    compartments[i].PaxLoad = loads[i].Item1;
                    compartments[i].CustomWeight = loads[i].Item2;
                }
            }
            else
            {
                // Each count that is missing or does not parse becomes 0 through Count.
                initializeMFCIPax(Count(FLT.NumberOfMales), Count(FLT.NumberOfFemales), Count(FLT.NumberOfChildren), Count(FLT.NumberOfInfants), Count(FLT.TotalPAX), flightSpec);
            }
            m_HasPaxBeenInitialized = true;
        }

        private static int Count(string value) => int.TryParse(value, out var count) ? count : 0;

        private static Tuple<EPaxLoad, ASMass> ParsePaxEntry(string entry)
        {
            EAdultPaxLoad adults = null;
            var standard = new EStandardPaxLoad();
            ASMass customWeight = null;
            // Items shorter than two characters, such as an empty piece or a bare letter, are
            // skipped.
            foreach (var item in entry.Split(',').Select(i => i.Trim()).Where(i => i.Length > 1))
            {
                // Everything before the last character is the number, read with the invariant
                // culture: "50M" gives 50 and 'M'. A non-numeric prefix rejects the whole entry.
                if (!int.TryParse(item.Substring(0, item.Length - 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
                {
                    return null;
                }
                // The type letter is matched case-insensitively. An unknown letter rejects the
                // entry.
                switch (char.ToUpperInvariant(item[item.Length - 1]))
                {
                    case 'A': adults = new EAdultPaxLoad { AdultPax = number }; break;
                    case 'M': standard.MalePax = number; break;
                    case 'F': standard.FemalePax = number; break;
                    case 'C': standard.ChildPax = number; break;
                    case 'I': standard.InfantPax = number; break;
                    case 'U': customWeight = ASMass.Create<Pound>(number); break;
                    default: return null;
                }
            }
            return Tuple.Create(adults ?? (EPaxLoad)standard, customWeight);
        }
    }
}
