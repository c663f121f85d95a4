/*
 * Keeps data bindings on the flight planning view in step with the flight model by raising change
 * notifications for groups of computed properties. Each helper raises a fixed set of
 * notifications, grouped by topic: crew, fuel, mass, take-off and landing mass limits, and
 * aircraft data. The aircraft helper also recomputes the cached load value from
 * FlightDataController before it notifies, so bindings that re-read LoadValue get the new figure.
 * The route helper accepts an event callback's arguments and forwards to the two-flag overload. A
 * small distance helper converts lengths into one default unit and rounds them to whole numbers.
 */
using System;
using System.ServiceModel;
using Telerik.Windows.Controls;
using SelnoTix.UIInfrastructure.ViewModels;
using SelnoTix.Utility.ASUnits.Length;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using SelnoTix.UIUtilities;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.Entity.FlightOptFlightlevel;
using SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern;
using SelnoTix.Domain.ASInterfaces;
using SelnoTix.FlightPlanningViewBaseClasses.Interface;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.UIInfrastructure;
using AS;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.UIUtilities.ASAirportSelector;

namespace SelnoTix.FlightPlanning.ViewModel
{
    #region Property Implementations

    // Fuel properties
    public partial class FlightViewModel
    {
        /// <summary>
        /// Every distance shown by this view model uses the shared static default unit, so changing
        /// s_DefaultLengthUnit changes all of them together.
        /// </summary>
        protected ILengthUnit getDistanceUnit()
        {
            return s_DefaultLengthUnit;
        }

        protected ASLength formatDistance(ASLength length)
        {
            // A null length is passed through as null instead of being converted, so callers must
            // handle null results.
            if (length == null)
            {
                return null;
            }
            // Converts the length into the default unit and rounds it to a whole number. For
            // example, 12.6 becomes 13. Math.Round without a MidpointRounding argument rounds
            // halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
            return ASLength.Create(getDistanceUnit(), Math.Round(length.In(getDistanceUnit(), 0)));
        }

        /// <summary>
        /// Raises the crew members and crew lists together, so the view refreshes all crew fields
        /// at once.
        /// </summary>
        protected void raiseCrewChanges()
        {
            RaisePropertyChanged(() => PIC);
            RaisePropertyChanged(() => FO);
            RaisePropertyChanged(() => CAList);
            RaisePropertyChanged(() => ACMList);
        }

        /// <summary>
        /// Each visibility flag is raised next to its fuel value (holding, company), so a field's
        /// shown/hidden state is re-read whenever its value is.
        /// </summary>
        protected void raiseFuelPropertyChanges()
        {
            RaisePropertyChanged( ( ) => AircraftTaxiFuel );

            RaisePropertyChanged( ( ) => AircraftActualFuel );

            RaisePropertyChanged( ( ) => AircraftBallastFuel );

            RaisePropertyChanged( ( ) => AircraftAdditionalFuel );

            RaisePropertyChanged( ( ) => AircraftAlternate1Fuel );

            RaisePropertyChanged( ( ) => AircraftAlternate2Fuel );

            RaisePropertyChanged( ( ) => AircraftContingencyFuel );

            RaisePropertyChanged( ( ) => AircraftExtraFuel );

            RaisePropertyChanged( ( ) => AircraftDestFuel );

            RaisePropertyChanged( ( ) => AircraftHoldingFuel );
            RaisePropertyChanged(() => AircraftHoldingFuelVisible);

            RaisePropertyChanged( ( ) => AircraftFinalReserveFuel );

            RaisePropertyChanged( ( ) => AircraftMinimumRequiredFuel );

            RaisePropertyChanged( ( ) => AircraftTripFuel );

            RaisePropertyChanged( ( ) => AircraftCompanyFuel );
            RaisePropertyChanged( ( ) => AircraftCompanyFuelTime );
            RaisePropertyChanged(() => AircraftCompanyFuelVisible);
        }

        /// <summary>
        /// Raises the mass figures that depend on load and fuel. It does not raise the mass limits,
        /// which have their own helpers.
        /// </summary>
        protected void RaiseMassPropertyChanges()
        {
            RaisePropertyChanged( ( ) => DryOperatingMass );

            RaisePropertyChanged( ( ) => AircraftZeroFuelMass );

            RaisePropertyChanged( ( ) => AircraftTrafficLoad );

            RaisePropertyChanged( ( ) => AircraftTakeOffMass );

            RaisePropertyChanged( ( ) => AircraftLandingMass );

            RaisePropertyChanged( ( ) => AircraftRampMass );
        }

        /// <summary>
        /// raises TakeOffMassLimit property changes for main to plate
        /// </summary>
        protected void raiseTakeOffMassLimitPropertyChanges()
        {
            // Raises the individual take-off limit sources first and the combined TakeOffMassLimit
            // last.
            RaisePropertyChanged(() => TakeOffMassLimitDriftdown);
            RaisePropertyChanged(() => TakeOffMassLimitMel);
            RaisePropertyChanged(() => TakeOffMassLimitRunwayAnalysis);

            RaisePropertyChanged( ( ) => TakeOffMassLimit );
        }

