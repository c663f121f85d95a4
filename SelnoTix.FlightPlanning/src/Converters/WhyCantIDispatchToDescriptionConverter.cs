/*
 * Turns an ECanDispatchStatus value into the text that explains why a flight cannot be dispatched,
 * for one-way WPF bindings. Convert first checks that the bound value is that enum, then switches
 * over its members to pick the matching Strings property, and falls back to a fixed text for
 * members it has no case for. ConvertBack is not supported, so the binding must never write back
 * to its source.
 */
using SelnoTix.FlightPlanning.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace SelnoTix.FlightPlanning.Converters
{
    

    public class WhyCantIDispatchToDescriptionConverter : IValueConverter
    {
        /// <summary>
        /// The targetType, parameter and culture arguments are never read, so only the bound value
        /// decides what is returned.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The is test is false for null as well as for any other type, so an unset or wrongly
            // typed binding value never reaches the cast in the switch.
            if(!(value is ECanDispatchStatus))
            {
                // Binding.DoNothing tells WPF to leave the target property unchanged rather than
                // show empty or wrong text.
                return Binding.DoNothing;
            }

            // Each case returns the Strings property whose suffix matches the member name; the
            // cases are not in the enum's declaration order, which has no effect on the result.
            switch ((ECanDispatchStatus)value)
            {
                case ECanDispatchStatus.ATCTypeOfFlightNotSet:
                    return Strings.WhyCantIDispatch_ATCTypeOfFlightNotSet;
                case ECanDispatchStatus.NotSet:
                    return Strings.WhyCantIDispatch_NotSet;
                case ECanDispatchStatus.IsOfflineMode:
                    return Strings.WhyCantIDispatch_IsOfflineMode;
                case ECanDispatchStatus.AircraftNotConfigured:
                    return Strings.WhyCantIDispatch_AircraftNotConfigured;
                case ECanDispatchStatus.NoFlightlog:
                    return Strings.WhyCantIDispatch_NoFlightlog;
                case ECanDispatchStatus.FlightIsInvalid:
                    return Strings.WhyCantIDispatch_FlightIsInvalid;
                case ECanDispatchStatus.FlightSpecificationIsInvalid:
                    return Strings.WhyCantIDispatch_FlightSpecificationIsInvalid;
                case ECanDispatchStatus.IsReclearanceFlight:
                    return Strings.WhyCantIDispatch_IsReclearanceFlight;
                case ECanDispatchStatus.IsAwaitingFlightCalculation:
                    return Strings.WhyCantIDispatch_IsAwaitingFlightCalculation;
                case ECanDispatchStatus.IsAwaitingGridMoraCalculation:
                    return Strings.WhyCantIDispatch_IsAwaitingGridMoraCalculation;
                case ECanDispatchStatus.IsAwaitingPDPPointCalculation:
                    return Strings.WhyCantIDispatch_IsAwaitingPDPPointCalculation;
                case ECanDispatchStatus.MinimumRequiredFuelNotMet:
                    return Strings.WhyCantIDispatch_MinimumRequiredFuelNotMet;
                case ECanDispatchStatus.CenterOfGravityIsOutsideEnvelope:
                    return Strings.WhyCantIDispatch_CenterOfGravityIsOutsideEnvelope;
                case ECanDispatchStatus.FlightRouteNotSet:
                    return Strings.WhyCantIDispatch_FlightRouteNotSet;
                case ECanDispatchStatus.PilotNotSet:
                    return Strings.WhyCantIDispatch_PilotNotSet;
                case ECanDispatchStatus.FLTNumberNotSet:
                    return Strings.WhyCantIDispatch_FLTNumberNotSet;
                case ECanDispatchStatus.RunwayAnalysisWarning:
                    return Strings.WhyCantIDispatch_RunwayAnalysisWarning;
                case ECanDispatchStatus.EnrouteTerrainAnalysisWarning:
                    return Strings.WhyCantIDispatch_EnrouteTerrainAnalysisWarning;
                case ECanDispatchStatus.MelWarning:
                    return Strings.WhyCantIDispatch_MelWarning;
                case ECanDispatchStatus.RequiredAdditionalFuelWarning:
                    return Strings.WhyCantIDispatch_RequiredAdditionalFuelWarning;
                case ECanDispatchStatus.OutsideAirTemperatureWarning:
                    return Strings.WhyCantIDispatch_OutsideAirTemperatureWarning;
                case ECanDispatchStatus.DestinationRouteDistanceInvalid:
                    return Strings.WhyCantIDispatch_DestinationRouteDistanceInvalid;
                case ECanDispatchStatus.PDPPointNotSet:
                    return Strings.WhyCantIDispatch_PDPPointNotSet;
                case ECanDispatchStatus.PDPRouteNotSet:
                    return Strings.WhyCantIDispatch_PDPRouteNotSet;
                case ECanDispatchStatus.PDPFuelPackageNotSet:
                    return Strings.WhyCantIDispatch_PDPFuelPackageNotSet;
                case ECanDispatchStatus.PDPTimePackageNotSet:
                    return Strings.WhyCantIDispatch_PDPTimePackageNotSet;
                case ECanDispatchStatus.GridMoraWarning:
                    return Strings.WhyCantIDispatch_GridMoraWarning;
                // CopyOfFlightWithNoneChangedUniqueValues, SignatureWarning,
                // TripPackageIsMissingFromFlightLog, FuelPackageIsMissingFromTripPackage and
                // ATCItem18NotValid have no case and end up here, as does any undefined number
                // cast to the enum.
                default:
                    break;
            }
            // The fixed text shown for every status that has no case; for example,
            // SignatureWarning is displayed as ERROR.
            return "ERROR";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any binding that pushes a value back to its source calls this method and gets
            // NotImplementedException.
            throw new NotImplementedException();
        }
    }


}
