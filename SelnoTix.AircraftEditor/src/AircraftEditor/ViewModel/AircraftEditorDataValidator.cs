/*
 * Checks an aircraft record being edited and returns a result that is either valid or carries the
 * first error message found. ValidateAircraftData runs a fixed chain of checks: null guards, a
 * custom-settings length limit, fuel burn and speed deviation ranges, configuration and
 * compartment errors, the pax autoload strategy rules, fuel tanks and notes. It stops at the first
 * failure. Each failure also posts an error notification through the shared CInfoErrorController
 * and records its Guid in _errorGuids. Only a fully successful run removes those notifications
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using SelnoTix.AircraftEditor;
using SelnoTix.UIUtilities;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
using CErrorController;
using AircraftEditor.Helpers;

namespace AircraftEditor.ViewModel
{
    internal class AircraftEditorDataValidator
    {
        /// <summary>
        /// Returns the first failing check's result, so later checks never run and only one error
        /// is reported per call. The order matters: the Type and CustomSettings null guards come
        /// before any check that reads aircraftData.Type or CustomSettings. Every failure path
        /// posts a notification, so calling this repeatedly on bad data adds another notification
        /// each time.
        /// </summary>
        public AircraftEditorDataValidationResult ValidateAircraftData(AircraftEditorAircraftData aircraftData)
        {
            if (aircraftData == null)
            {
               // aircraftData is null here; CreateInvalidValidationResult reads BannerGuid with a
               // null-conditional, so passing null is accepted.
               return CreateInvalidValidationResult("Aircraft data is missing (null)", aircraftData);   
            }

            if (aircraftData.Type == null)
            {
                return CreateInvalidValidationResult("Aircraft type data is missing (null)", aircraftData);
            }

            if (aircraftData.CustomSettings == null)
            {
                return CreateInvalidValidationResult("Custom settings in aircraft data is missing (null)", aircraftData);
            }

            // The limit of 25 is handed to the settings handler, which decides how the enabled
            // settings are measured against it.
            if (AircraftCustomSettingsHandler.DoesEnabledCustomSettingsStringExceedMaxLength(aircraftData.CustomSettings, 25))
            {
                return CreateInvalidValidationResult("Number of custom settings for this aircraft has been exeeded! Please unselect some of the settings and try again.", aircraftData);
            }
 
            var fuelBurnDeviationValidationResult = ValidateFuelBurnDeviation(aircraftData);
            if (!fuelBurnDeviationValidationResult.IsValid)
            {
                return fuelBurnDeviationValidationResult;
            }

            var speedDeviationValidationResult = ValidateSpeedDeviation(aircraftData);
            if (!speedDeviationValidationResult.IsValid)
            {
                return speedDeviationValidationResult;
            }

            var configurationValidationResult = ValidateConfigurations(aircraftData);
            if (!configurationValidationResult.IsValid)
            {
                return configurationValidationResult;
            }

            var autoLoadPaxValidationResult = ValidatePaxLoadStrategy(aircraftData);
            if (!autoLoadPaxValidationResult.IsValid)
            {
                return autoLoadPaxValidationResult;
            }
                       
            var fuelTankValidationResult = ValidateFuelTanks(aircraftData);
            if (!fuelTankValidationResult.IsValid)
            {
                return fuelTankValidationResult;
            }
            
            var notesValidationResult = ValidateNotes(aircraftData);
            if (!notesValidationResult.IsValid)
            {
                return notesValidationResult;
            }
            
            // Reached only when every check has passed; it removes the notifications posted by
            // earlier failing calls on this instance.
            ClearAllInfoErrorMessages();
            return CreateValidValidationResult();
        }

        /// <summary>
        /// Removes each notification whose Guid was recorded by CreateInvalidValidationResult. The
        /// list itself is left as it is, so a later successful run sends the same Guids to
        /// RemoveNotification again.
        /// </summary>
        private void ClearAllInfoErrorMessages()
        {
            foreach (var errorGuid in _errorGuids)
            {
                CInfoErrorController.Instance.RemoveNotification(errorGuid);
            }
        }
      
        /// <summary>
        /// Accepts the closed range 0 to 100, so both 0 and 100 pass, while -1 or 101 fail.
        /// </summary>
        private AircraftEditorDataValidationResult ValidateFuelBurnDeviation(AircraftEditorAircraftData aircraftData)
        {
            if (aircraftData.FuelBurnDeviation < 0)
            {
                return CreateInvalidValidationResult("The Fuel Burn deviation is less than zero", aircraftData);
            }

            if (aircraftData.FuelBurnDeviation > 100)
            {
                return CreateInvalidValidationResult("The Fuel Burn deviation is larger than 100", aircraftData);
            }

            return CreateValidValidationResult();
        }

        /// <summary>
        /// Applies the same closed range of 0 to 100 as the fuel burn check, but to SpeedDeviation.
        /// </summary>
        private AircraftEditorDataValidationResult ValidateSpeedDeviation(AircraftEditorAircraftData aircraftData)
        {
            if (aircraftData.SpeedDeviation < 0)
            {
                return CreateInvalidValidationResult("The Speed deviation is less than zero", aircraftData);
            }

            if (aircraftData.SpeedDeviation > 100)
            {
                return CreateInvalidValidationResult("The Speed deviation is larger than 100", aircraftData);
            }

            return CreateValidValidationResult();
        }
    
        /// <summary>
        /// Walks every configuration and, within it, checks in order: the configuration's own
        /// errors, then pax, crew and cargo compartments, then weight parameters. The first object
        /// with errors wins, and all of its messages are joined with newlines into one error
        /// string.
        /// </summary>
        private AircraftEditorDataValidationResult ValidateConfigurations(AircraftEditorAircraftData aircraftData)
        {
            if (aircraftData.Type.ConfigurationList == null)
            {
                return CreateInvalidValidationResult("The configuration list is missing for this aircraft (null)", aircraftData);
            }

            if (aircraftData.Type.ConfigurationList.Configurations == null)
            {
                return CreateInvalidValidationResult("The configurations in the configuration list are missing for this aircraft (null)", aircraftData);
            }

            foreach (var configuration in aircraftData.Type.ConfigurationList.Configurations)
            {
                if (configuration.HasErrors)
                {
                    return CreateInvalidValidationResult(string.Join(Environment.NewLine, configuration.GetAllErrors()), aircraftData);
                }

                // OfType keeps only editor compartment specifications and drops nulls, so other
                // compartment types are never checked here.
                foreach (var paxCompartment in configuration.PaxCompartments.OfType<AircraftEditorPaxCompartmentSpecification>())
                {
                    if (paxCompartment.HasErrors)
                    {
                        return CreateInvalidValidationResult(string.Join(Environment.NewLine, paxCompartment.GetAllErrors()), aircraftData);
                    }
                }

                foreach (var crewCompartment in configuration.CrewCompartments.OfType<AircraftEditorCrewCompartmentSpecification>())
                {
                    if (crewCompartment.HasErrors)
                    {
                        return CreateInvalidValidationResult(string.Join(Environment.NewLine, crewCompartment.GetAllErrors()), aircraftData);
                    }
                }

                foreach (var cargoCompartment in configuration.CargoCompartments.OfType<AircraftEditorCargoCompartmentSpecification>())
                {
                    if (cargoCompartment.HasErrors)
                    {
                        return CreateInvalidValidationResult(string.Join(Environment.NewLine, cargoCompartment.GetAllErrors()), aircraftData);
                    }
                }

                if (configuration.WeightParameters.HasErrors)
                {
                    return CreateInvalidValidationResult(string.Join(Environment.NewLine, configuration.WeightParameters.GetAllErrors()), aircraftData);
                }
            }

            return CreateValidValidationResult();
        }

        /// <summary>
        /// Re-reads the configuration list with null-conditionals and returns an error of its own
        /// if it is missing. Null configurations are skipped, and each remaining one is checked
        /// against its own AutoloadPax strategy until one fails.
        /// </summary>
        private AircraftEditorDataValidationResult ValidatePaxLoadStrategy(AircraftEditorAircraftData aircraftData)
        {
            var configurationList = aircraftData.Type.ConfigurationList?.Configurations;
            if (configurationList == null)
            {
                return CreateInvalidValidationResult("Aircraft configuration data is missing (null)", aircraftData);
            }

            foreach (var configuration in configurationList.Where(c => c != null))
            {
                var validationResult = ValidatePaxLoadStrategy(configuration, aircraftData);
                if (!validationResult.IsValid)
                {
                    return validationResult;
                }
            }

            return CreateValidValidationResult();
        }


        /// <summary>
        /// Dispatches on the configuration's AutoloadPax value. Each of the three known strategies
        /// has its own rule set, and any other value is rejected outright.
        /// </summary>
        private AircraftEditorDataValidationResult ValidatePaxLoadStrategy(AircraftEditorConfiguration configuration, AircraftEditorAircraftData aircraftData)
        {
            AircraftEditorDataValidationResult validationResult = CreateValidValidationResult();

            switch (configuration.AutoloadPax)
            {
                case AircraftViewerPaxLoadStrategy.BestCG:
                    {
                        validationResult = ValidateBestCGPaxLoadStrategy(configuration, aircraftData);
                        break;
                    }

                case AircraftViewerPaxLoadStrategy.EvenlySpread:
                    {
                        validationResult = ValidateEvenlySpreadPaxLoadStrategy(configuration, aircraftData);
                        break;
                    }

                case AircraftViewerPaxLoadStrategy.Sequential:
                    {
                        validationResult = ValidateSequentialPaxLoadStrategy(configuration, aircraftData);
                        break;
                    }

                default:
                    return CreateInvalidValidationResult("Unknown Pax load strategy", aircraftData);
            }

            return validationResult;
        }

        /// <summary>
        /// BestCG needs a usable arm on every pax compartment, so a StationValue of exactly 0 is
        /// rejected. Null entries and compartments of other types are skipped.
        /// </summary>
        private AircraftEditorDataValidationResult ValidateBestCGPaxLoadStrategy(AircraftEditorConfiguration configuration, AircraftEditorAircraftData aircraftData)
        {
            foreach (var paxCompartment in configuration.PaxCompartments.Where(p => p != null).OfType<AircraftEditorPaxCompartmentSpecification>())
            {
                if (paxCompartment.StationValue == 0)
                {
                    return CreateInvalidValidationResult("One or more of the Pax compartments in the configuration: " + configuration.Name + " has an arm with the value 0. This is an invalid value when using the Autoload Pax setting: \"BestCG\"", aircraftData);
                }
            }

            return CreateValidValidationResult();
        }

        /// <summary>
        /// EvenlySpread requires every pax compartment to have a non-empty, unique priority that
        /// the letter pattern accepts. Because empty priorities are rejected first, the later
        /// filter leaves the full list of priorities.
        /// </summary>
        private AircraftEditorDataValidationResult ValidateEvenlySpreadPaxLoadStrategy(AircraftEditorConfiguration configuration, AircraftEditorAircraftData aircraftData)
        {
            var emptyPaxPriorityValues = configuration.PaxCompartments.Select(c => c.Priority).Where(p => string.IsNullOrEmpty(p)).ToList();
            if (emptyPaxPriorityValues.Any())
            {
                return CreateInvalidValidationResult("One or more of the Pax compartments in the configuration: " + configuration.Name + " has no priority value. When using the Autoload Pax setting: \"EvenlySpread\", all of the Pax compartments must have a priority (a letter (A-Z))", aircraftData);
            }

            var paxPriorityValues = configuration.PaxCompartments.Select(c => c.Priority).Where(p => !string.IsNullOrEmpty(p)).ToList();
            // Distinct uses default string equality, which is case-sensitive. For priorities "A",
            // "B", "A", Count is 3 and Distinct gives 2, so the check fails, while "A" and "a"
            // count as different values.
            if (paxPriorityValues.Count != paxPriorityValues.Distinct().Count())
            {
                return CreateInvalidValidationResult("One or more of the Pax compartments in the configuration: " + configuration.Name + " has the same priority value. The priority values MUST be unique for each Pax compartment when using the Autoload Pax setting: \"EvenlySpread\"", aircraftData);
            }

            foreach (var priorityValue in paxPriorityValues)
            {
                // The pattern is not anchored and uses IsMatch, so any priority containing at
                // least one uppercase A–Z character passes, for example "B" or "xB". A
                // lowercase-only value such as "b" fails.
                if (!IsLetterRegEx.IsMatch(priorityValue))
                {
                    return CreateInvalidValidationResult("One or more of the Pax compartments in the configuration: " + configuration.Name + " has a priority value that is not a letter. The priority value for a Pax compartment MUST be a letter (A-Z) when using the Autoload Pax setting: \"EvenlySpread\"", aircraftData);
                }
            }

            return CreateValidValidationResult();
        }

        /// <summary>
        /// Sequential applies the same non-empty and unique rules as EvenlySpread, but checks the
        /// values against the digit pattern instead of the letter pattern.
        /// </summary>
        private AircraftEditorDataValidationResult ValidateSequentialPaxLoadStrategy(AircraftEditorConfiguration configuration, AircraftEditorAircraftData aircraftData)
        {
            var emptyPaxPriorityValues = configuration.PaxCompartments.Select(c => c.Priority).Where(p => string.IsNullOrEmpty(p)).ToList();
            if (emptyPaxPriorityValues.Any())
            {
                return CreateInvalidValidationResult("One or more of the Pax compartments in the configuration: " + configuration.Name + " has no priority value. When using the Autoload Pax setting: \"Sequential\", all of the Pax compartments must have a priority (a number (1-9))", aircraftData);
            }

            var paxPriorityValues = configuration.PaxCompartments.Select(c => c.Priority).Where(p => !string.IsNullOrEmpty(p)).ToList();
            if (paxPriorityValues.Count != paxPriorityValues.Distinct().Count())
            {
                return CreateInvalidValidationResult("One or more of the Pax compartments in the configuration: " + configuration.Name + " has the same priority value. The priority values MUST be unique for each Pax compartment when using the Autoload Pax setting: \"Sequential\"", aircraftData);
            }

            foreach (var priorityValue in paxPriorityValues)
            {
                // The digit pattern is unanchored, so any priority containing a digit from 0 to 9
                // anywhere passes, for example "3", "0" or "12". A value such as "C" fails.
                if (!IsNumericRegEx.IsMatch(priorityValue))
                {
                    return CreateInvalidValidationResult("One or more of the Pax compartments in the configuration: " + configuration.Name + " has a priority value that is not a number. The priority value for a Pax compartment MUST be a number (1-9) when using the Autoload Pax setting: \"Sequential\"", aircraftData);
                }
            }

            return CreateValidValidationResult();
        }

        /// <summary>
        /// A missing tank list is an error, but null entries inside the list are skipped. The first
        /// tank with errors is reported, with all of its messages joined by newlines.
        /// </summary>
        private AircraftEditorDataValidationResult ValidateFuelTanks(AircraftEditorAircraftData aircraftData)
        {
            var fuelTanks = aircraftData.Type.FuelTankSpecifications;
            if (fuelTanks == null)
            {
                return CreateInvalidValidationResult("Aircraft fuel tank data is missing (null)", aircraftData);
            }

            foreach (var fuelTank in fuelTanks.Where(c => c != null))
            {
                if (fuelTank.HasErrors)
                {
                    return CreateInvalidValidationResult(string.Join(Environment.NewLine, fuelTank.GetAllErrors()), aircraftData);
                }
            }

            return CreateValidValidationResult();
        }

        /// <summary>
        /// Posts the message to CInfoErrorController at Error level, tied to the aircraft's
        /// BannerGuid when the aircraft data is present. It stores the returned Guid so
        /// ClearAllInfoErrorMessages can remove the notification later. The same text is also
        /// returned in ValidationError.
        /// </summary>
        private AircraftEditorDataValidationResult CreateInvalidValidationResult(string validationError, AircraftEditorAircraftData aircraftData)
        {
            _errorGuids.Add(CInfoErrorController.Instance.SendMessage(CInfoErrorController.ErrorLevel.Error, validationError, aircraftData?.BannerGuid));
            return new AircraftEditorDataValidationResult(false)
            {
                ValidationError = validationError
            };
        }

        /// <summary>
        /// Has no side effects: it neither posts nor removes any notification.
        /// </summary>
        private AircraftEditorDataValidationResult CreateValidValidationResult()
        {
            return new AircraftEditorDataValidationResult(true);
        }

        /// <summary>
        /// Delegates the notes rules to AircraftNotesValidator. When it reports the notes as
        /// invalid, the message it supplies through the out parameter becomes the error text.
        /// </summary>
        private AircraftEditorDataValidationResult ValidateNotes(AircraftEditorAircraftData aircraftData)
        {
            if (AircraftNotesValidator.IsNotesValid(aircraftData.Notes, out var errorMessage))
            {
                return CreateValidValidationResult();
            }
            return CreateInvalidValidationResult(errorMessage, aircraftData);
        }

        /// <summary>
        /// Per-instance record of every notification posted by failing validations. Nothing in this
        /// class ever removes entries from it.
        /// </summary>
        private List<Guid> _errorGuids = new List<Guid>();
        /// <summary>
        /// Static and shared by all instances, so the patterns are built once.
        /// </summary>
        private static readonly Regex IsNumericRegEx = new Regex("[0-9]");
        private static readonly Regex IsLetterRegEx = new Regex("[A-Z]");
    }
}