        /// <summary>
        /// raises LandingMassLimit property changes for main to plate
        /// </summary>
        protected void raiseLandingMassLimitPropertyChanges()
        {
            // Same pattern as the take-off helper: the limit sources first, then the combined
            // LandingMassLimit.
            RaisePropertyChanged(() => LandingMassLimitMel);
            RaisePropertyChanged(() => LandingMassLimitRunwayAnalysis);
            RaisePropertyChanged( ( ) => LandingMassLimit );
        }

        #region raise Aircraft property changes
        /// <summary>
        /// bFlightSpecChanged raises the aircraft and specification properties, and
        /// bFlightLogChanged raises the load and fuel properties. Both blocks run when both flags
        /// are true. Limits, dry operating mass and the other closing notifications are raised no
        /// matter which flags are set.
        /// </summary>
        protected bool raiseAircraftPropertyChanges(bool bFlightSpecChanged, bool bFlightLogChanged)
        {
            if (bFlightSpecChanged)
            {
                //Deals with flightlevels when DEST and DEP are the same
                if (Flight.DepartureAirport == Flight.DestinationAirport
                    && Flight.DepartureAirport != null && Flight.DestinationAirport != null)
                {
                    // Only when departure and destination are the same non-null airport: the
                    // flight level selector is enabled, and the selected optimum level is rebuilt
                    // from the current Flightlevel.
                    FLSelectorIsEnabled = true;
                    SelectedOptFL = new OptFlightlevel(Flightlevel);
                }
                // For load type 3, the cached load includes dry operating mass. For example, a
                // total load of 20,000 plus a DOM of 40,000 gives 60,000. The backing field is
                // written directly, so no LoadValue setter logic runs. The LoadValue notification
                // is raised further down.
                if (FlightDataController.FlightSpec.SelectedLoadType.TypeId == 3)
                {
                    m_LoadValue = FlightDataController.TotalLoad + DryOperatingMass;
                }
                else
                {
                    // For every other load type, the cached value is the controller's total load
                    // unchanged.
                    m_LoadValue = FlightDataController.TotalLoad;
                    // For load type 1 with UseMaxCargo set, the load is also kept in
                    // m_LastMaxCargo.
                    if (FlightDataController.FlightSpec.SelectedLoadType.TypeId == 1 &&
                        UseMaxCargo)
                    {
                        m_LastMaxCargo = m_LoadValue;
                    }
                }

                // Notifications start only after m_LoadValue is updated, so bindings that re-read
                // LoadValue get the new figure.
                RaisePropertyChanged(() => Aircraft);
                RaisePropertyChanged(() => AircraftMinRWYL);
                RaisePropertyChanged(() => FLTNumber);
                RaisePropertyChanged(() => ATCCallsign);
                RaisePropertyChanged(() => FLTNumberAndATCCallsign);
                RaisePropertyChanged(() => IsUsingCostIndex);
                RaisePropertyChanged(() => AircraftSpeedDeviationValue);
                RaisePropertyChanged(() => AircraftFuelBurnDeviationValue);
                RaisePropertyChanged(() => DefaultUnit);
                RaisePropertyChanged(() => AircraftConfigurationList);
                RaisePropertyChanged(() => SelectedConfiguration);
                RaisePropertyChanged(() => AircraftRampMassLimit);
                RaisePropertyChanged(() => AircraftZeroFuelMassLimit);
                RaisePropertyChanged(() => TotalPax);
                RaisePropertyChanged(() => AircraftDryOperatingMass);
                RaisePropertyChanged(() => DryOperatingMassUserSpecified);
                RaisePropertyChanged(() => DryOperatingMass);
                RaisePropertyChanged(() => AircraftRampMass);
                RaisePropertyChanged(() => AircraftTakeOffMass);
                RaisePropertyChanged(() => AircraftTrafficLoad);

                // Compartment flags decide which load inputs the view offers, so they are
                // refreshed with the aircraft.
                RaisePropertyChanged(() => HasPaxCompartments);
                RaisePropertyChanged(() => HasCargoCompartments);
                RaisePropertyChanged(() => HasLoadCompartments);
                RaisePropertyChanged(() => UseCargoLoadType);

                // The departure and destination airport lists are refreshed here as well, along
                // with the load value and load type.
                RaisePropertyChanged(() => LazyADEPAirports);
                RaisePropertyChanged(() => LazyDESTAirports);
                RaisePropertyChanged(() => TotalPax);
                RaisePropertyChanged(() => LoadValue);
                RaisePropertyChanged(() => SelectedLoadType);
            }

            if (bFlightLogChanged)
            {

                // Repeats the load recalculation from the specification branch. When both flags
                // are set, the value is computed twice from the same controller state.
                if (FlightDataController.FlightSpec.SelectedLoadType.TypeId == 3)
                {

                    m_LoadValue = FlightDataController.TotalLoad + DryOperatingMass;
                }
                else
                {
                    m_LoadValue = FlightDataController.TotalLoad;
                    if (FlightDataController.FlightSpec.SelectedLoadType.TypeId == 1 &&
                        UseMaxCargo)
                    {
                        m_LastMaxCargo = m_LoadValue;
                    }
                }
                // Load notifications come first, then the full set of fuel quantities, deviations
                // and landing mass taken from the flight log.
                RaisePropertyChanged(() => LoadValue);
                RaisePropertyChanged(() => SelectedLoadType);
                RaisePropertyChanged(() => AircraftTrafficLoad);
                RaisePropertyChanged(() => AircraftTotalFuel);
                RaisePropertyChanged(() => AircraftActualFuel);
                RaisePropertyChanged(() => AircraftBallastFuel);
                RaisePropertyChanged(() => AircraftAdditionalFuel);
                RaisePropertyChanged(() => AircraftAlternate1Fuel);
                RaisePropertyChanged(() => AircraftAlternate2Fuel);
                RaisePropertyChanged(() => AircraftContingencyFuel);
                RaisePropertyChanged(() => AircraftDestFuel);
                RaisePropertyChanged(() => AircraftExtraFuel);
                RaisePropertyChanged(() => AircraftFinalReserveFuel);
                RaisePropertyChanged(() => AircraftHoldingFuel);
                RaisePropertyChanged(() => AircraftMinimumRequiredFuel);
                RaisePropertyChanged(() => AircraftTaxiFuel);
                RaisePropertyChanged(() => AircraftTripFuel);
                RaisePropertyChanged(() => AircraftSpeedDeviationValue);
                RaisePropertyChanged(() => AircraftFuelBurnDeviationValue);
                RaisePropertyChanged(() => AircraftLandingMass);
            }

            #region Fuel

            // The actual fuel limit is raised on every call, outside both flag branches.
            RaisePropertyChanged( ( ) => AircraftActualFuelLimit );

            #endregion Fuel

            // Aircraft state and dry operating mass are raised on every call, so they refresh even
            // when neither flag is set.
            RaisePropertyChanged(() => AircraftState);
            RaisePropertyChanged(() => AircraftDryOperatingMass);
            RaisePropertyChanged(() => DryOperatingMassUserSpecified);
            RaisePropertyChanged(() => DryOperatingMass);

            #region Take Off Mass Limits

            // Every take-off limit source is raised, ending with the combined TakeOffMassLimit,
            // whatever the flags are.
            RaisePropertyChanged(() => TakeOffMassLimitCBUploaded);
            RaisePropertyChanged(() => TakeOffMassLimitStructural);
            RaisePropertyChanged(() => TakeOffMassLimitACConfig);
            RaisePropertyChanged(() => TakeOffMassLimitUserSpecified);
            RaisePropertyChanged(() => TakeOffMassLimitMel);
            RaisePropertyChanged(() => TakeOffMassLimitRunwayAnalysis);
            RaisePropertyChanged(() => TakeOffMassLimitDriftdown);
            RaisePropertyChanged(() => TakeOffMassLimit);

            #endregion Take Off Mass Limits

            #region Landing Mass Limits

            // Every landing limit source is raised, ending with the combined LandingMassLimit.
            RaisePropertyChanged(() => LandingMassLimitCBUploaded);
            RaisePropertyChanged(() => LandingMassLimitStructural);
            RaisePropertyChanged(() => LandingMassLimitACConfig);
            RaisePropertyChanged(() => LandingMassLimitUserSpecified);
            RaisePropertyChanged(() => LandingMassLimitMel);
            RaisePropertyChanged(() => LandingMassLimitRunwayAnalysis);
            RaisePropertyChanged(() => LandingMassLimit);

            #endregion Landing Mass Limits

            #region Traffic load limit

            // The traffic load limit is raised on every call.
            RaisePropertyChanged( ( ) => this.AircraftTrafficLoadLimit );

            #endregion
            // Special conditions, ballast tank use and the fuel visibility flags are refreshed
            // last.
            RaisePropertyChanged(() => SpecialConditionsText);
            RaisePropertyChanged(() => AircraftUseBallastTank);
            RaisePropertyChanged(() => AircraftCompanyFuelVisible);
            RaisePropertyChanged(() => AircraftHoldingFuelVisible);
            // Always returns true. Callers cannot use the result to tell which groups were raised.
            return true;
        }
        #endregion raise Aircraft property changes

        #region Raise Route property changes
        /// <summary>
        /// Has an event-handler shape, but the event, arguments and property name are all ignored.
        /// It always forwards to the two-flag overload with true and false.
        /// </summary>
        protected bool raiseRoutePropertyChanges(IEvent eventType, EventArgs eventArgs, string propertyName)
        {
            return this.raiseRoutePropertyChanges(true, false);
        }
        #endregion Raise PropertyChanges
    }
    #endregion Property Implementations
}
/* end of FlightPlanning.ViewModel */
