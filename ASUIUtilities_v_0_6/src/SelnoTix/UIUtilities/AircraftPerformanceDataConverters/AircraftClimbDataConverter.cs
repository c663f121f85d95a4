/*
 * Turns domain climb profiles into viewer climb profile data, rebuilding every weight and ISA grid
 * cell from a few reference rows rather than copying the profile's own values. For each profile,
 * ConvertClimbProfile first sets shared instance state: the three heaviest weights, a base table
 * of heaviest-weight ISA 0 rows, an extended table of ISA-deviation and lighter-weight rows, and
 * ISA 0 time arrays for the second and third weights. ConvertPerformanceData then reads that state
 * for every cell. GetClimbTime interpolates a base time by flight level and scales it by
 * temperature and weight factors, and GetClimbPerformanceData looks that time up in the base table
 * to interpolate fuel and distance. The state is overwritten per profile, so it must be set before
 * any cell is computed and holds only for the profile being converted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Utility.ASUnits;

namespace SelnoTix.UIUtilities.AircraftPerformanceDataConverters
{
    public class AircraftClimbDataConverter : AircraftPerformanceDataConverter
    {
        #region Properties

        /// <summary>
        /// Reference table with one row per ISA 0 point at MaxWeight, ascending by flight level;
        /// GetClimbTime and GetClimbPerformanceData index it by position, so its row order carries
        /// meaning.
        /// </summary>
        private List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> BasePerformanceData { get; set; }
        /// <summary>
        /// Rows in three consecutive blocks: MaxWeight at each non-zero ISA deviation, then Weight2
        /// at ISA 0, then Weight3 at ISA 0, each block ascending by flight level.
        /// </summary>
        private List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> ExtendedPerformanceData { get; set; }
        private Utility.ASUnits.ASMass.ASMass MaxWeight { get; set; }
        /// <summary>
        /// Second and third heaviest weights, or ASMass.Zero when the profile has fewer weights.
        /// </summary>
        private Utility.ASUnits.ASMass.ASMass Weight2 { get; set; }
        private Utility.ASUnits.ASMass.ASMass Weight3 { get; set; }
        /// <summary>
        /// ISA 0 climb times for Weight2 and Weight3 in extended-table order, truncated to whole
        /// minutes by the int cast, e.g. 7.8 becomes 7.
        /// </summary>
        private int[] ClimbTimes_Isa0_Weight2 { get; set; }
        private int[] ClimbTimes_Isa0_Weight3 { get; set; }

        #endregion

        #region ClimbProfiles

        public List<AircraftViewer.ClimbProfiles.AircraftViewerClimbProfileData> ConvertClimbProfiles(Domain.Aircraft.EAircraftClimbProfileList climbProfileList, double aircraftFuelDeviation, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            var climbProfilesList = new List<AircraftViewer.ClimbProfiles.AircraftViewerClimbProfileData>();

            // A null or empty list gives an empty result; OfType below also drops elements that
            // are null or not EAircraftClimbProfile.
            if (climbProfileList is null || !climbProfileList.Any())
            {
                return climbProfilesList;
            }
            foreach (var climbProfile in climbProfileList.OfType<Domain.Aircraft.EAircraftClimbProfile>())
            {
                var newClimbProfile = ConvertClimbProfile(climbProfile, aircraftFuelDeviation, aircraftWeightUnit);
                if (newClimbProfile != null)
                {
                    climbProfilesList.Add(newClimbProfile);
                }
            }
            return climbProfilesList;
        }
        private AircraftViewer.ClimbProfiles.AircraftViewerClimbProfileData ConvertClimbProfile(Domain.Aircraft.EAircraftClimbProfile climbProfile, double aircraftFuelDeviation, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            if (climbProfile is null)
            {
                return null;
            }
            // Sorted heaviest first; First throws InvalidOperationException if the profile has no
            // weights. With weights 6000, 10000 and 8000 lb, MaxWeight is 10000, Weight2 8000 and
            // Weight3 6000.
            var weights = climbProfile.GetWeights().OrderByDescending(w => w.InPounds()).ToList();

            MaxWeight = weights.First();
            Weight2 = weights.Count > 1 ? weights.Skip(1).First() : Utility.ASUnits.ASMass.ASMass.Zero;
            Weight3 = weights.Count > 2 ? weights.Skip(2).First() : Utility.ASUnits.ASMass.ASMass.Zero;

            // These four assignments must stay in this order and precede ConvertPerformanceData:
            // the extended table uses the weights, the time arrays read the extended table, and
            // every derived cell reads all of them.
            BasePerformanceData = GetBasePerformanceData(climbProfile, aircraftWeightUnit);
            ExtendedPerformanceData = GetExtendedPerformanceData(climbProfile, aircraftWeightUnit);
            ClimbTimes_Isa0_Weight2 = GetExtendedClimbTimesByWeightAndIsa(ExtendedPerformanceData, Weight2, 0);
            ClimbTimes_Isa0_Weight3 = GetExtendedClimbTimesByWeightAndIsa(ExtendedPerformanceData, Weight3, 0);

            // Weights are passed in the profile's own order here, whereas the performance rows
            // come out lightest weight first.
            var newClimbProfile = new AircraftViewer.ClimbProfiles.AircraftViewerClimbProfileData
            {
                Id = climbProfile.Id,
                Name = climbProfile.Name,
                FlightLevels = ConvertFlightlevels(climbProfile.GetDefinedFlightLevels()),
                Weights = ConvertWeights(climbProfile.GetWeights(), aircraftWeightUnit),
                ISAPoints = ConvertISAPoints(climbProfile.GetISAPoints()),
                PerformanceData = ConvertPerformanceData(climbProfile, aircraftFuelDeviation, aircraftWeightUnit)

            };
            return newClimbProfile;
        }
        private List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> ConvertPerformanceData(Domain.Aircraft.EAircraftClimbProfile climbProfile, double aircraftFuelDeviation, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            var perfomanceDataList = new List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData>();
            // Cells are emitted weight-major: all ISA points for the lightest weight, ordered by
            // deviation then flight level, before the next weight.
            var weights = climbProfile.GetWeights().OrderBy(w => w.InPounds());
            var isaPoints = climbProfile.GetISAPoints().OrderBy(i => i.TemperatureDeriviation).ThenBy(i => i.FlightLevel.Level);

            foreach (var weight in weights)
            {
                foreach (var isaPoint in isaPoints)
                {
                    var newPerfomanceData = ConvertPerformanceData(weight, isaPoint.TemperatureDeriviation, isaPoint.FlightLevel, BasePerformanceData, ExtendedPerformanceData, aircraftFuelDeviation, aircraftWeightUnit);
                    // Only the heaviest weight at ISA 0 has all three values editable; time alone
                    // is also editable on any cell that is at the heaviest weight or at ISA 0.
                    newPerfomanceData.IsTimeEditable = IsTimeEditable(weight, isaPoint.TemperatureDeriviation);
                    newPerfomanceData.IsFuelEditable = IsFuelEditable(weight, isaPoint.TemperatureDeriviation);
                    newPerfomanceData.IsDistanceEditable = IsDistanceEditable(weight, isaPoint.TemperatureDeriviation);
                    perfomanceDataList.Add(newPerfomanceData);
                }
            }
            return perfomanceDataList;

        }
        private bool IsTimeEditable(Utility.ASUnits.ASMass.ASMass weight, int isaTemperatureDeviation)
        {
            return weight == MaxWeight || isaTemperatureDeviation == 0;
        }
        private bool IsFuelEditable(Utility.ASUnits.ASMass.ASMass weight, int isaTemperatureDeviation)
        {
            return weight == MaxWeight && isaTemperatureDeviation == 0;
        }
        private bool IsDistanceEditable(Utility.ASUnits.ASMass.ASMass weight, int isaTemperatureDeviation)
        {
            return weight == MaxWeight && isaTemperatureDeviation == 0;
        }
        private List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> GetBasePerformanceData(Domain.Aircraft.EAircraftClimbProfile climbProfile, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            var basePerformanceData = new List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData>();

            // Each ISA 0 point is read straight from the profile at MaxWeight, so this table holds
            // the profile's own values, not derived ones.
            var isaPointsAtISA0 = climbProfile.GetISAPoints().Where(i => i.TemperatureDeriviation == 0).OrderBy(i => i.FlightLevel);
            foreach (var isaPoint in isaPointsAtISA0)
            {
                var performance = climbProfile.GetPerformanceData(MaxWeight, isaPoint);
                var newPerformanceData = ConvertPerformanceData(performance, isaPoint.TemperatureDeriviation, MaxWeight, isaPoint.FlightLevel, aircraftWeightUnit);
                basePerformanceData.Add(newPerformanceData);
            }
            return basePerformanceData;
        }
        private List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> GetExtendedPerformanceData(Domain.Aircraft.EAircraftClimbProfile climbProfile, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            var extendedPerformanceData = new List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData>();

            // Block one covers every non-zero deviation at MaxWeight; CalculateTemperatureFactor
            // later picks the largest and smallest deviations found in this table.
            var isaPointsNotAtISA0 = climbProfile.GetISAPoints().Where(i => i.TemperatureDeriviation != 0).OrderBy(i => i.FlightLevel);
            foreach (var isaPoint in isaPointsNotAtISA0)
            {
                var performance = climbProfile.GetPerformanceData(MaxWeight, isaPoint);
                var newPerformanceData = ConvertPerformanceData(performance, isaPoint.TemperatureDeriviation, MaxWeight, isaPoint.FlightLevel, aircraftWeightUnit);
                extendedPerformanceData.Add(newPerformanceData);
            }

            // The variable is reused, now for the ISA 0 points; blocks two and three read them at
            // Weight2 and Weight3, and the extra ISA 0 filter in block three keeps the same
            // points.
            isaPointsNotAtISA0 = climbProfile.GetISAPoints().Where(i => i.TemperatureDeriviation == 0).OrderBy(i => i.FlightLevel);
            foreach (var isaPoint in isaPointsNotAtISA0)
            {
                var performance = climbProfile.GetPerformanceData(Weight2, isaPoint);
                var newPerformanceData = ConvertPerformanceData(performance, isaPoint.TemperatureDeriviation, Weight2, isaPoint.FlightLevel, aircraftWeightUnit);
                extendedPerformanceData.Add(newPerformanceData);
            }
            var pointsOnIsa0 = isaPointsNotAtISA0.Where(i => i.TemperatureDeriviation == 0);
            foreach (var isaPoint in pointsOnIsa0)
            {
                var performance = climbProfile.GetPerformanceData(Weight3, isaPoint);
                var newPerformanceData = ConvertPerformanceData(performance, isaPoint.TemperatureDeriviation, Weight3, isaPoint.FlightLevel, aircraftWeightUnit);
                extendedPerformanceData.Add(newPerformanceData);
            }
            return extendedPerformanceData;
        }
        /// <summary>
        /// Maps one domain result to a viewer row, converting time to minutes and distance to
        /// nautical miles.
        /// </summary>
        private AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData ConvertPerformanceData(Domain.ASInterfaces.EntityInterfaces.IEAircaftClimbPerformance climbPerformance, int isaDeviation, Utility.ASUnits.ASMass.ASMass weight, Utility.ASUnits.Pressure.ASFlightLevel flightLevel, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            return CreatePerformanceData(isaDeviation, weight, 
                flightLevel.Level, climbPerformance.ClimbTime.InMinutes(),
                climbPerformance.ClimbFuel, climbPerformance.DistanceCovered.InNauticalMiles(),
                aircraftWeightUnit);

        }
        /// <summary>
        /// Weight and fuel are both expressed in aircraftWeightUnit, so Fuel.Value of base rows is
        /// later read back in that unit; distance is rounded to whole nautical miles away from
        /// zero, e.g. 12.5 becomes 13 and 12.4 becomes 12, while time keeps its fraction.
        /// </summary>
        private AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData CreatePerformanceData(int isaDeviation, Utility.ASUnits.ASMass.ASMass weight, int flightLevel, double climbTimeInMinutes, Utility.ASUnits.ASMass.ASMass climbFuel, double climbDistanceInNm, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            var perfomanceData = new AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData
            {
                IsaDeviation = isaDeviation,
                Weight = new AircraftViewer.Utilities.AircraftdataWeight(weight.In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit)),
                Flightlevel = new AircraftViewer.Utilities.AircraftdataFlightlevel(flightLevel),
                ClimbTimeInMinutes = climbTimeInMinutes,
                Fuel = new AircraftViewer.Utilities.AircraftdataWeight(climbFuel.In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit)),
                DistanceInNM = (int)Math.Round(climbDistanceInNm, 0, MidpointRounding.AwayFromZero),
            };
            return perfomanceData;
        }
        private AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData ConvertPerformanceData(Utility.ASUnits.ASMass.ASMass weight, int isaDeviation, Utility.ASUnits.Pressure.ASFlightLevel flightLevel, List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> basePerformanceData, List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> extendedPerformanceData, double aircraftFuelDeviation, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            // The time is derived first; fuel and distance are then found from the base table at
            // that time, not at the requested flight level.
            double climbtime = GetClimbTime(basePerformanceData, extendedPerformanceData, flightLevel.Level, isaDeviation, weight);
            return GetClimbPerformanceData(basePerformanceData, climbtime, weight, isaDeviation, flightLevel.Level, aircraftFuelDeviation, aircraftWeightUnit);
        }
        private double GetClimbTime(List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> basePerformanceData, List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> extendedPerformanceData, int climbfl, int climbtemp, Utility.ASUnits.ASMass.ASMass climbweight)
        {
            // ClimbTime
            var flightLevels = basePerformanceData.Select(p => p.Flightlevel.Level).Distinct().OrderBy(f => f).ToList();


            // FindClosestFlightLevelIndex and CalculateFraction give an index and fraction into
            // the distinct base flight levels; the same pair is reused for the extended and weight
            // time arrays, which relies on those arrays listing the same flight levels in the same
            // order.
            int tascx = AircraftConfiguration.Converters.InterpolationHelper.FindClosestFlightLevelIndex(flightLevels, climbfl);
            var fract = AircraftConfiguration.Converters.InterpolationHelper.CalculateFraction(flightLevels, climbfl, tascx);
            // Reads base rows tascx and tascx + 1, so the base table must have one row per
            // distinct flight level for the index to line up.
            var climbTime = InterpolateClimbTime(basePerformanceData, fract, tascx);
            // stdTime keeps the unscaled ISA 0 heaviest-weight time; nothing changes climbTime
            // before the factors, so both time arguments to CalculateWeightFactor are equal here.
            double stdTime = climbTime;

            double tempFactor = CalculateTemperatureFactor(extendedPerformanceData, climbtemp, tascx, fract, climbTime);

            // Both factors are ratios to the base time and are multiplied, e.g. base 10 min with
            // temperature factor 1.1 and weight factor 0.9 gives 10 × 0.9 × 1.1 = 9.9 min; at ISA
            // 0 the temperature factor is 1, and at MaxWeight the weight slope is multiplied by a
            // zero difference.
            double wtfac = CalculateWeightFactor(climbweight, tascx, fract, climbTime, stdTime);

            // setting value
            climbTime *= wtfac * tempFactor;

            return climbTime;
        }
        private AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData GetClimbPerformanceData(List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> basePerformanceData, double climbTime, Utility.ASUnits.ASMass.ASMass weight, int isaDeviation, int flightLevel, double aircraftFuelDeviation, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            double fuel = 0.0;
            double distance = 0.0;
            int dummy = 0;

            // Scans at most nine segments of the base table for the first whose upper row's time
            // reaches climbTime; it also stops at index 8, or when the next row is missing or has
            // flight level 0 (dummy set), so a break always happens. Example: times 0, 5 and 10
            // min with climbTime 7 stop at index 1 with fraction (7 - 5) / (10 - 5) = 0.4.
            for (int index = 0; index < 9; index++)
            {
                if (index + 1 >= basePerformanceData.Count || basePerformanceData[index + 1].Flightlevel.Level == 0)
                {
                    dummy = 1;
                }
                if (index == 8 || dummy == 1 || basePerformanceData[index + 1].ClimbTimeInMinutes >= climbTime)
                {
                    var fract = GetClimbTimeFraction(climbTime, basePerformanceData, index);

                    // Fuel and distance use the same fraction, so they follow time linearly
                    // between the two rows; a fraction above 1 at index 8 extrapolates past row 9.
                    fuel = InterpolateFuel(basePerformanceData, fract, index);
                    distance = InterpolateDistance(basePerformanceData, fract, index);
                    // Scales fuel by the aircraft fuel deviation as a percentage, e.g. a
                    // deviation of 5 gives 105 / 100 = 1.05 times the table fuel.
                    fuel = (100.0 + aircraftFuelDeviation) / 100.0 * fuel;

                    // A zero time forces distance to zero, but fuel keeps its interpolated and
                    // scaled value.
                    if (climbTime == 0)
                    {
                        distance = 0;
                        climbTime = 0;
                    }
                    break;
                }
            }
            // Fuel was interpolated from values already in aircraftWeightUnit, so it is wrapped in
            // that same unit.
            return CreatePerformanceData(isaDeviation, weight, flightLevel, climbTime, Utility.ASUnits.ASMass.ASMass.Create(fuel, aircraftWeightUnit), distance, aircraftWeightUnit);
        }
        private double GetClimbTimeFraction(double climbTime, List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> basePerformanceData, int index)
        {
            // Without an upper row the segment collapses onto the current row, and fraction 1
            // selects that row's values.
            if (index + 1 >= basePerformanceData.Count)
            {
                return 1.0;
            }
            return (climbTime - basePerformanceData[index].ClimbTimeInMinutes) / (basePerformanceData[index + 1].ClimbTimeInMinutes - basePerformanceData[index].ClimbTimeInMinutes);
        }
        private double CalculateTemperatureFactor(List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> extendedPerformanceData, int climbtemp, int tascx, double fract, double climbtime)
        {
            double tempfac = 1;
            double climbTimeTemp;
            // Max and Min run over the whole extended table, which also holds the ISA 0 rows of
            // the Weight2 and Weight3 blocks; Max throws if the table is empty.
            var extendedIsaA = extendedPerformanceData.Select(p => p.IsaDeviation).Distinct().Max();
            var extendedIsaB = extendedPerformanceData.Select(p => p.IsaDeviation).Distinct().Min();
            if (climbtemp > 0)
            {
                // Positive deviations scale linearly from the largest deviation's MaxWeight times.
                // Example: base 10 min, helper gives 12 min at ISA +20, request +10: (12 - 10) /
                // 20 = 0.1 min per degree, times 10 is 1.0, factor (10 + 1) / 10 = 1.1.
                climbTimeTemp = AircraftConfiguration.Converters.InterpolationHelper.InterpolateValue(GetExtendedClimbTimesByWeightAndIsa(extendedPerformanceData, MaxWeight, extendedIsaA), tascx, fract);
                climbTimeTemp = (climbTimeTemp - climbtime) / extendedIsaA;
                climbTimeTemp *= climbtemp;
                if (climbtime != 0)
                    tempfac = (climbtime + climbTimeTemp) / climbtime;
            }
            else if (climbtemp < 0)
            {
                // Negative deviations use the smallest deviation the same way; dividing by a
                // negative deviation and multiplying by a negative request keeps the sign of the
                // table's change. A zero deviation skips both branches and returns 1.
                climbTimeTemp = AircraftConfiguration.Converters.InterpolationHelper.InterpolateValue(GetExtendedClimbTimesByWeightAndIsa(extendedPerformanceData, MaxWeight, extendedIsaB), tascx, fract);
                climbTimeTemp = (climbTimeTemp - climbtime) / extendedIsaB;
                climbTimeTemp *= climbtemp;
                if (Math.Abs(climbtime) > 0.00001)
                    tempfac = (climbtime + climbTimeTemp) / climbtime;
            }
            return tempfac;
        }
        private double CalculateWeightFactor(Utility.ASUnits.ASMass.ASMass climbweight, int tascx, double fract, double climbtime, double stdtime)
        {
            double wtfac = 1;
            double climbTimeWT;
            // Between MaxWeight and Weight2 the time changes linearly per pound. Example:
            // MaxWeight 10000 lb at 10 min, Weight2 8000 lb at 8 min: (8 - 10) / 2000 = -0.001 min
            // per lb, so at 9000 lb the factor is (10 - 0.001 × 1000) / 10 = 0.9.
            if (climbweight >= Weight2)
            {
                climbTimeWT = AircraftConfiguration.Converters.InterpolationHelper.InterpolateValue(ClimbTimes_Isa0_Weight2, tascx, fract);
                climbTimeWT = (climbTimeWT - stdtime) / (MaxWeight.InPounds() - Weight2.InPounds());
                if (Math.Abs(climbtime) > 0.00001)
                    wtfac = (climbtime + climbTimeWT * (MaxWeight.InPounds() - climbweight.InPounds())) / climbtime;
            }
            else
            {
                // Below Weight2 the slope comes from the Weight2 and Weight3 times, offset by
                // Weight2's difference from the base time, and it continues below Weight3.
                // Example: 8 min at 8000 lb, 7 min at 6000 lb, base 10: slope -0.0005, at 7000 lb
                // factor (10 - 0.5 - 2) / 10 = 0.75, i.e. 7.5 min.
                double point1 = AircraftConfiguration.Converters.InterpolationHelper.InterpolateValue(ClimbTimes_Isa0_Weight2, tascx, fract);
                double point2 = AircraftConfiguration.Converters.InterpolationHelper.InterpolateValue(ClimbTimes_Isa0_Weight3, tascx, fract);

                double wtDiff = Weight2.InPounds() - Weight3.InPounds();
                climbTimeWT = (point2 - point1) / wtDiff;
                if (Math.Abs(climbtime) > 0.00001)
                    wtfac = (climbtime + climbTimeWT * (Weight2.InPounds() - climbweight.InPounds()) + (point1 - stdtime)) / climbtime;
            }
            return wtfac;
        }
        private int[] GetExtendedClimbTimesByWeightAndIsa(List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> extendedPerformanceData, Utility.ASUnits.ASMass.ASMass weight, int isa)
        {
            var times = new List<int>();
            // Matches against each row's converted viewer weight; results keep extended-table
            // order, so the array follows flight levels within that block.
            foreach (var point in extendedPerformanceData.Where(p => IsWeightMatch(weight, p.Weight) && p.IsaDeviation == isa))
            {
                times.Add((int)point.ClimbTimeInMinutes);
            }
            return times.ToArray();
        }
        private double InterpolateClimbTime(List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> climbData, double fract, int index)
        {
            // Unlike the fuel and distance helpers this has no bounds fallback, so index + 1 must
            // be a valid row.
            return climbData[index].ClimbTimeInMinutes + ((climbData[index + 1].ClimbTimeInMinutes - climbData[index].ClimbTimeInMinutes) * fract);
        }
        private double InterpolateFuel(List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> climbData, double fract, int index)
        {
            // With no upper row the lower row's value is returned unchanged, whatever the
            // fraction.
            if (index + 1 >= climbData.Count)
            {
                return climbData[index].Fuel.Value;
            }
            return climbData[index].Fuel.Value + ((climbData[index + 1].Fuel.Value - climbData[index].Fuel.Value) * fract);
        }
        private double InterpolateDistance(List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> climbData, double fract, int index)
        {
            if (index + 1 >= climbData.Count)
            {
                return climbData[index].DistanceInNM;
            }
            return climbData[index].DistanceInNM + ((climbData[index + 1].DistanceInNM - climbData[index].DistanceInNM) * fract);
        }
        #endregion


        /// <summary>
        /// Samples the profile directly for every weight and ISA deviation, at every tenth flight
        /// level from the weight's lowest to its highest defined level.
        /// </summary>
        private List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData> ConvertPerformanceDataAllFlightlevels(Domain.Aircraft.EAircraftClimbProfile climbProfile, Utility.ASUnits.ASMass.IMassUnit aircraftWeightUnit)
        {
            var perfomanceDataList = new List<AircraftViewer.ClimbProfiles.AircraftViewerClimbPerformanceData>();

            foreach (var weight in climbProfile.GetWeights())
            {
                var startFlightlevel = climbProfile.GetMinimumDefinedFlightLevel(weight);
                var endFlightlevel = climbProfile.GetMaxDefinedFlightLevel(weight);

                var isaDeviations = climbProfile.GetISAPoints().Select(i => i.TemperatureDeriviation).Distinct().OrderBy(i => i);

                // flightlevel is declared outside the deviation loop, so the reset before break is
                // what restarts each deviation at the start level.
                int flightlevel = startFlightlevel.Level;
                foreach (var isaDeviation in isaDeviations)
                {
                    while (flightlevel <= endFlightlevel.Level)
                    {
                        var performance = climbProfile.GetPerformanceData(weight, new Utility.ASUnits.ASISAPoint(new Utility.ASUnits.Pressure.ASFeetFlightLevel(flightlevel), isaDeviation));
                        perfomanceDataList.Add(CreatePerformanceData(isaDeviation, weight,
                             flightlevel, performance.ClimbTime.InMinutes(),
                             performance.ClimbFuel, performance.DistanceCovered.InNauticalMiles(),
                             aircraftWeightUnit));
                        // Example: start 100 and end 130 give 100, 110, 120 and 130, then 140
                        // resets to 100 for the next deviation; an end off that step is not
                        // sampled, e.g. end 135 stops at 130.
                        flightlevel += 10;
                        if (flightlevel > endFlightlevel.Level)
                        {
                            flightlevel = startFlightlevel.Level;
                            break;
                        }
                    }
                }

            }
            return perfomanceDataList;
        }
    }
}
