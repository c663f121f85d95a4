/*
 * Specifies a flight's inputs to planning. Most members are read-only, while the flags, taxi data
 * and extra procedure distances can be set.
 */
using SelnoTix.Domain.ASInterfaces.Enums;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
using System;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// Everything that specifies a flight to be planned: user, aircraft, times, airports, routes, fuel and ATC options.
    /// </summary>
    public partial interface IEFlightSpecification
    {
        IUser User { get; }
        IEAircraft Aircraft { get; }
        IEATCTypeOfFlight ATCTypeOfFlight { get; }
        DateTime DepartureTime { get; }
        /// <summary>
        /// Three separate GUIDs identify the flight: Gufi and UniqueId are read-only, while
        /// TelemetryIdentifier can be reassigned.
        /// </summary>
        Guid Gufi { get; }
        Guid UniqueId { get; }
        Guid TelemetryIdentifier { get; set; }
        ITransactionController TransactionController { get; }
        EFlightPlanningUseCase FlightPlanningUseCase { get; set; }
        string GridMoraWarning { get; }
        bool IsFlightBelowGridMora { get; }
        bool IsReducedContingencyFuel { get; }
        bool UseNONJARCalculation { get; }
        bool UseEuroAsDefaultCurrency { get; set; }
        bool UseEasaFuelScheme { get; set; }
        /// <summary>
        /// Both upload flags are settable, so a clone can be marked separately from the flight that
        /// was uploaded.
        /// </summary>
        bool WasUploadedToBrarafen { get; set; }
        bool WasCloneOfUploadedToBrarafen { get; set; }
        bool IsCreatedAsNextLegFlight { get; set; }
        /// <summary>
        /// These two flags decide whether the SID and STAR are written into the ATC route.
        /// </summary>
        bool IncludeSIDInATCRoute { get; set; }
        bool IncludeSTARInATCRoute { get; set; }
        /// <summary>
        /// Each extra distance is nullable, so null can be told apart from an explicit 0.
        /// </summary>
        int? AdditionalSIDDistance { get; set; }
        int? AdditionalSTARDistance { get; set; }
        int? AdditionalSTARAlt1Distance { get; set; }
        int? AdditionalSTARAlt2Distance { get; set; }
        int? AdditionalSTARTOAltDistance { get; set; }
        int? AdditionalDEPALT1Distance { get; set; }
        int? AdditionalDEPALT2Distance { get; set; }
        int? AdditionalDEPTOALTDistance { get; set; }
        IEnumerable<IEStandardAlternateAirport> StandardAlternateAirportList { get; }
        IETaxiSpecification TaxiSpecification { get; set; }
        string CreateDefaultFilename();
    }
}
