/*
 * Reads a parsed flight-plan record (FLTFile) into an EFlightSpecification, filling landing mass
 * limits, departure time, holding fuel, next-leg data, ballast fuel and the fuel load policy.
 * Before each stage the methods write that stage's error code and text into the shared
 * errorResult, so if a stage fails or sets ErrorOccurred, the result names the stage that was
 * running. A recalculated flight, when one is passed, takes precedence: its estimated departure
 * replaces the record's date and time, and its actual fuel can override the recorded fuel policy.
 * In that case the FLT record itself is changed as well. Numeric text is read through
 * parsePPSDouble, and masses default to pounds unless the aircraft type's weight unit is chosen.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Domain.Aircraft.Entity;
using SelnoTix.Domain.ASFlight.Entity;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling;
using SelnoTix.Domain.ASInterfaces.Enums;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Domain.Aircraft.Entity.Profiles;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASFlight.Entity.FlightSpecification;
using static SelnoTix.Domain.ASFlight.Mediator.MFlightFLTLoader;
using static SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling.FlightSpecificationErrorCode;
using static SelnoTix.Domain.ASFlight.FlightSpecificationErrorHandling.FlightSpecificationErrorResult;
using static SelnoTix.Domain.ASFlight.FlightSpecification.EFlightSpecification;

namespace SelnoTix.Domain.ASFlight.Mediator {
    public partial class MFlightFLTLoader {

        /// <summary>
        /// Fills four landing mass limits, each preceded by its own error code so a failure shows
        /// which limit was being read. The structural limit always ends up set: zero pounds, or the
        /// aircraft type's maximum landing mass when aircraft and type exist. The other three are
        /// set only when their record text is present and parses; otherwise they keep their
        /// existing values.
        /// </summary>
        private void InitializeAircraftLandingMassLimit(FLTFile FLT, EFlightSpecification flightSpec, ref FlightSpecificationErrorResult errorResult) {
            SetErrorResultErrorCodeAndErrorString(ref errorResult, ErrorInitializingLandingMassLimitStructural, FlightSpecificationErrorTexts.ErrorInitializingLandingMassLimitStructural);
            // Zero-pound default so the structural limit is never left unset when the aircraft or
            // its type is null.
            flightSpec.LandingMassLimitStructural = ASMass.Create(0, new Pound());
            if (flightSpec.Aircraft != null && flightSpec.Aircraft.Type != null) {
                flightSpec.LandingMassLimitStructural = flightSpec.Aircraft.Type.MaxLandingMass;
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult, ErrorInitializingLandingMassLimitCBUploaded, FlightSpecificationErrorTexts.ErrorInitializingLandingMassLimitCBUploaded);
            // Record limits are taken as pounds whatever the aircraft's weight unit.
            if (FLT.LandingMassLimit != null && parsePPSDouble(FLT.LandingMassLimit, out Double tmpDouble)) {
                flightSpec.LandingMassLimitCBUploaded = ASMass.Create(tmpDouble, new Pound());
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult, ErrorInitializingLandingMassLimitUserSpecified, FlightSpecificationErrorTexts.ErrorInitializingLandingMassLimitUserSpecified);
            if (FLT.LandingMassLimitUserSpecified != null && parsePPSDouble(FLT.LandingMassLimitUserSpecified, out tmpDouble)) {
                flightSpec.LandingMassLimitUserSpecified = ASMass.Create(tmpDouble, new Pound());
            }

            SetErrorResultErrorCodeAndErrorString(ref errorResult, ErrorInitializingLandingMassLimitRunwayAnalysis, FlightSpecificationErrorTexts.ErrorInitializingLandingMassLimitRunwayAnalysis);
            if (FLT.LandingMassLimitRunwayAnalysis != null && parsePPSDouble(FLT.LandingMassLimitRunwayAnalysis, out tmpDouble)) {
                flightSpec.LandingMassLimitRunwayAnalysis = ASMass.Create(tmpDouble, new Pound());
            }
        }

        /// <summary>
        /// Sets DepartureTime either from the recalculated flight or by combining the record's
        /// date-of-flight (DOF) and scheduled time (STD) strings. On any failure it sets
        /// ErrorOccurred and returns, leaving DepartureTime unchanged and errorResult carrying the
        /// code of the stage that failed.
        /// </summary>
        private void InitializeSTD(FLTFile FLT, EFlightSpecification flightSpec, IERecalcFlightSpecification recalcFlight, ref FlightSpecificationErrorResult errorResult) {

            // A recalculated estimate wins only if it is later than DateTime.MinValue; a default
            // DateTime falls through to the record.
            if (recalcFlight != null && recalcFlight.EstimatedTimeOfDeparture > DateTime.MinValue) {
                flightSpec.DepartureTime = recalcFlight.EstimatedTimeOfDeparture;
            } else {

                ASLog log = (ASLogManager.Instance).GetLogger(typeof(MFlightFLTLoader));
                log.DebugFormat("FLT: DOF of flight is: {0} and STD is: {1}", FLT.DOF, FLT.STD);
                // Both strings are required. This check runs before any error code is set here, so
                // the code left in errorResult is whatever the previous stage wrote.
                if (string.IsNullOrEmpty(FLT.STD) || string.IsNullOrEmpty(FLT.DOF)) {
                    errorResult.ErrorOccurred = true;
                    return;
                }

                SetErrorResultErrorCodeAndErrorString(ref errorResult, ErrorReadingFLTDOF, FlightSpecificationErrorTexts.ErrorReadingFLTDOF);
                int dofNumber;
                // Whole-string integer checks on DOF and STD. Both must pass before any substrings
                // are read below.
                if (!int.TryParse(FLT.DOF, out dofNumber)) {
                    errorResult.ErrorOccurred = true;
                    return;
                }

                SetErrorResultErrorCodeAndErrorString(ref errorResult, ErrorReadingFLTSTD, FlightSpecificationErrorTexts.ErrorReadingFLTSTD);
                int stdNumber;
                if (!int.TryParse(FLT.STD, out stdNumber)) {
                    errorResult.ErrorOccurred = true;
                    return;
                }

                // Might be unprecise but good enough until FLTFile and Load FLT has been reworked to keep DOF and Time Seperated
                if (FLT.DOF.Length == 8) {
                    int year = 0;
                    // Year, month and day come from fixed positions. STD is read as hours in its
                    // first two characters and minutes in the next two, so "0930" gives 09:30 with
                    // seconds zero.
                    int.TryParse(FLT.DOF.Substring(0, 4), out year);
                    int month = 0;
                    int.TryParse(FLT.DOF.Substring(4, 2), out month);
                    int day = 0;
                    int.TryParse(FLT.DOF.Substring(6, 2), out day);
                    int hour = int.Parse(FLT.STD.Substring(0, 2));
                    int minute = int.Parse(FLT.STD.Substring(2, 2));
                    flightSpec.DepartureTime = new DateTime(year, month, day, hour, minute, 0);
                    log.DebugFormat("STD set to: {0}", flightSpec.DepartureTime.ToShortDateString());
                } else if (FLT.DOF.Length == 4) {
                    log.DebugFormat("Setting STD!");
                    // A four-character DOF has no year, so month and day come from the first and
                    // last two characters.
                    int month = int.Parse(FLT.DOF.Substring(0, 2));
                    int day = int.Parse(FLT.DOF.Substring(2, 2));
                    int year = 0;
                    // A January date read while the UTC clock is in December is taken as next
                    // year; any other month uses the current UTC year.
                    if (DateTime.UtcNow.Month == 12 && month == 1)
                        year = DateTime.UtcNow.Year + 1;
                    else
                        year = DateTime.UtcNow.Year;
                    int hour = int.Parse(FLT.STD.Substring(0, 2));
                    int minute = int.Parse(FLT.STD.Substring(2, 2));
                    log.DebugFormat("Setting STD. Found year {0} month {1} day {2} hour {3} minute {4}", year, month, day, hour, minute);
                    flightSpec.DepartureTime = new DateTime(year, month, day, hour, minute, 0);
                    log.DebugFormat("DepartureTime: {0}", flightSpec.DepartureTime.ToString());
                } else {
                    // DOF lengths other than 4 or 8 are rejected as an error.
                    log.Warning("Unable to set STD!");
                    errorResult.ErrorOccurred = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the holding fuel specification, next-leg fuel, ballast fuel and the FuelPolicy
        /// from the record. The steps run in a fixed order: first the next-leg mode and tankering
        /// flag, then company or next-leg fuel, then holding fuel. The holding cruise profile is
        /// initialized before the record's holding overrides, and an error there stops the method.
        /// The fuel policy is built only when the policy code and value both parse.
        /// </summary>
        private void InitializeFuelAndFuelPolicy(FLTFile FLT, EFlightSpecification flightSpec, FlightListSource source, IERecalcFlightSpecification recalcFlight, ref FlightSpecificationErrorResult errorResult) {
            Double fuelPolicyValue;
            int fuelPolicyCode;
            // Masses built with `units` are in pounds unless the flight comes from the scheduled
            // list and has an aircraft; then the type's weight unit is used.
            IMassUnit units = new Pound();
            if (source == FlightListSource.Scheduled_Flights) {
                if (flightSpec != null && flightSpec.Aircraft != null) {
                    units = flightSpec.Aircraft.Type.WeightUnit;
                }
            }

            ASLog log = (ASLogManager.Instance).GetLogger(typeof(MFlightFLTLoader));
            log.DebugFormat("Fuelpolicycode: {0}, value: {1}", FLT.FuelPolicyCode, FLT.FuelPolicyValue);

            NextLegFuelPolicySettings useNextLeg;
            List<string> parsedTempNextLegList = null;
            double parsedMinReqFuel_Next = 0;
            double parsedActFuel_Next = 0;
            SelnoTix.Domain.ASInterfaces.Enums.NextLegFuelPolicySettings lNextLegFuelPolicy;
            // "NEXTLEG" maps to UseNextLeg, "NEXTLEGC" to UseNextLegAndReduce, and any other text
            // disables next-leg fuel.
            if (FLT.NextLegFuelPolicy.Equals("NEXTLEG")) {
                lNextLegFuelPolicy = NextLegFuelPolicySettings.UseNextLeg;
            } else if (FLT.NextLegFuelPolicy.Equals("NEXTLEGC")) {
                lNextLegFuelPolicy = NextLegFuelPolicySettings.UseNextLegAndReduce;
            } else {
                lNextLegFuelPolicy = NextLegFuelPolicySettings.DontUseNextLeg;
            }

            useNextLeg = lNextLegFuelPolicy;

            Boolean useTankering = UseTankeringDependingNextLegMinReqFuel(FLT);

            ASMass parsedCompanyFuel = ASMass.Create();
            // Company fuel and next-leg data are read only if company fuel text is present or
            // tankering applies. When next-leg mode or tankering is active, the next-leg data is
            // taken and company fuel is ignored. Otherwise company fuel alone is parsed, in
            // pounds.
            if (!string.IsNullOrWhiteSpace(FLT.CompanyFuel) || useTankering == true) {
                if (useNextLeg != NextLegFuelPolicySettings.DontUseNextLeg || useTankering == true) {
                    if ((FLT.FLTNextLegList != null) && (FLT.FLTNextLegList.Count > 0)) {
                        List<string> tempNextLegList = new List<string>();
                        // Each next-leg entry is turned back into its record line text for the
                        // next-leg specification built later.
                        foreach (PPSFLTNextLeg el in FLT.FLTNextLegList) {
                            tempNextLegList.Add(el.ToFLTLine());
                        }
                        parsedTempNextLegList = tempNextLegList;
                    }
                    if (string.IsNullOrWhiteSpace(FLT.NextLegMinReqFuel) == false) {
                        // The parse result is not checked, so the out value is stored whether or
                        // not parsing succeeded.
                        parsePPSDouble(FLT.NextLegMinReqFuel, out double minReqFuel_next);
                        parsedMinReqFuel_Next = minReqFuel_next;
                    }
                    if (string.IsNullOrWhiteSpace(FLT.NextLegActFuel) == false) {
                        parsePPSDouble(FLT.NextLegActFuel, out double actFuel_next);
                        parsedActFuel_Next = actFuel_next;
                    }
                } else {
                    Double companyFuel = 0;
                    if (parsePPSDouble(FLT.CompanyFuel, out companyFuel))
                        parsedCompanyFuel = ASMass.Create<Pound>(companyFuel);
                }
            }

            // Starts from a theoretic fuel-flow profile. The record's holding type below overrides
            // it only when present.
            flightSpec.HoldingFuelSpecification = new EHoldingFuelSpecification() { HoldingFuelType = new EAircraftHoldingProfileV2() { FuelFlowProfile = FuelFlowProfile.TheoreticProfile } };
            // Runs before the holding overrides; if it reports an error, no policy, next-leg or
            // ballast data is set.
            InitializeHoldingFuelCruiseProfile(FLT, flightSpec, ref errorResult);
            if (errorResult.ErrorOccurred) {
                return;
            }

            if (!string.IsNullOrEmpty(FLT.HoldingType)) {
                flightSpec.HoldingFuelSpecification.HoldingFuelType.FuelFlowProfile = EAircraftHoldingProfileV2.TranslateFromFLT(FLT.HoldingType);
            }

            if (!string.IsNullOrEmpty(FLT.HoldingSpecification)) {
                // Plus signs are removed from the holding specification text.
                flightSpec.HoldingFuelSpecification.HoldingSpecification = FLT.HoldingSpecification.Replace("+", "");
            }

            if (!string.IsNullOrEmpty(FLT.HoldingFuelManuel)) {
                double tmpHoldingFuelManuel = 0;
                if (parsePPSDouble(FLT.HoldingFuelManuel, out tmpHoldingFuelManuel)) {
                    flightSpec.HoldingFuelSpecification.HoldingFuelManuel = ASMass.Create<Pound>(tmpHoldingFuelManuel);
                }
                // The manual flag follows whether a manual holding mass is set, not whether this
                // parse succeeded.
                if (flightSpec.HoldingFuelSpecification.HoldingFuelManuel != null) {
                    flightSpec.HoldingFuelSpecification.IsFuelManuel = true;
                }
            }

            if (!string.IsNullOrWhiteSpace(FLT.NextLegFuel)) {
                double nextLegFuel = 0;
                if (parsePPSDouble(FLT.NextLegFuel, out nextLegFuel)) {
                    // Next-leg fuel uses the aircraft type's weight unit directly rather than
                    // `units`.
                    flightSpec.NextLegFuel = ASMass.Create(nextLegFuel, flightSpec.Aircraft.Type.WeightUnit);
                }
            }

            if (!string.IsNullOrWhiteSpace(FLT.FuelPolicyCode)) {
                // A policy is built only when both the value and the code parse. If the code is
                // present but either parse fails, no FuelPolicy is set.
                if (parsePPSDouble(FLT.FuelPolicyValue, out fuelPolicyValue) && int.TryParse(FLT.FuelPolicyCode, out fuelPolicyCode)) {
                    ASMass tmpMass = ASMass.Create(fuelPolicyValue, units);

                    // With a recalculated flight, its actual fuel decides the policy in this
                    // order. Zero pounds means MinFuel. A value equal to the rounded total tank
                    // capacity means MaxFuel with a zero mass. A value that differs from the
                    // record's rounded actual fuel means Manual with the recalculated mass.
                    // Otherwise the recorded code stands. Each override clears the record's code
                    // and minimum gain/loss and writes a comment back into FLT.
                    if (recalcFlight != null) {
                        if (recalcFlight.ActualFuel.Equals(ASMass.Create<Pound>(0))) {
                            fuelPolicyCode = (int)FuelLoadPolicyType.MinFuel;
                            FLT.FuelPolicyCode = null;
                            FLT.MinimumGainLoss = null;
                            FLT.FuelPolicyComment = "Min Fuel";
                        } else {
                            ASMass tempmass = ASMass.Create<Pound>(0);
                            if (flightSpec.AircraftState != null) {
                                // Capacity is rounded in `units` so it can match a whole-number
                                // actual fuel. Without an aircraft state the comparison is against
                                // zero pounds.
                                tempmass = ASMass.Create(Math.Round(flightSpec.AircraftState.Structure.FuelTankList.TotalFuelCapacity().In(units)), units);
                            }
                            if (recalcFlight.ActualFuel.Equals(tempmass)) {
                                fuelPolicyCode = (int)FuelLoadPolicyType.MaxFuel;
                                tmpMass = ASMass.Create<Pound>(0);
                                FLT.FuelPolicyCode = null;
                                FLT.MinimumGainLoss = null;
                                FLT.FuelPolicyComment = "Max Fuel";
                            } else {
                                if (!parsePPSDouble(FLT.ActualFuel, out double actualFuel)) {
                                    actualFuel = 0;
                                }
                                // An unreadable record actual fuel counts as zero, so any nonzero
                                // recalculated fuel reaching here becomes Manual.
                                ASMass tmpActualMass = ASMass.Create(Math.Round(actualFuel), units);
                                if (!recalcFlight.ActualFuel.Equals(tmpActualMass)) {
                                    fuelPolicyCode = (int)FuelLoadPolicyType.Manual;
                                    FLT.FuelPolicyCode = null;
                                    FLT.MinimumGainLoss = null;
                                    FLT.FuelPolicyComment = "Manual Fuel";
                                    tmpMass = recalcFlight.ActualFuel;
                                }
                            }
                        }
                    }

                    FuelLoadPolicyType fuelLoadPolicyType;
                    // Maps record codes to policy types: 2 and 6 both become Manual, and any code
                    // outside 0 to 7 falls back to MinFuel. Overridden codes from the
                    // recalculation pass through the same switch.
                    switch (fuelPolicyCode) {
                        case 0:
                            fuelLoadPolicyType = FuelLoadPolicyType.MinFuel;
                            break;
                        case 1:
                            fuelLoadPolicyType = FuelLoadPolicyType.MinISA;
                            break;
                        case 2:
                            fuelLoadPolicyType = FuelLoadPolicyType.Manual;
                            break;
                        case 3:
                            fuelLoadPolicyType = FuelLoadPolicyType.Computed;
                            break;
                        case 4:
                            fuelLoadPolicyType = FuelLoadPolicyType.MinWithoutNextLeg;
                            break;
                        case 5:
                            fuelLoadPolicyType = FuelLoadPolicyType.Combination;
                            break;
                        case 6:
                            fuelLoadPolicyType = FuelLoadPolicyType.Manual;
                            break;
                        case 7:
                            fuelLoadPolicyType = FuelLoadPolicyType.MaxFuel;
                            break;
                        default:
                            fuelLoadPolicyType = FuelLoadPolicyType.MinFuel;
                            break;
                    }
                    // The policy is created without next-leg use; next-leg mode is attached
                    // further down only when it or tankering is active.
                    var fuelPolicy = EFuelPolicyFactory.CreateFuelPolicy(fuelLoadPolicyType, tmpMass, parsedCompanyFuel, NextLegFuelPolicySettings.DontUseNextLeg);

                    flightSpec.FuelPolicy = fuelPolicy;

                    Double tmpBallastFuelMass = 0;
                    // A blank ballast value leaves zero, so BallastFuel is always set, in `units`.
                    if (!string.IsNullOrWhiteSpace(FLT.BallastFuel))
                        parsePPSDouble(FLT.BallastFuel, out tmpBallastFuelMass);
                    flightSpec.BallastFuel = ASMass.Create(tmpBallastFuelMass, units);

                    // After a recalculation override the minimum gain/loss was cleared above, so
                    // the factory's value is kept.
                    if (!string.IsNullOrEmpty(FLT.MinimumGainLoss)) {
                        int minGainLasInT;
                        if (int.TryParse(FLT.MinimumGainLoss, out minGainLasInT)) {
                            fuelPolicy.MinimumGainLoss = minGainLasInT;
                        }
                    }

                    if (!string.IsNullOrEmpty(FLT.FuelPolicyComment)) {
                        flightSpec.FuelPolicy.Comment = FLT.FuelPolicyComment;
                    }

                    if (!string.IsNullOrEmpty(FLT.FuelPolicyCode)) {
                        FuelLoadPolicyType policyType = flightSpec.FuelPolicy.PolicyType;
                        int policyCode = ((int)flightSpec.FuelPolicy.PolicyType);
                        int.TryParse(FLT.FuelPolicyCode, out policyCode);
                        if (Enum.IsDefined(typeof(FuelLoadPolicyType), policyCode)) {
                            Enum.TryParse(FLT.FuelPolicyCode, out policyType);
                        }
                    }
                    // The next-leg specification uses the values gathered earlier, in pounds. If
                    // that block did not run, the list stays null and both fuels stay zero.
                    if (useNextLeg != NextLegFuelPolicySettings.DontUseNextLeg || useTankering == true) {
                        flightSpec.FuelPolicy.NextLegFuelPolicy = useNextLeg;
                        flightSpec.NextLegSpecification = new EFLTNextLegFlightSpecification(parsedTempNextLegList, ASMass.Create<Pound>(parsedMinReqFuel_Next), ASMass.Create<Pound>(parsedActFuel_Next));
                    }

                    log.DebugFormat("Parsed Fuel Policy in flight spec is: {0} with value {1}", flightSpec.FuelPolicy.PolicyType.ToString(), flightSpec.FuelPolicy.Mass.ToString());
                }
            }
            else {
                // With no policy code, a MinFuel policy with an empty mass is created to carry the
                // company fuel. The guard compares the parsed company fuel against a new empty
                // mass.
                if (parsedCompanyFuel != ASMass.Create()) {
                    flightSpec.FuelPolicy = EFuelPolicyFactory.CreateFuelPolicy(FuelLoadPolicyType.MinFuel, ASMass.Create(), parsedCompanyFuel, NextLegFuelPolicySettings.DontUseNextLeg);
                }
            }
        }

        /// <summary>
        /// Tankering applies only when both the policy code and the minimum gain/loss parse as
        /// integers, the code equals MaxFuel's integer value, and the gain/loss is positive. For
        /// example, a gain/loss of "0" or "-5" returns false even with the MaxFuel code.
        /// </summary>
        private Boolean UseTankeringDependingNextLegMinReqFuel(FLTFile FLT) {
            int iFuelPolicyCode = 0;
            int iBlockGainLossLBS = 0;

            if (!string.IsNullOrWhiteSpace(FLT.FuelPolicyCode) && int.TryParse(FLT.FuelPolicyCode, out iFuelPolicyCode)
                && !string.IsNullOrEmpty(FLT.MinimumGainLoss) && int.TryParse(FLT.MinimumGainLoss, out iBlockGainLossLBS)) {

                if (iFuelPolicyCode == (int)FuelLoadPolicyType.MaxFuel && iBlockGainLossLBS > 0) {

                    return true;
                }
            }

            return false;
        }
    }
}
