/*
 * Exposes the flight's mass limits and masses, performance deviations, departure date and time,
 * and the departure, destination and first alternate airports to a WPF view as bindable properties
 * of a partial view model. Almost every property reads from or writes to FlightDataController and
 * its FlightSpec, so those two objects are the shared state behind the whole file. Limit getters
 * fall back to a zero mass in DefaultUnit when the controller, spec or value is missing, and
 * several of them set a visibility flag as a side effect of being read. Setters write into the
 * controller first, then raise change notifications for the edited property and for those derived
 * from it, and time and airport changes then rebuild the next-leg list.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Collections.Immutable;

using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

using GalaSoft.MvvmLight.Command;

using SelnoTix.Utility.ASUnits.ASMass;

using SelnoTix.NavigationDatabase.Entity;

using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.Entity.FlightOptFlightlevel;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.UIUtilities.ASAirportSelector;
using SelnoTix.FlightPlanning.View;

using SelnoTix.Utility.ASPerformanceReport;

using SelnoTix.Domain.ASInterfaces;
using SelnoTix.Domain.Airport.Validation;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public partial class FlightViewModel : SelnoTix.UIInfrastructure.ViewModels.ASMainViewModelBase, System.ComponentModel.IDataErrorInfo, SelnoTix.Utilities.ASDesignPatterns.ASObserverPattern.IObserver, SelnoTix.FlightPlanningViewBaseClasses.Interface.IGuideEnabledViewModel
    {
        #region Parameter
        # region Variable
        #region Take Off Mass Limit Driftdown
        /// <summary>
        /// Reads the en-route terrain analysis limit from FlightSpec, not a field named for
        /// driftdown. The getter also drives IsTakeOffMassLimitDriftdownVisible, so the flag is
        /// only refreshed when a binding reads this property. With no controller, spec or value, it
        /// hides the row and returns a zero mass in DefaultUnit, so the view never receives null.
        /// </summary>
        public ASMass TakeOffMassLimitDriftdown
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.TakeOffMassLimitEnrouteTerrainAnalysis != null)
                {
                    IsTakeOffMassLimitDriftdownVisible = true;
                }
                else
                {
                    IsTakeOffMassLimitDriftdownVisible = false;
                    // The early return skips the spec read, which could not succeed when any link
                    // in the chain is null.
                    return ASMass.Create(0, DefaultUnit);
                }

                return this.FlightDataController.FlightSpec.TakeOffMassLimitEnrouteTerrainAnalysis;
            }
        }
        #endregion

        #region Take Off Mass Limit Runway Analysis
        /// <summary>
        /// Backing flag for the runway analysis row. It starts hidden and is only changed by the
        /// TakeOffMassLimitRunwayAnalysis getter.
        /// </summary>
        private bool m_TakeOffMassLimitRunwayAnalysisVisible = false;
        public bool IsTakeOffMassLimitRunwayAnalysisVisible
        {
            get
            {
                return m_TakeOffMassLimitRunwayAnalysisVisible;
            }
            set
            {
                m_TakeOffMassLimitRunwayAnalysisVisible = value;
                // Notifies so the view shows or hides the row on the same read that produced the
                // mass value.
                RaisePropertyChanged(() => IsTakeOffMassLimitRunwayAnalysisVisible);
            }
        }

        /// <summary>
        /// Each read sets the visibility flag, and through it raises a change notification, even
        /// when the flag's value does not change. A missing controller, spec or limit gives a
        /// hidden row and a zero mass.
        /// </summary>
        public ASMass TakeOffMassLimitRunwayAnalysis
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.TakeOffMassLimitRunwayAnalysis != null)
                {
                    IsTakeOffMassLimitRunwayAnalysisVisible = true;
                }
                else
                {
                    IsTakeOffMassLimitRunwayAnalysisVisible = false;
                    return ASMass.Create(0, DefaultUnit);
                }
                return this.FlightDataController.FlightSpec.TakeOffMassLimitRunwayAnalysis;
            }
        }
        #endregion

        #region Take Off Mass Limit ACConfig
        /// <summary>
        /// Visibility flag for the aircraft configuration take-off limit. Only the
        /// TakeOffMassLimitACConfig getter writes it.
        /// </summary>
        private bool m_TakeOffMassLimitACConfigVisible = false;
        public bool IsTakeOffMassLimitACConfigVisible
        {
            get
            {
                return m_TakeOffMassLimitACConfigVisible;
            }
            set
            {
                m_TakeOffMassLimitACConfigVisible = value;
                RaisePropertyChanged(() => IsTakeOffMassLimitACConfigVisible);
            }
        }

        /// <summary>
        /// Same read-and-flag pattern as the runway analysis limit: a present limit shows its row
        /// and returns the spec value; anything missing hides the row and yields zero in
        /// DefaultUnit.
        /// </summary>
        public ASMass TakeOffMassLimitACConfig
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.TakeOffMassLimitACConfig != null)
                {
                    IsTakeOffMassLimitACConfigVisible = true;
                }
                else
                {
                    IsTakeOffMassLimitACConfigVisible = false;
                    return ASMass.Create(0, DefaultUnit);
                }
                return this.FlightDataController.FlightSpec.TakeOffMassLimitACConfig;
            }
        }
        #endregion

        #region Take Off Mass Limit Mel
        /// <summary>
        /// Visibility flag for the Mel take-off limit. Only the TakeOffMassLimitMel getter sets it.
        /// </summary>
        private bool m_TakeOffMassLimitMelVisible = false;
        public bool IsTakeOffMassLimitMelVisible
        {
            get
            {
                return m_TakeOffMassLimitMelVisible;
            }
            set
            {
                m_TakeOffMassLimitMelVisible = value;
                RaisePropertyChanged(() => IsTakeOffMassLimitMelVisible);
            }
        }

        /// <summary>
        /// Shows the Mel row only when FlightSpec holds a Mel limit; otherwise the row is hidden
        /// and zero is returned.
        /// </summary>
        public ASMass TakeOffMassLimitMel
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.TakeOffMassLimitMel != null)
                {
                    IsTakeOffMassLimitMelVisible = true;
                }
                else
                {
                    IsTakeOffMassLimitMelVisible = false;
                    return ASMass.Create(0, DefaultUnit);
                }
                return this.FlightDataController.FlightSpec.TakeOffMassLimitMel;
            }
        }
        #endregion

        #region Take Off Mass Limit CBUploaded
        /// <summary>
        /// Visibility flag for the CBUploaded take-off limit. Only the TakeOffMassLimitCBUploaded
        /// getter sets it.
        /// </summary>
        private bool m_TakeOffMassLimitCBUploadedVisible = false;
        public bool IsTakeOffMassLimitCBUploadedVisible
        {
            get
            {
                return m_TakeOffMassLimitCBUploadedVisible;
            }
            set
            {
                m_TakeOffMassLimitCBUploadedVisible = value;
                RaisePropertyChanged(() => IsTakeOffMassLimitCBUploadedVisible);
            }
        }

        /// <summary>
        /// Shows the CBUploaded row only when FlightSpec holds that limit; otherwise the row is
        /// hidden and zero is returned.
        /// </summary>
        public ASMass TakeOffMassLimitCBUploaded
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.TakeOffMassLimitCBUploaded != null)
                {
                    IsTakeOffMassLimitCBUploadedVisible = true;
                }
                else
                {
                    IsTakeOffMassLimitCBUploadedVisible = false;
                    return ASMass.Create(0, DefaultUnit);
                }
                return this.FlightDataController.FlightSpec.TakeOffMassLimitCBUploaded;
            }
        }
        #endregion

        #region Take Off Mass Limit User Specified
        /// <summary>
        /// The user-entered take-off limit. Unlike the limits above it has no visibility flag, and
        /// reads fall back to zero in DefaultUnit.
        /// </summary>
        public ASMass TakeOffMassLimitUserSpecified
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.TakeOffMassLimitUserSpecified != null)
                {
                    return this.FlightDataController.FlightSpec.TakeOffMassLimitUserSpecified;
                }
                else
                {
                    return ASMass.Create(0, DefaultUnit);
                }
            }
            set
            {
                // The setter writes straight to FlightSpec with no null guard, so it relies on a
                // controller and spec already being loaded.
                FlightDataController.FlightSpec.TakeOffMassLimitUserSpecified = value;
                RaisePropertyChanged(() => TakeOffMassLimitUserSpecified);
                // TakeOffMassLimit is read from the same FlightSpec, so any binding to it re-reads
                // after the user override changes.
                RaisePropertyChanged(() => TakeOffMassLimit);
            }
        }
        #endregion

        #region Take Off Mass Limit Calculated By FDC
        /// <summary>
        /// The overall take-off limit held on FlightSpec. It is read-only here and is zero in
        /// DefaultUnit when the controller, spec or value is missing.
        /// </summary>
        public ASMass TakeOffMassLimit
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.TakeOffMassLimit != null)
                {
                    return this.FlightDataController.FlightSpec.TakeOffMassLimit;
                }
                else
                {
                    return ASMass.Create(0, DefaultUnit);
                }
            }
        }
        #endregion

        #region Aircraft Dry Operating Mass (readonly)
        /// <summary>
        /// This and the following read-only masses and flags pass straight through to
        /// FlightDataController with no null guard, unlike the limit properties above.
        /// </summary>
        public ASMass AircraftDryOperatingMass
        {
            get
            {
                return this.FlightDataController.AircraftDryOperatingMass;
            }
        }
        #endregion

        #region Dry Operation Mass (readonly)
        public ASMass DryOperatingMass
        {
            get
            {
                return FlightDataController.DryOperatingMass;
            }
        }
        #endregion

        #region Is Dry Operation Mass User Specified Visible (readonly)
        public bool IsDryOperatingMassUserSpecifiedVisible
        {
            get
            {
                return this.FlightDataController.IsDryOperatingMassUserSpecifiedVisible;
            }
        }
        #endregion

        #region Is Dry Operation Mass Updatable Boolean (readonly)
        public bool IsDryOperationMassEditable
        {
            get
            {
                return this.FlightDataController.IsDryOperationMassEditable;
            }
        }
        #endregion

        #region Dry Operation Mass User Specified
        /// <summary>
        /// The user-entered dry operating mass. Reads fall back to zero in DefaultUnit. Writes are
        /// clamped and then rebalance the payload so that dry operating mass plus payload matches
        /// the zero fuel mass.
        /// </summary>
        public ASMass DryOperatingMassUserSpecified
        {
            get
            {
                if (FlightDataController != null && FlightDataController.FlightSpec != null && FlightDataController.FlightSpec.DryOperatingMassUserSpecified != null)
                {
                    return this.FlightDataController.FlightSpec.DryOperatingMassUserSpecified;
                }
                else
                {
                    return ASMass.Create(0, DefaultUnit);
                }
            }
            set
            {
                // The first clamp caps the entry at the aircraft zero fuel mass limit. For
                // example, with a limit of 62000 lb, an entry of 65000 lb is stored as 62000 lb.
                if (value > AircraftZeroFuelMassLimit)
                {
                    value = AircraftZeroFuelMassLimit;
                }
                if (SelectedLoadType != null && SelectedLoadType.TypeId == 3) //Manual Traffic Load
                {
                    // In this mode AircraftZeroFuelMass returns the selected zero fuel mass, so
                    // the entry is also capped at that value, after the limit clamp.
                    if (value > AircraftZeroFuelMass)
                    {
                        value = AircraftZeroFuelMass;
                    }
                }

                this.FlightDataController.FlightSpec.DryOperatingMassUserSpecified = value;

                // The sum is compared in pounds, so it works whatever units the three masses
                // carry. Because double.Epsilon is the smallest positive double, practically any
                // mismatch triggers the rebalance. For example, with a zero fuel mass of 60000 lb,
                // a new dry operating mass of 42000 lb and a payload of 15000 lb, the sum is
                // 57000, so the payload becomes 18000 lb.
                if (Math.Abs(FlightDataController.FlightSpec.DryOperatingMassUserSpecified.In(new SelnoTix.Utility.ASUnits.ASMass.Pound()) + FlightDataController.FlightSpec.PayLoad.In(new SelnoTix.Utility.ASUnits.ASMass.Pound()) - AircraftZeroFuelMass.In(new SelnoTix.Utility.ASUnits.ASMass.Pound())) > double.Epsilon)
                {
                    FlightDataController.FlightSpec.PayLoad = AircraftZeroFuelMass - FlightDataController.FlightSpec.DryOperatingMassUserSpecified;
                }

                RaisePropertyChanged(() => DryOperatingMassUserSpecified);
                // Payload and other masses may have changed with this edit, so the related mass
                // bindings are refreshed along with this property.
                RaiseMassPropertyChanges();
            }
        }
        #endregion

        #region Aircraft Speed Deviation Value
        /// <summary>
        /// Write-through to the controller's speed deviation. The value is stored as given, with no
        /// range check here.
        /// </summary>
        public double AircraftSpeedDeviationValue
        {
            get
            {
                return this.FlightDataController.AircraftSpeedDeviation;
            }
            set
            {
                FlightDataController.AircraftSpeedDeviation = value;
                RaisePropertyChanged(() => AircraftSpeedDeviationValue);
            }
        }
        #endregion

        #region Aircraft Fuel Burn Deviation Value
        /// <summary>
        /// Write-through to the controller's fuel burn deviation. The value is stored as given,
        /// with no range check here.
        /// </summary>
        public double AircraftFuelBurnDeviationValue
        {
            get
            {
                return this.FlightDataController.AircraftFuelBurnDeviation;
            }
            set
            {
                FlightDataController.AircraftFuelBurnDeviation = value;
                RaisePropertyChanged(() => AircraftFuelBurnDeviationValue);
            }
        }
        #endregion

        #region Aircraft Ramp Mass (readonly)
        public ASMass AircraftRampMass
        {
            get
            {
                return this.FlightDataController.AircraftRampMass;
            }
        }
        #endregion

        #region Aircraft Landing Mass (readonly)
        public ASMass AircraftLandingMass
        {
            get
            {
                return this.FlightDataController.AircraftLandingMass;
            }
        }
        #endregion

        #region Landing Mass Limit Structural
        /// <summary>
        /// Structural landing limit. It is shown without a visibility flag and falls back to zero
        /// in DefaultUnit.
        /// </summary>
        public ASMass LandingMassLimitStructural
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.LandingMassLimitStructural != null)
                {
                    return this.FlightDataController.FlightSpec.LandingMassLimitStructural;
                }
                else
                {
                    return ASMass.Create(0, DefaultUnit);
                }
            }
        }
        #endregion

        #region Landing Mass Limit Runway Analysis

        /// <summary>
        /// Visibility flag for the runway analysis landing limit. Only the
        /// LandingMassLimitRunwayAnalysis getter sets it.
        /// </summary>
        private bool m_LandingMassLimitRunwayAnalysisVisible = false;
        public bool IsLandingMassLimitRunwayAnalysisVisible
        {
            get
            {
                return m_LandingMassLimitRunwayAnalysisVisible;
            }
            set
            {
                m_LandingMassLimitRunwayAnalysisVisible = value;
                RaisePropertyChanged(() => IsLandingMassLimitRunwayAnalysisVisible);
            }
        }

        /// <summary>
        /// Mirrors the take-off runway analysis pattern for landing: each read updates the row's
        /// visibility, and a missing value yields zero.
        /// </summary>
        public ASMass LandingMassLimitRunwayAnalysis
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.LandingMassLimitRunwayAnalysis != null)
                {
                    IsLandingMassLimitRunwayAnalysisVisible = true;
                }
                else
                {
                    IsLandingMassLimitRunwayAnalysisVisible = false;
                    return ASMass.Create(0, DefaultUnit);
                }
                return this.FlightDataController.FlightSpec.LandingMassLimitRunwayAnalysis;
            }
        }
        #endregion

        #region Landing Mass Limit ACConfig

        /// <summary>
        /// Visibility flag for the aircraft configuration landing limit. Only its mass getter
        /// writes it.
        /// </summary>
        private bool m_LandingMassLimitACConfigVisible = false;
        public bool IsLandingMassLimitACConfigVisible
        {
            get
            {
                return m_LandingMassLimitACConfigVisible;
            }
            set
            {
                m_LandingMassLimitACConfigVisible = value;
                RaisePropertyChanged(() => IsLandingMassLimitACConfigVisible);
            }
        }

        /// <summary>
        /// Shows the row and returns the spec value when present; otherwise hides the row and
        /// returns zero in DefaultUnit.
        /// </summary>
        public ASMass LandingMassLimitACConfig
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.LandingMassLimitACConfig != null)
                {
                    IsLandingMassLimitACConfigVisible = true;
                }
                else
                {
                    IsLandingMassLimitACConfigVisible = false;
                    return ASMass.Create(0, DefaultUnit);
                }
                return this.FlightDataController.FlightSpec.LandingMassLimitACConfig;
            }
        }
        #endregion

        #region Landing Mass Limit Mel

        /// <summary>
        /// Visibility flag for the Mel landing limit. Only the LandingMassLimitMel getter sets it.
        /// </summary>
        private bool m_LandingMassLimitMelVisible = false;
        public bool IsLandingMassLimitMelVisible
        {
            get
            {
                return m_LandingMassLimitMelVisible;
            }
            set
            {
                m_LandingMassLimitMelVisible = value;
                RaisePropertyChanged(() => IsLandingMassLimitMelVisible);
            }
        }

        /// <summary>
        /// Shows the Mel landing row only when FlightSpec holds that limit; otherwise the row is
        /// hidden and zero is returned.
        /// </summary>
        public ASMass LandingMassLimitMel
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.LandingMassLimitMel != null)
                {
                    IsLandingMassLimitMelVisible = true;
                }
                else
                {
                    IsLandingMassLimitMelVisible = false;
                    return ASMass.Create(0, DefaultUnit);
                }
                return this.FlightDataController.FlightSpec.LandingMassLimitMel;
            }
        }
        #endregion

        #region Landing Mass Limit CBUploaded

        /// <summary>
        /// Visibility flag for the CBUploaded landing limit. Only the LandingMassLimitCBUploaded
        /// getter sets it.
        /// </summary>
        private bool m_LandingMassLimitCBUploadedVisible = false;
        public bool IsLandingMassLimitCBUploadedVisible
        {
            get
            {
                return m_LandingMassLimitCBUploadedVisible;
            }
            set
            {
                m_LandingMassLimitCBUploadedVisible = value;
                RaisePropertyChanged(() => IsLandingMassLimitCBUploadedVisible);
            }
        }

        /// <summary>
        /// Shows the CBUploaded landing row only when FlightSpec holds that limit; otherwise the
        /// row is hidden and zero is returned.
        /// </summary>
        public ASMass LandingMassLimitCBUploaded
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.LandingMassLimitCBUploaded != null)
                {
                    IsLandingMassLimitCBUploadedVisible = true;
                }
                else
                {
                    IsLandingMassLimitCBUploadedVisible = false;
                    return ASMass.Create(0, DefaultUnit);
                }
                return this.FlightDataController.FlightSpec.LandingMassLimitCBUploaded;
            }
        }
        #endregion

        #region Landing Mass Limit User Specified
        /// <summary>
        /// The user-entered landing limit. Reads fall back to zero, and writes go to FlightSpec
        /// without a null guard.
        /// </summary>
        public ASMass LandingMassLimitUserSpecified
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.LandingMassLimitUserSpecified != null)
                {
                    return this.FlightDataController.FlightSpec.LandingMassLimitUserSpecified;
                }
                else
                {
                    return ASMass.Create(0, DefaultUnit);
                }
            }
            set
            {
                FlightDataController.FlightSpec.LandingMassLimitUserSpecified = value;
                RaisePropertyChanged(() => LandingMassLimitUserSpecified);
                // Bindings to the overall landing limit re-read it from FlightSpec after the user
                // override changes.
                RaisePropertyChanged(() => LandingMassLimit);
            }
        }
        #endregion

        #region Landing Mass Limit Calculated By FDC
        /// <summary>
        /// The overall landing limit held on FlightSpec, zero in DefaultUnit when unavailable.
        /// </summary>
        public ASMass LandingMassLimit
        {
            get
            {
                if (this.FlightDataController != null && this.FlightDataController.FlightSpec != null && this.FlightDataController.FlightSpec.LandingMassLimit != null)
                {
                    return this.FlightDataController.FlightSpec.LandingMassLimit;
                }
                else
                {
                    return ASMass.Create(0, DefaultUnit);
                }
            }
        }
        #endregion

        #region Aircraft Zero Fuel Mass (readonly) 
        /// <summary>
        /// Which source is used depends on the load type: for type id 3, the same id the dry
        /// operating mass setter checks, the selected zero fuel mass is returned; for any other
        /// type, the aircraft's computed zero fuel mass is returned. The getter reads
        /// SelectedLoadType without a null check.
        /// </summary>
        public ASMass AircraftZeroFuelMass
        {
            get
            {
                if (FlightDataController.FlightSpec.SelectedLoadType.TypeId == 3)
                {
                    return FlightDataController.SelectedZeroFuelMass;
                }
                return FlightDataController.AircraftZeroFuelMass;
            }
        }
        #endregion

        #region Aircraft Traffic Load (readonly)
        public ASMass AircraftTrafficLoad
        {
            get
            {
                return this.FlightDataController.AircraftTrafficLoad;
            }
        }

        /// <summary>
        /// Pass-through of the traffic load limit, shown next to the current traffic load.
        /// </summary>
        public ASMass AircraftTrafficLoadLimit
        {
            get
            {
                return this.FlightDataController.AircraftTrafficLoadLimit;
            }
        }
        #endregion

        #region Aircraft Ramp Mass Limit (readonly)
        public ASMass AircraftRampMassLimit
        {
            get
            {
                return this.FlightDataController.AircraftRampMassLimit;
            }
        }
        #endregion

        #region Aircraft Zero Fuel Mass Limit (readonly)
        public ASMass AircraftZeroFuelMassLimit
        {
            get
            {
                return this.FlightDataController.AircraftZeroFuelMassLimit;
            }
        }
        #endregion

        #region Should Dry Operating Mass Limit Control Be Enabled (readonly)
        /// <summary>
        /// Always true, so the bound control stays enabled whatever the flight state.
        /// </summary>
        public bool ShouldDryOperatingMassLimitControlBeEnabled
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Should Take Off Mass Limit Control Be Enabled (readonly)
        /// <summary>
        /// Always true, so the take-off limit control stays enabled whatever the flight state.
        /// </summary>
        public bool ShouldTakeOffLimitControlBeEnabled
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Fuel And Speed Bias (Cost Index, Fuel, Speed)

        #region Is Cost Index Updatable Boolean  

        public bool IsFuelAndSpeedBiasEditable
        {
            get
            {
                return FlightDataController.IsFuelAndSpeedBiasEditable;
            }
        }
        #endregion

        #region Is Fuelburn And TAT Visible Boolean 
        public bool IsFuelAndSpeedBiasVisible
        {
            get
            {
                return FlightDataController.IsFuelAndSpeedBiasVisible;
            }
        }
        #endregion

        #region Is Using Cost Index Boolean

        /// <summary>
        /// With no aircraft type loaded this is false, so cost-index controls are treated as unused
        /// before an aircraft is chosen.
        /// </summary>
        public bool IsUsingCostIndex
        {
            get
            {
                if (FlightDataController.AircraftType == null)
                {
                    return false;
                }

                // Profiles flagged IsExtops are ignored. Cost index is in use when at least one
                // remaining cruise profile is an EInterpolatedCostIndexProfile (cost-indexed).
                var costIndexedCruiseProfiles =
                FlightDataController.AircraftType.CruiseProfileList
                .Where(c => !c.IsExtops)
                .ToList()
                .Where(c => c is EInterpolatedCostIndexProfile)
                .Count();

                // For example, with one EXTOPS cost-indexed profile and two non-EXTOPS fixed
                // profiles, the count is 0 and the result is false.
                return costIndexedCruiseProfiles > 0;
            }
        }
        #endregion
        #endregion
        #endregion

        #region Aircraft Configuration Flap Setting
        #region Aircraft State
        /// <summary>
        /// The `as` cast gives null when the spec's state is some other implementation, so callers
        /// must allow for a null result.
        /// </summary>
        public EAircraftState AircraftState
        {
            get
            {
                return this.FlightDataController.FlightSpec.AircraftState as EAircraftState;
            }
        }
        #endregion
        #endregion
        #region DateOfDeparture
        /// <summary>
        /// The getter returns the full departure DateTime. The setter uses the date part of the new
        /// value and keeps the old time of day.
        /// </summary>
        public DateTime DepartureDate
        {
            get
            {
                return FlightDataController.DepartureTime;
            }
            set
            {
                if (FlightDataController.DepartureTime != value)
                {
                    DateTime oldFlightDepartureTime = FlightDataController.DepartureTime;

                    // Only the date parts of the incoming value are used. For example, with an old
                    // time of 14:35:20, picking another day gives that day at 14:35:20, and any
                    // milliseconds are dropped.
                    int Day = value.Day;
                    int Month = value.Month;
                    int Year = value.Year;

                    // The new DateTime is built without a Kind argument, so it is Unspecified
                    // whatever the old value's Kind was.
                    DateTime newFlightDepartureTime = new DateTime(Year, Month, Day, oldFlightDepartureTime.Hour, oldFlightDepartureTime.Minute, oldFlightDepartureTime.Second);
                    FlightDataController.DepartureTime = newFlightDepartureTime;

                    RaisePropertyChanged(() => DepartureDate);

                    this.SetTitle();
                    this.CheckWindOptions();

                    // The outer check compares against the raw incoming value, which may differ
                    // only in its time of day. In that case the rebuilt date equals the old one
                    // and the costly leg list rebuild is skipped.
                    if (!oldFlightDepartureTime.Equals(newFlightDepartureTime))
                    {
                        this.FlightDataController.BuildFLTNextLegList();
                    }
                }
            }
        }
        #endregion
        #region TimeOfDeparture
        /// <summary>
        /// Exposes only hours and minutes, so seconds held in DepartureTime are not shown.
        /// </summary>
        public TimeSpan TimeOfDeparture
        {
            get
            {
                return new TimeSpan(FlightDataController.DepartureTime.Hour, FlightDataController.DepartureTime.Minute, 0);
            }
            set
            {
                // TimeSpan.Hours excludes whole days, so a span of 1.02:30 sets 02:30. A negative
                // span gives negative parts, which the DateTime constructor rejects with
                // ArgumentOutOfRangeException.
                int Hour = value.Hours;
                int Minute = value.Minutes;

                DateTime oldFlightDepartureTime = FlightDataController.DepartureTime;

                // The date is kept, the seconds are reset to zero, and the result is marked as
                // UTC.
                DateTime newFlightDepartureTime = new DateTime(oldFlightDepartureTime.Year, oldFlightDepartureTime.Month, oldFlightDepartureTime.Day, Hour, Minute, 0, DateTimeKind.Utc);
                FlightDataController.DepartureTime = newFlightDepartureTime;

                this.SetTitle();

                RaisePropertyChanged(() => TimeOfDeparture);

                this.CheckWindOptions();

                // DateTime.Equals compares ticks only and ignores Kind, so re-entering the same
                // hour and minute with zero seconds does not rebuild the leg list.
                if (!oldFlightDepartureTime.Equals(newFlightDepartureTime))
                {
                    this.FlightDataController.BuildFLTNextLegList();
                }
            }
        }
        #endregion
        #region DESTINATION
        /// <summary>
        /// The getter converts the controller's airport into a display item for the current user
        /// and aircraft on every read.
        /// </summary>
        public NewAirportDisplayItem DestinationAirport
        {
            get
            {
                return ConvertSingleAirportToAirportDisplayItem(user, FlightDataController.DestinationAirport, FlightDataController.Aircraft);
            }
            set
            {
                // A destination change clears the routes for the destination and both alternates,
                // swaps the airport, resets runway analysis, and refreshes every dependent
                // binding. It is timed by the performance logger under the flight's Gufi.
                if (DestinationAirport != value)
                { 
                    PerformanceReportLogger.Start(FlightDataController.FlightSpec.Gufi, PerformanceActionType.ChangeDestinationAirportFromList, "Perform change of destination airport from Flight Data view until airport info shown", "");

                    // Routes are cleared before the airport is replaced, so no route computed for
                    // the old destination survives the change.
                    this.ClearRoutesConcerningDestinationAirport();

                    if (value != null)
                    {
                        // The incoming item must be an AirportValidator at run time; any other
                        // NewAirportDisplayItem throws InvalidCastException here.
                        FlightDataController.DestinationAirport = (EAirport)((AirportValidator)value).Airport;
                    }
                    else
                    {
                        FlightDataController.DestinationAirport = null;
                    }
                    this.ResetRunwayAnalysis();

                    if (value != null)
                    {
                        // Flight rules, the ALT1 candidate list and reclearance properties are
                        // only refreshed when there is a new airport; clearing to null skips them.
                        this.UpdateSelectedFlightRules();

                        RaisePropertyChanged(() => this.ALT1Airports);
                        this.UpdateReclearanceInFlightProperties();
                        this.SetTitle();
                    }

                    RaisePropertyChanged(() => IsDestinationSelected);
                    RaisePropertyChanged(() => SelectedOptFL);
                    RaisePropertyChanged(() => IsDESTRunwaySelectionEnabled);
                    RaisePropertyChanged(() => DESTRunways);
                    RaisePropertyChanged(() => LazyDESTRunways);
                    // The next-leg list is rebuilt for both a new airport and a cleared one, just
                    // before the timer stops.
                    this.FlightDataController.BuildFLTNextLegList();
                    PerformanceReportLogger.Stop(FlightDataController.FlightSpec.Gufi, PerformanceActionType.ChangeDestinationAirportFromList);
                }
            }
        }
        #endregion

        #region Selected Aircraft Type

        /// <summary>
        /// Plain auto-property: setting it raises no change notification, so a view bound to it
        /// will not see later assignments.
        /// </summary>
        public XElement SelectedAircraftXMLDefinition
        {
            get;
            set;
        }

        #endregion

        #region ADEP
        /// <summary>
        /// The departure airport starts both the destination route and the departure alternate
        /// route, so both are cleared.
        /// </summary>
        private void ClearRoutesConcerningDepartureAirport()
        {
            RouteViewModel.DestinationModel.ClearSelectedAndAvailableRoutes();
            RouteViewModel.DepartureAlternateModel.ClearSelectedAndAvailableRoutes();
        }
        /// <summary>
        /// Only the first alternate's routes depend on that alternate alone.
        /// </summary>
        private void ClearRoutesConcerningAlternate1Airport()
        {
            RouteViewModel.Alternate1Model.ClearSelectedAndAvailableRoutes();
        }
        private void ClearRoutesConcerningAlternate2Airport()
        {
            RouteViewModel.Alternate2Model.ClearSelectedAndAvailableRoutes();
        }
        private void ClearRoutesConcerningDepartureAlternateAirport()
        {
            RouteViewModel.DepartureAlternateModel.ClearSelectedAndAvailableRoutes();
        }
        /// <summary>
        /// The alternate routes start at the destination, so changing it clears the destination
        /// route and both alternate routes.
        /// </summary>
        private void ClearRoutesConcerningDestinationAirport()
        {
            RouteViewModel.DestinationModel.ClearSelectedAndAvailableRoutes();
            RouteViewModel.Alternate1Model.ClearSelectedAndAvailableRoutes();
            RouteViewModel.Alternate2Model.ClearSelectedAndAvailableRoutes();
        }
        /// <summary>
        /// Same sequence as the destination setter, but for the departure airport: routes leaving
        /// it are cleared, the airport is swapped, and runway analysis is reset. The value must be
        /// an AirportValidator at run time or the cast throws.
        /// </summary>
        public NewAirportDisplayItem DepartureAirport
        {
            get
            {
                return ConvertSingleAirportToAirportDisplayItem(user, FlightDataController.DepartureAirport, FlightDataController.Aircraft);
            }
            set
            {
                if (DepartureAirport != value)
                {
                    this.ClearRoutesConcerningDepartureAirport();

                    if (value != null)
                    {
                        FlightDataController.DepartureAirport = (EAirport)((AirportValidator)value).Airport;
                    }
                    else
                    {
                        FlightDataController.DepartureAirport = null;
                    }
                    this.ResetRunwayAnalysis();

                    if (value != null)
                    {
                        // update DESTAirports (as this depends on ADEP) and raise property changed so that grid gets updated
                        this.UpdateSelectedFlightRules();
                        RaisePropertyChanged(() => this.DESTAirports);
                        this.SetTitle();
                    }

                    // update taxi fuel to recommended value
                    FlightDataController.HasUserOverridenDefaultTaxiFuel = false;

                    RaisePropertyChanged(() => IsDepartureSelected);
                    RaisePropertyChanged(() => IsADEPRunwaySelectionEnabled);
                    RaisePropertyChanged(() => ADEPRunways);
                    RaisePropertyChanged(() => LazyADEPRunways);
                    // Rebuilds the next-leg list after any departure change, including clearing
                    // it.
                    this.FlightDataController.BuildFLTNextLegList();
                }
            }
        }
        #endregion
        #region alternate1
        /// <summary>
        /// Changing the first alternate clears only its own routes, stores the new airport or null,
        /// and then refreshes every ALT1-related binding. It does not rebuild the next-leg list
        /// here.
        /// </summary>
        public NewAirportDisplayItem ALT1
        {
            get
            {
                return ConvertSingleAirportToAirportDisplayItem(user, FlightDataController.ALT1, FlightDataController.Aircraft);
            }
            set
            {
                if (ALT1 != value)
                {
                    ClearRoutesConcerningAlternate1Airport();

                    if (value != null)
                    {
                        // The same AirportValidator cast applies as for departure and destination;
                        // null clears the alternate.
                        FlightDataController.ALT1 = (EAirport)((AirportValidator)value).Airport;
                    }
                    else
                    {
                        FlightDataController.ALT1 = null;
                    }

                    this.RaiseAllAlternate1PropertyChangedEvents();
                }
            }
        }
        /// <summary>
        /// Raises notifications for every property that depends on the first alternate, including
        /// its flight level, its runway lists and whether route selection to it is enabled.
        /// </summary>
        private void RaiseAllAlternate1PropertyChangedEvents() {
            RaisePropertyChanged(() => ALT1);
            RaisePropertyChanged(() => FlightlevelAlt1);
            RaisePropertyChanged(() => IsAlternate1Selected);
            RaisePropertyChanged(() => EnableRouteSelectorRouteToAlternate1);
            RaisePropertyChanged(() => IsALT1RunwaySelectionEnabled);
            RaisePropertyChanged(() => ALT1Runways);
            RaisePropertyChanged(() => LazyALT1Runways);
        }
        #endregion
        #endregion
    }
}
