/*
 * Turns an aircraft's cruise profiles into viewer data: for each profile it builds flight-level,
 * weight and ISA lists, a weight-limit table, and a full grid of fuel burn and speed for every
 * weight and ISA point. The grid is computed rather than copied. ISA-standard values at the
 * heaviest weight give a baseline per flight level, lighter weights are reached by linear
 * interpolation between neighbouring weights, and temperature deviation is applied as a ratio
 * taken from the heaviest weight's hottest and coldest data. ConvertCruiseProfile first fills the
 * private weight, table and array properties for one profile, and the interpolation methods then
 * read that shared state, so it must be set before the grid is built. Percentage fuel and speed
 * deviations for the aircraft scale the final values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.UIUtilities.AircraftViewer.WeightLimits;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Pressure;

namespace SelnoTix.UIUtilities.AircraftPerformanceDataConverters
{
    public class AircraftCruiseDataConverter : AircraftPerformanceDataConverter
    {

        #region [Cruise Profiles]

        /// <summary>
        /// ISA-standard (zero deviation) performance at MaxWeight, one entry per zero-deviation ISA
        /// point in flight-level order; its distinct flight levels form the interpolation axis for
        /// every grid cell.
        /// </summary>
        private List<AircraftViewerCruisePerformanceData> BasePerformanceData { get; set; }

        /// <summary>
        /// Heaviest-weight entries for every non-zero ISA deviation, followed by zero-deviation
        /// entries for each non-zero lighter weight; the per-weight lists and the ISA arrays are
        /// filtered from it, and its deviations set the temperature scaling range.
        /// </summary>
        private List<AircraftViewerCruisePerformanceData> ExtendedPerformanceData { get; set; }

        /// <summary>
        /// Heaviest weight of the profile being converted, overwritten by each ConvertCruiseProfile
        /// call and used as the upper end of the first weight bracket.
        /// </summary>
        private ASMass MaxWeight { get; set; }

        /// <summary>
        /// Weight2 to Weight6 are the second to sixth heaviest weights in descending order, or
        /// ASMass.Zero when the profile has fewer; a zero weight switches off its table and its
        /// bracket.
        /// </summary>
        private ASMass Weight2 { get; set; }

        /// <summary>
        /// This list and the matching ones below hold that weight's zero-deviation entries in
        /// flight-level order, so a flight-level index into BasePerformanceData is used to select
        /// the same level here; an empty list interpolates to 0.
        /// </summary>
        private List<AircraftViewerCruisePerformanceData> Weight2ExtendedPerformanceData { get; set; }

        private ASMass Weight3 { get; set; }

        private List<AircraftViewerCruisePerformanceData> Weight3ExtendedPerformanceData { get; set; }

        private ASMass Weight4 { get; set; }

        private List<AircraftViewerCruisePerformanceData> Weight4ExtendedPerformanceData { get; set; }

        private ASMass Weight5 { get; set; }

        private List<AircraftViewerCruisePerformanceData> Weight5ExtendedPerformanceData { get; set; }

        private ASMass Weight6 { get; set; }

        private List<AircraftViewerCruisePerformanceData> Weight6ExtendedPerformanceData { get; set; }

        /// <summary>
        /// Fuel burn in pounds at MaxWeight for the largest ISA deviation, one value per flight
        /// level in ascending order; the three arrays below use the same layout for the smallest
        /// deviation and for speed.
        /// </summary>
        private double[] CruiseFuel_IsaPlus_MaxWeight { get; set; }

        private double[] CruiseFuel_IsaMinus_MaxWeight { get; set; }

        private double[] CruiseSpeed_IsaPlus_MaxWeight { get; set; }

        private double[] CruiseSpeed_IsaMinus_MaxWeight { get; set; }

        /// <summary>
        /// Returns an empty list for null or empty input; otherwise only profiles with Id 6 or less
        /// are converted, in list order, and a null result is dropped. Each conversion overwrites
        /// this instance's per-profile state, so profiles are processed one after another.
        /// </summary>
        public List<AircraftViewerCruiseProfileData> ConvertCruiseProfiles(EAircraftCruiseProfileList cruiseProfileList, double aircraftFuelDeviation, double aircraftSpeedDeviation, IMassUnit aircraftWeightUnit)
        {
            var cruiseProfiles = new List<AircraftViewerCruiseProfileData>();
            if (cruiseProfileList == null || !cruiseProfileList.Any())
            {
                return cruiseProfiles;
            }

            var defaultCruiseProfiles = cruiseProfileList.OfType<EAircraftCruiseProfile>().Where(p => p.Id <= 6);
            foreach (var cruiseProfile in defaultCruiseProfiles)
            {
                var convertedCruiseProfile = ConvertCruiseProfile(cruiseProfile, aircraftFuelDeviation, aircraftSpeedDeviation, aircraftWeightUnit);
                if (convertedCruiseProfile != null)
                {
                    cruiseProfiles.Add(convertedCruiseProfile);
                }
            }
            return cruiseProfiles;
        }

        private AircraftViewerCruiseProfileData ConvertCruiseProfile(
            EAircraftCruiseProfile cruiseProfile,
            double aircraftFuelDeviation,
            double aircraftSpeedDeviation,
            IMassUnit aircraftWeightUnit)
        {
            if (cruiseProfile == null)
            {
                return null;
            }

            // Weights are sorted heaviest first by pounds, and First requires at least one weight.
            // Only the first six are kept: weights 50000, 60000 and 70000 lb give MaxWeight 70000,
            // Weight2 60000, Weight3 50000 and Weight4 to Weight6 zero.
            var weights = cruiseProfile.GetWeights().OrderByDescending(w => w.InPounds()).ToList();
            MaxWeight = weights.First();
            Weight2 = weights.Count <= 1 ? ASMass.Zero ?? ASMass.Zero : weights.Skip(1).FirstOrDefault();
            Weight3 = weights.Count <= 2 ? ASMass.Zero ?? ASMass.Zero : weights.Skip(2).FirstOrDefault();
            Weight4 = weights.Count <= 3 ? ASMass.Zero ?? ASMass.Zero : weights.Skip(3).FirstOrDefault();
            Weight5 = weights.Count <= 4 ? ASMass.Zero ?? ASMass.Zero : weights.Skip(4).FirstOrDefault();
            Weight6 = weights.Count <= 5 ? ASMass.Zero ?? ASMass.Zero : weights.Skip(5).FirstOrDefault();

            // Order matters here: both tables read MaxWeight and Weight2 to Weight6, and the
            // per-weight lists and ISA arrays below are filtered from ExtendedPerformanceData, so
            // weights come first and the tables before the filters.
            BasePerformanceData = GetBasePerformanceData(cruiseProfile, aircraftWeightUnit);
            ExtendedPerformanceData = GetExtendedPerformanceData(cruiseProfile, aircraftWeightUnit);

            Weight2ExtendedPerformanceData = ExtendedPerformanceData.Where(p => IsWeightMatch(Weight2, p.Weight)).ToList();
            Weight3ExtendedPerformanceData = ExtendedPerformanceData.Where(p => IsWeightMatch(Weight3, p.Weight)).ToList();
            Weight4ExtendedPerformanceData = ExtendedPerformanceData.Where(p => IsWeightMatch(Weight4, p.Weight)).ToList();
            Weight5ExtendedPerformanceData = ExtendedPerformanceData.Where(p => IsWeightMatch(Weight5, p.Weight)).ToList();
            Weight6ExtendedPerformanceData = ExtendedPerformanceData.Where(p => IsWeightMatch(Weight6, p.Weight)).ToList();

            // Distinct ISA deviations in ascending order; Max and Min pick the hottest and coldest
            // columns whose heaviest-weight values feed the temperature factors, e.g. deviations
            // -20, 0, +20 select +20 and -20.
            var isaPoints2 = cruiseProfile.GetISAPoints().Select(i => i.TemperatureDeriviation).Distinct().Select(t => t);
            var isaPoints = isaPoints2.OrderBy(t => t).ToList();

            CruiseFuel_IsaPlus_MaxWeight = GetCruiseFuelByWeightAndIsa(ExtendedPerformanceData, MaxWeight, isaPoints.Max());
            CruiseFuel_IsaMinus_MaxWeight = GetCruiseFuelByWeightAndIsa(ExtendedPerformanceData, MaxWeight, isaPoints.Min());

            CruiseSpeed_IsaPlus_MaxWeight = GetCruiseSpeedByWeightAndIsa(ExtendedPerformanceData, MaxWeight, isaPoints.Max());
            CruiseSpeed_IsaMinus_MaxWeight = GetCruiseSpeedByWeightAndIsa(ExtendedPerformanceData, MaxWeight, isaPoints.Min());

            // All shared state is in place before this initializer runs, which PerformanceData
            // needs; WeightLimits reads only the profile and the unit.
            return new AircraftViewerCruiseProfileData
            {
                Id = cruiseProfile.Id,
                Name = cruiseProfile.Name,
                CruiseIndex = cruiseProfile.Index,
                FlightLevels = ConvertFlightlevels(cruiseProfile.GetDefinedFlightLevels()),
                Weights = ConvertWeights(cruiseProfile.GetWeights(), aircraftWeightUnit),
                ISAPoints = ConvertISAPoints(cruiseProfile.GetISAPoints()),
                PerformanceData = ConvertPerformanceData(cruiseProfile, aircraftFuelDeviation, aircraftSpeedDeviation, aircraftWeightUnit),
                WeightLimits = ConvertWeightLimits(cruiseProfile, aircraftWeightUnit),
            };
        }

        /// <summary>
        /// Builds a fixed grid of five ISA deviations (-20, -10, 0, +10, +20) for every defined
        /// flight level and looks up the profile's weight limit for each, converted to the display
        /// unit. For example, 4 flight levels yield 20 entries, level by level. It uses neither the
        /// profile's own ISA points nor the shared state.
        /// </summary>
        private AircraftViewerWeightLimitsData ConvertWeightLimits(EAircraftCruiseProfile cruiseProfile, IMassUnit aircraftWeightUnit)
        {
            var weightLimits = new AircraftViewerWeightLimitsData();
            var isaPoints = new List<ASISAPoint>();
            foreach (var level in cruiseProfile.GetDefinedFlightLevels())
            {

                isaPoints.Add(new ASISAPoint(level, -20));
                isaPoints.Add(new ASISAPoint(level, -10));
                isaPoints.Add(new ASISAPoint(level, 0));
                isaPoints.Add(new ASISAPoint(level, 10));
                isaPoints.Add(new ASISAPoint(level, 20));
            }

            weightLimits.ISAPoints = ConvertISAPoints(isaPoints);
            weightLimits.FlightLevels = ConvertFlightlevels(cruiseProfile.GetDefinedFlightLevels());

            foreach (var point in isaPoints)
            {
                weightLimits.WeightLimitData.Add(new AircraftViewerWeightLimitData
                {
                    Flightlevel = new AircraftdataFlightlevel(point.FlightLevel.Level),
                    IsaDeviation = point.TemperatureDeriviation,
                    WeightLimitation = new AircraftdataWeight(cruiseProfile.WeightLimits.GetWeightLimit(point).In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit)),
                });
            }

            return weightLimits;
        }

        /// <summary>
        /// Collects fuel burn in pounds for entries matching the given weight and exact ISA
        /// deviation, keeping the list's flight-level order; the temperature factor indexes the
        /// result by flight-level index, so it needs an entry for each level of
        /// BasePerformanceData.
        /// </summary>
        private double[] GetCruiseFuelByWeightAndIsa(List<AircraftViewerCruisePerformanceData> performanceDataList, ASMass weight, int isaDeviation)
        {
            var cruiseFuels = new List<double>();
            foreach (var data in performanceDataList.Where(p => IsWeightMatch(weight, p.Weight) && p.IsaDeviation == isaDeviation))
            {
                cruiseFuels.Add(GetWeightInPounds(data.FuelBurnPerHour));
            }
            return cruiseFuels.ToArray();
        }

        /// <summary>
        /// Same selection as GetCruiseFuelByWeightAndIsa, returning speed in knots with no unit
        /// conversion.
        /// </summary>
        private double[] GetCruiseSpeedByWeightAndIsa(List<AircraftViewerCruisePerformanceData> performanceDataList, ASMass weight, int isaDeviation)
        {
            var cruiseSpeeds = new List<double>();
            foreach (var data in performanceDataList.Where(p => IsWeightMatch(weight, p.Weight) && p.IsaDeviation == isaDeviation))
            {
                cruiseSpeeds.Add(data.SpeedInKnots);
            }
            return cruiseSpeeds.ToArray();
        }

        /// <summary>
        /// Reads performance at MaxWeight for each zero-deviation ISA point, ordered by flight
        /// level; MaxWeight must already be set.
        /// </summary>
        private List<AircraftViewerCruisePerformanceData> GetBasePerformanceData(
            EAircraftCruiseProfile cruiseProfile,
            IMassUnit aircraftWeightUnit)
        {

            var performanceData = new List<AircraftViewerCruisePerformanceData>();
            var isaStandardPoints = cruiseProfile.GetISAPoints().Where(i => i.TemperatureDeriviation == 0).OrderBy(i => i.FlightLevel);
            foreach (var isaPoint in isaStandardPoints)
            {
                var cruisePerformance = cruiseProfile.GetPerformanceData(MaxWeight, isaPoint);
                var performanceDataPoint = ConvertPerformanceData(cruisePerformance, isaPoint.TemperatureDeriviation, MaxWeight, isaPoint.FlightLevel, aircraftWeightUnit);
                performanceData.Add(performanceDataPoint);
            }

            return performanceData;
        }

        /// <summary>
        /// Adds heaviest-weight data for every non-zero ISA point first, then zero-deviation data
        /// for each non-zero lighter weight, each block ordered by flight level.
        /// </summary>
        private List<AircraftViewerCruisePerformanceData> GetExtendedPerformanceData(
            EAircraftCruiseProfile cruiseProfile,
            IMassUnit aircraftWeightUnit)
        {
            var performanceData = new List<AircraftViewerCruisePerformanceData>();
            var extendedIsaPoints = cruiseProfile.GetISAPoints().Where(i => i.TemperatureDeriviation != 0).OrderBy(i => i.FlightLevel);
            foreach (var isaPoint in extendedIsaPoints)
            {
                var cruisePerformance = cruiseProfile.GetPerformanceData(MaxWeight, isaPoint);
                var performanceDataPoint = ConvertPerformanceData(cruisePerformance, isaPoint.TemperatureDeriviation, MaxWeight, isaPoint.FlightLevel, aircraftWeightUnit);
                performanceData.Add(performanceDataPoint);
            }

            // This block reassigns extendedIsaPoints to the zero-deviation points, and the Weight3
            // to Weight6 loops iterate that sequence; since weights are sorted descending, a
            // positive Weight3 implies a non-zero Weight2, so the reassignment has run whenever
            // those loops do.
            if (!Weight2.IsZero())
            {
                extendedIsaPoints = cruiseProfile.GetISAPoints().Where(i => i.TemperatureDeriviation == 0).OrderBy(i => i.FlightLevel);
                foreach (var isaPoint in extendedIsaPoints)
                {
                    var cruisePerformance = cruiseProfile.GetPerformanceData(Weight2, isaPoint);
                    var performanceDataPoint = ConvertPerformanceData(cruisePerformance, isaPoint.TemperatureDeriviation, Weight2, isaPoint.FlightLevel, aircraftWeightUnit);
                    performanceData.Add(performanceDataPoint);
                }
            }

            if (!Weight3.IsZero())
            {
                foreach (var isaPoint in extendedIsaPoints.Where(i => i.TemperatureDeriviation == 0))
                {
                    var cruisePerformance = cruiseProfile.GetPerformanceData(Weight3, isaPoint);
                    var performanceDataPoint = ConvertPerformanceData(cruisePerformance, isaPoint.TemperatureDeriviation, Weight3, isaPoint.FlightLevel, aircraftWeightUnit);
                    performanceData.Add(performanceDataPoint);
                }
            }

            if (!Weight4.IsZero())
            {
                foreach (var isaPoint in extendedIsaPoints.Where(i => i.TemperatureDeriviation == 0))
                {
                    var cruisePerformance = cruiseProfile.GetPerformanceData(Weight4, isaPoint);
                    var performanceDataPoint = ConvertPerformanceData(cruisePerformance, isaPoint.TemperatureDeriviation, Weight4, isaPoint.FlightLevel, aircraftWeightUnit);
                    performanceData.Add(performanceDataPoint);
                }
            }

            if (!Weight5.IsZero())
            {
                foreach (var isaPoint in extendedIsaPoints.Where(i => i.TemperatureDeriviation == 0))
                {
                    var cruisePerformance = cruiseProfile.GetPerformanceData(Weight5, isaPoint);
                    var performanceDataPoint = ConvertPerformanceData(cruisePerformance, isaPoint.TemperatureDeriviation, Weight5, isaPoint.FlightLevel, aircraftWeightUnit);
                    performanceData.Add(performanceDataPoint);
                }
            }

            if (!Weight6.IsZero())
            {
                foreach (var isaPoint in extendedIsaPoints.Where(i => i.TemperatureDeriviation == 0))
                {
                    var cruisePerformance = cruiseProfile.GetPerformanceData(Weight6, isaPoint);
                    var performanceDataPoint = ConvertPerformanceData(cruisePerformance, isaPoint.TemperatureDeriviation, Weight6, isaPoint.FlightLevel, aircraftWeightUnit);
                    performanceData.Add(performanceDataPoint);
                }

            }
            return performanceData;
        }

        /// <summary>
        /// Wraps one raw performance reading as viewer data, converting weight and fuel burn into
        /// the display unit; speed is read through InNauticalMiles.
        /// </summary>
        private AircraftViewerCruisePerformanceData ConvertPerformanceData(
            IECruisePerformance cruisePerformance,
            int isaDeviation,
            ASMass weight,
            ASFlightLevel flightLevel,
            IMassUnit aircraftWeightUnit)
        {
            return new AircraftViewerCruisePerformanceData
            {
                IsaDeviation = isaDeviation,
                Weight = new AircraftdataWeight(weight.In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit)),
                Flightlevel = new AircraftdataFlightlevel(flightLevel.Level),
                SpeedInKnots = cruisePerformance.Speed.InNauticalMiles(),
                FuelBurnPerHour = new AircraftdataWeight(cruisePerformance.FuelBurnPrHour.In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit)),
            };
        }

        /// <summary>
        /// Builds the editable grid: every profile weight, lightest first, crossed with every ISA
        /// point ordered by deviation then flight level, each cell computed by interpolation rather
        /// than read from the profile. For example, 3 weights and 10 ISA points give 30 cells, all
        /// cells of the lightest weight first.
        /// </summary>
        private List<AircraftViewerCruisePerformanceData> ConvertPerformanceData(EAircraftCruiseProfile cruiseProfile, double aircraftFuelDeviation, double aircraftSpeedDeviation, IMassUnit aircraftWeightUnit)
        {
            var aircraftWeightUnitData = ConvertAircraftWeightUnit(aircraftWeightUnit);
            var performanceData = new List<AircraftViewerCruisePerformanceData>();
            var weights = cruiseProfile.GetWeights().OrderBy(w => w.InPounds());
            var isaPoints = cruiseProfile.GetISAPoints().OrderBy(i => i.TemperatureDeriviation).ThenBy(i => i.FlightLevel.Level);

            foreach (var aircraftWeight in weights)
            {
                foreach (var isaPoint in isaPoints)
                {
                    var performanceDataElement = ConvertPerformanceData(
                        aircraftWeight,
                        isaPoint.TemperatureDeriviation,
                        isaPoint.FlightLevel,
                        BasePerformanceData,
                        aircraftFuelDeviation,
                        aircraftSpeedDeviation,
                        aircraftWeightUnit,
                        aircraftWeightUnitData);

                    // The flags mark cells at MaxWeight or at zero deviation, which are the cells
                    // backed directly by BasePerformanceData and ExtendedPerformanceData.
                    performanceDataElement.IsFuelBurnEditable = IsFuelBurnEditable(aircraftWeight, isaPoint.TemperatureDeriviation);
                    performanceDataElement.IsSpeedEditable = IsSpeedEditable(aircraftWeight, isaPoint.TemperatureDeriviation);
                    performanceData.Add(performanceDataElement);

                }
            }
            return performanceData;
        }

        /// <summary>
        /// True when the weight equals MaxWeight under ASMass equality or the deviation is zero;
        /// IsSpeedEditable applies the identical rule.
        /// </summary>
        private bool IsFuelBurnEditable(ASMass weight, int isaTemperatureDeviation)
        {
            return weight == MaxWeight || isaTemperatureDeviation == 0;
        }

        private bool IsSpeedEditable(ASMass weight, int isaTemperatureDeviation)
        {
            return weight == MaxWeight || isaTemperatureDeviation == 0;
        }

        /// <summary>
        /// Computes one cell: base fuel and speed at the flight level are moved to the cell's
        /// weight by weight interpolation, then scaled by a temperature ratio and finally by the
        /// aircraft's percentage deviations. Fuel is worked in pounds and converted to the display
        /// unit only at the end.
        /// </summary>
        private AircraftViewerCruisePerformanceData ConvertPerformanceData(
            ASMass weight,
            int isaDeviation,
            ASFlightLevel flightLevel,            
            List<AircraftViewerCruisePerformanceData> basePerformanceData,
            double aircraftFuelDeviation,
            double aircraftSpeedDeviation,
            IMassUnit aircraftWeightUnit,
            AircraftdataWeightUnit weightUnit)
        {
            double fuel1 = 0, fuel2 = 0, speed1 = 0, speed2 = 0;
            // The flight-level axis is the distinct ascending levels of BasePerformanceData; index
            // is the lower bracket level and fraction the position inside that bracket.
            var flightlevels = basePerformanceData.Select(p => p.Flightlevel.Level).Distinct().OrderBy(f => f).ToList();
            var index = GetMaxMatchingFlightlevelIndex(flightlevels, flightLevel);
            var fraction = GetFlightLevelFraction(flightlevels, flightLevel, index);
            
            fuel2 = GetInterpolatedFuelValue(basePerformanceData, index, fraction);
            var fuel2WeightInterpolation = GetWeightInterpolatedFuel(weight, index, fraction, fuel2);
            var fuel2TempInterpolation = GetTemperatureFuelInterpolationFactor(isaDeviation, index, fraction, fuel2);
            // The weight result is absolute while the temperature result is a ratio against the
            // heaviest-weight base, so weight-interpolated fuel 1800 with a factor of 1.05 gives
            // 1890 lb/h.
            fuel2 = fuel2WeightInterpolation * fuel2TempInterpolation;
            
            speed2 = GetInterpolatedSpeedValue(basePerformanceData, index, fraction);
            var speed2WeightInterpolation = GetWeightInterpolatedSpeed(weight, index, fraction, speed2);
            var speed2TempInterpolation = GetTemperatureSpeedInterpolationFactor(isaDeviation, index, fraction, speed2);
            speed2 = speed2WeightInterpolation * speed2TempInterpolation;

            // Deviations apply on fuel flow and airspeed
            fuel1 = fuel2;
            speed1 = speed2;
            // Deviations are percentages: a fuel deviation of 3 gives 103/100 of fuel1 and a speed
            // deviation of -2 gives 0.98 of speed1; fuel1 is in pounds, so the mass is created as
            // Pound before conversion.
            var fuelBurnPerHr = ASMass.Create((100 + aircraftFuelDeviation) / 100 * fuel1, new Pound());
            var speedInKnots = (100 + aircraftSpeedDeviation) / 100 * speed1;

            return new AircraftViewerCruisePerformanceData
            {
                IsaDeviation = isaDeviation,
                Weight = new AircraftdataWeight(weight.In(aircraftWeightUnit), weightUnit),
                Flightlevel = new AircraftdataFlightlevel(flightLevel.Level),
                SpeedInKnots = speedInKnots,
                FuelBurnPerHour = new AircraftdataWeight(fuelBurnPerHr.In(aircraftWeightUnit), weightUnit),
            };
        }

        /// <summary>
        /// Returns the lower bracket index: 0 on an exact match with the first level, otherwise the
        /// first i with levels[i] &lt; target &lt;= levels[i+1]. Past the end ElementAtOrDefault
        /// yields 0, so for a positive target the last index never matches and a target above the
        /// top falls back to Count - 1. With levels 100, 200, 300: 250 gives 1, 200 gives 0, 350
        /// gives 2. First needs a non-empty list.
        /// </summary>
        private int GetMaxMatchingFlightlevelIndex(List<int> flightlevels, ASFlightLevel flightLevel)
        {
            var indexMatch = flightlevels.First() == flightLevel.Level;
            if (indexMatch)
            {
                return 0;
            }
            var indexed = flightlevels.Select((level, index) => new { level, index });
            var match = indexed.FirstOrDefault(x => x.level < flightLevel.Level && !(flightlevels.ElementAtOrDefault(x.index + 1) < flightLevel.Level));
            return match?.index ?? flightlevels.Count - 1;
        }

        /// <summary>
        /// At the last index there is no upper level, so 1 is returned and callers clamp both ends
        /// to the last value; otherwise the fraction is linear, e.g. 250 between 200 and 300 gives
        /// 0.5.
        /// </summary>
        private double GetFlightLevelFraction(List<int> flightlevels, ASFlightLevel flightLevel, int index)
        {
            if (index + 1 >= flightlevels.Count)
            {
                return 1;
            }
            return Convert.ToDouble(flightLevel.Level - flightlevels[index]) / Convert.ToDouble(flightlevels[index + 1] - flightlevels[index]);
        }

        /// <summary>
        /// Interpolates each lighter weight's zero-deviation fuel at the same flight-level
        /// position, then picks a bracket of neighbouring weights, starting at MaxWeight to Weight2
        /// and moving down through later checks that override earlier ones; fuels is the
        /// heaviest-weight base fuel for this level.
        /// </summary>
        private double GetWeightInterpolatedFuel(ASMass aircraftWeight, int fuelx, double fract, double fuels)
        {
            var weight2Fuel = GetInterpolatedFuelValue(Weight2ExtendedPerformanceData, fuelx, fract);
            var weight3Fuel = GetInterpolatedFuelValue(Weight3ExtendedPerformanceData, fuelx, fract);
            var weight4Fuel = GetInterpolatedFuelValue(Weight4ExtendedPerformanceData, fuelx, fract);
            var weight5Fuel = GetInterpolatedFuelValue(Weight5ExtendedPerformanceData, fuelx, fract);
            var weight6Fuel = GetInterpolatedFuelValue(Weight6ExtendedPerformanceData, fuelx, fract);

            var fuel1 = fuels;
            var fuel2 = weight2Fuel;
            var weight1 = MaxWeight;
            var weight2 = Weight2;

            // A lower bracket applies only when the aircraft weight is below the bracket's upper
            // weight and the named lighter weight is non-zero.
            if (aircraftWeight < Weight2 && Weight2.InPounds() > 0)
            {
                fuel1 = weight2Fuel;
                fuel2 = weight3Fuel;
                weight1 = Weight2;
                weight2 = Weight3;
            }
            if (aircraftWeight < Weight3 && Weight4.InPounds() > 0)
            {
                fuel1 = weight3Fuel;
                fuel2 = weight4Fuel;
                weight1 = Weight3;
                weight2 = Weight4;
            }
            if (aircraftWeight < Weight4 && Weight5.InPounds() > 0)
            {
                fuel1 = weight4Fuel;
                fuel2 = weight5Fuel;
                weight1 = Weight4;
                weight2 = Weight5;
            }
            if (aircraftWeight < Weight5 && Weight6.InPounds() > 0)
            {
                fuel1 = weight5Fuel;
                fuel2 = weight6Fuel;
                weight1 = Weight5;
                weight2 = Weight6;
            }

            // Example: MaxWeight 60000 lb at 2400, Weight2 50000 lb at 2100, aircraft weight 55000
            // lb: no check passes, so 2400 - 300 * 5000 / 10000 = 2250. When MaxWeight is the only
            // weight, the only cell weight is MaxWeight, the difference term is zero and fuels is
            // returned.
            var newFuelBurn = fuel1 - (fuel1 - fuel2) * (weight1.InPounds() - aircraftWeight.InPounds()) / (weight1.InPounds() - weight2.InPounds());
            return newFuelBurn;
        }

        /// <summary>
        /// Mirrors GetWeightInterpolatedFuel for speed in knots with the same bracket selection;
        /// baseSpeed is the heaviest-weight speed at this level.
        /// </summary>
        private double GetWeightInterpolatedSpeed(ASMass aircraftWeight, int index, double fract, double baseSpeed)
        {
            var weight2Speed = GetInterpolatedSpeedValue(Weight2ExtendedPerformanceData, index, fract);
            var weight3Speed = GetInterpolatedSpeedValue(Weight3ExtendedPerformanceData, index, fract);
            var weight4Speed = GetInterpolatedSpeedValue(Weight4ExtendedPerformanceData, index, fract);
            var weight5Speed = GetInterpolatedSpeedValue(Weight5ExtendedPerformanceData, index, fract);
            var weight6Speed = GetInterpolatedSpeedValue(Weight6ExtendedPerformanceData, index, fract);

            var speed1 = baseSpeed;
            var speed2 = weight2Speed;
            var weight1 = MaxWeight;
            var weight2 = Weight2;

            if (aircraftWeight < Weight2 && Weight2.InPounds() > 0)
            {
                speed1 = weight2Speed;
                speed2 = weight3Speed;
                weight1 = Weight2;
                weight2 = Weight3;
            }
            if (aircraftWeight < Weight3 && Weight4.InPounds() > 0)
            {
                speed1 = weight3Speed;
                speed2 = weight4Speed;
                weight1 = Weight3;
                weight2 = Weight4;
            }

            if (aircraftWeight < Weight4 && Weight5.InPounds() > 0)
            {
                speed1 = weight4Speed;
                speed2 = weight5Speed;
                weight1 = Weight4;
                weight2 = Weight5;
            }

            if (aircraftWeight < Weight5 && Weight6.InPounds() > 0)
            {
                speed1 = weight5Speed;
                speed2 = weight6Speed;
                weight1 = Weight5;
                weight2 = Weight6;
            }

            var newSpeed = speed1 - (speed1 - speed2) * (weight1.InPounds() - aircraftWeight.InPounds()) / (weight1.InPounds() - weight2.InPounds());

            return newSpeed;
        }

        /// <summary>
        /// Returns a multiplier for ISA deviation: the hottest or coldest heaviest-weight fuel at
        /// this level minus the base gives the change at the table's extreme deviation, which is
        /// divided by that extreme and scaled linearly to fueltemp. Zero deviation returns 1.0.
        /// </summary>
        private double GetTemperatureFuelInterpolationFactor(int fueltemp, int fuelx, double fract, double fuels)
        {
            // The extremes are taken over ExtendedPerformanceData, whose non-zero deviations come
            // only from the heaviest weight.
            var maxIsa = ExtendedPerformanceData.Select(p => p.IsaDeviation).Distinct().Max();
            var minIsa = ExtendedPerformanceData.Select(p => p.IsaDeviation).Distinct().Min();
            double factor = 1.0;
            double fuel;
            if (fueltemp > 0)
            {
                fuel = InterpolateValue(CruiseFuel_IsaPlus_MaxWeight[fuelx], CruiseFuel_IsaPlus_MaxWeight[Math.Min(fuelx + 1, CruiseFuel_IsaPlus_MaxWeight.Length - 1)], fract);
                fuel = (fuel - fuels) / maxIsa;
                fuel *= fueltemp;
                // Example: base fuels 2000, hottest +20 column 2200, fueltemp +10: (200 / 20) * 10
                // = 100, so the factor is 2100 / 2000 = 1.05.
                factor = (fuels + fuel) / fuels;
            }
            if (fueltemp < 0)
            {
                fuel = InterpolateValue(CruiseFuel_IsaMinus_MaxWeight[fuelx], CruiseFuel_IsaMinus_MaxWeight[Math.Min(fuelx + 1, CruiseFuel_IsaMinus_MaxWeight.Length - 1)], fract);
                // minIsa and fueltemp are both negative, so the signs cancel: coldest -20 at 1900
                // and fueltemp -10 give (-100 / -20) * -10 = -50, a factor of 0.975.
                fuel = (fuel - fuels) / minIsa;
                fuel *= fueltemp;
                factor = (fuels + fuel) / fuels;
            }

            return factor;
        }

        /// <summary>
        /// Same linear temperature scaling as the fuel factor, applied to speed in knots with the
        /// hottest and coldest heaviest-weight speed arrays.
        /// </summary>
        private double GetTemperatureSpeedInterpolationFactor(int isaDeviation, int index, double fract, double baseSpeed)
        {
            var maxIsa = ExtendedPerformanceData.Select(p => p.IsaDeviation).Distinct().Max();
            var minIsa = ExtendedPerformanceData.Select(p => p.IsaDeviation).Distinct().Min();
            double factor = 1.0;
            double speed;
            if (isaDeviation > 0)
            {
                speed = InterpolateValue(CruiseSpeed_IsaPlus_MaxWeight[index], CruiseSpeed_IsaPlus_MaxWeight[Math.Min(index + 1, CruiseSpeed_IsaPlus_MaxWeight.Length - 1)], fract);
                speed = (speed - baseSpeed) / maxIsa;
                speed *= isaDeviation;
                factor = (baseSpeed + speed) / baseSpeed;
            }
            if (isaDeviation < 0)
            {
                speed = InterpolateValue(CruiseSpeed_IsaMinus_MaxWeight[index], CruiseSpeed_IsaMinus_MaxWeight[Math.Min(index + 1, CruiseSpeed_IsaMinus_MaxWeight.Length - 1)], fract);
                speed = (speed - baseSpeed) / minIsa;
                speed *= isaDeviation;
                factor = (baseSpeed + speed) / baseSpeed;
            }

            return factor;
        }

        /// <summary>
        /// Interpolates fuel in pounds between the entry at flightLevelIndex and the next one,
        /// clamping the upper index to the last entry; a null or empty list, such as the table of
        /// an absent weight, yields 0. flightLevelIndex must lie within the list.
        /// </summary>
        private double GetInterpolatedFuelValue(List<AircraftViewerCruisePerformanceData> performanceData, int flightLevelIndex, double fraction)
        {
            if (performanceData == null || !performanceData.Any())
            {
                return 0;
            }
            var start = GetWeightInPounds(performanceData[flightLevelIndex].FuelBurnPerHour);
            var end = GetWeightInPounds(performanceData[Math.Min(flightLevelIndex + 1, performanceData.Count - 1)].FuelBurnPerHour);
            return InterpolateValue(start, end, fraction);
        }

        /// <summary>
        /// Speed counterpart of GetInterpolatedFuelValue, with the same clamping and the same 0 for
        /// a missing table.
        /// </summary>
        private double GetInterpolatedSpeedValue(List<AircraftViewerCruisePerformanceData> performanceData, int flightLevelIndex, double fraction)
        {
            if (performanceData == null || !performanceData.Any())
            {
                return 0;
            }
            var start = performanceData[flightLevelIndex].SpeedInKnots;
            var end = performanceData[Math.Min(flightLevelIndex + 1, performanceData.Count - 1)].SpeedInKnots;
            return InterpolateValue(start, end, fraction);
        }

        /// <summary>
        /// Linear interpolation: fraction 0 gives start and 1 gives end, e.g. 300 to 320 at 0.25
        /// gives 305.
        /// </summary>
        private double InterpolateValue(double start, double end, double fraction)
        {
            return start + fraction * (end - start);
        }

        /// <summary>
        /// Normalises a viewer weight to pounds so that all interpolation works in one unit; any
        /// unit other than Kg is read as pounds, and Kg values are converted through ASMass.
        /// </summary>
        public double GetWeightInPounds(AircraftdataWeight aircraftdataWeight)
        {
            var unit = aircraftdataWeight.Unit != AircraftdataWeightUnit.Kg ? (IMassUnit)new Pound() : new Kilogram();
            var weight = ASMass.Create(aircraftdataWeight.Value, unit);
            return weight.InPounds();
        }

        #endregion
    }
}
