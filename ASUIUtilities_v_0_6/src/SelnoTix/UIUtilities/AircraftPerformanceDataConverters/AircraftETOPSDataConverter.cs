/*
 * Converts the ETOPS subset of an aircraft's cruise profiles into aircraft viewer data.
 * ConvertETOPSProfiles filters and walks the list, and ConvertETOPSProfile first stores the
 * heaviest weight in MaxWeight. It then builds the record from flight levels, weights, ISA points,
 * a weight-by-ISA performance grid, a weight-limit table and depressurization descent data. The
 * grid's editability flags depend on MaxWeight, so it has to be set before the performance data is
 * converted. Masses are expressed in the caller's unit through the inherited unit conversion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.Length;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.UIUtilities.AircraftViewer.WeightLimits;
using SelnoTix.UIUtilities.AircraftViewer.ETOPSProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits.Pressure;

namespace SelnoTix.UIUtilities.AircraftPerformanceDataConverters
{
    public class AircraftETOPSDataConverter : AircraftPerformanceDataConverter
    {

        /// <summary>
        /// Heaviest weight of the profile being converted. The editability checks compare each
        /// weight against it, so it must hold this profile's value when ConvertETOPSPerformanceData
        /// runs.
        /// </summary>
        private ASMass MaxWeight { get; set; }
        public List<AircraftViewerETOPSProfileData> ConvertETOPSProfiles(EAircraftCruiseProfileList cruiseProfileList, IMassUnit aircraftWeightUnit)
        {
            List<AircraftViewerETOPSProfileData> convertedProfiles = new List<AircraftViewerETOPSProfileData>();

            if (cruiseProfileList == null || !cruiseProfileList.Any())
            {
                return convertedProfiles;
            }

            // Only cruise profiles whose Id is at least 7 are converted here; with Ids 1 to 9,
            // only profiles 7, 8 and 9 come through.
            IEnumerable<EAircraftCruiseProfile> profiles = cruiseProfileList.OfType<EAircraftCruiseProfile>().Where(p => p.Id >= 7);
            foreach (EAircraftCruiseProfile ecp in profiles)
            {
                AircraftViewerETOPSProfileData acp = ConvertETOPSProfile(ecp, aircraftWeightUnit);
                if (acp != null)
                {
                    convertedProfiles.Add(acp);
                }
            }

            return convertedProfiles;
        }

        private AircraftViewerETOPSProfileData ConvertETOPSProfile(EAircraftCruiseProfile etopsProfile, IMassUnit aircraftWeightUnit)
        {
            if (etopsProfile == null)
            {
                return null;
            }
            // Weights are ranked by their value in pounds so that mixed units compare correctly;
            // First throws if the profile has no weights.
            List<ASMass> usableWeights = etopsProfile.GetWeights().OrderByDescending(w => w.InPounds()).ToList();
            MaxWeight = usableWeights.First();
            // MaxWeight is assigned before this initializer runs, so ConvertETOPSPerformanceData
            // inside it sees this profile's heaviest weight and not the previous profile's.
            AircraftViewerETOPSProfileData convertedProfile = new AircraftViewerETOPSProfileData()
            {
                Id = etopsProfile.Id,
                Name = etopsProfile.Name,
                FlightLevels = ConvertFlightlevels(etopsProfile.GetDefinedFlightLevels()),
                Weights = ConvertWeights(etopsProfile.GetWeights(), aircraftWeightUnit),
                ISAPoints = ConvertISAPoints(etopsProfile.GetISAPoints()),
                PerformanceData = ConvertETOPSPerformanceData(etopsProfile, aircraftWeightUnit),
                WeightLimits = ConvertWeightLimits(etopsProfile, aircraftWeightUnit),
                DepressurizationDescentData = ConvertDepressurizationDescentData(etopsProfile.DepressurizationDescent),
                IceDragInPercent = etopsProfile.IceDragInPercent,
                AntiIceInPercent = etopsProfile.AntiIceInPercent,
                APUFuelPerHour = etopsProfile.APUFuelPerHour,
                FileName = string.IsNullOrEmpty(etopsProfile.ETOPSFileName)?"":etopsProfile.ETOPSFileName.Trim(),
                BasedOnTemplateName = etopsProfile.BasedOnETOPSTemplateName,
            };

            return convertedProfile;
        }

        private AircraftViewerWeightLimitsData ConvertWeightLimits(EAircraftCruiseProfile cruiseProfile, IMassUnit aircraftWeightUnit)
        {
            AircraftViewerWeightLimitsData convertedData = new AircraftViewerWeightLimitsData();

            List<ASISAPoint> isaPoints = new List<ASISAPoint>();
            // Each defined flight level gets five ISA points, at deviations -20, -10, 0, 10 and
            // 20. Three flight levels therefore give fifteen points and fifteen limit rows below.
            foreach(ASFlightLevel flightlevel in cruiseProfile.GetDefinedFlightLevels())
            {
                isaPoints.Add(new ASISAPoint(flightlevel, -20));
                isaPoints.Add(new ASISAPoint(flightlevel, -10));
                isaPoints.Add(new ASISAPoint(flightlevel, 0));
                isaPoints.Add(new ASISAPoint(flightlevel, 10));
                isaPoints.Add(new ASISAPoint(flightlevel, 20));
            }

            convertedData.ISAPoints = ConvertISAPoints(isaPoints);
            convertedData.FlightLevels = ConvertFlightlevels(cruiseProfile.GetDefinedFlightLevels());
            foreach(ASISAPoint isaPoint in isaPoints)
            {
                convertedData.WeightLimitData.Add(new AircraftViewerWeightLimitData()
                {
                                Flightlevel = new AircraftdataFlightlevel(isaPoint.FlightLevel.Level),
                                IsaDeviation = isaPoint.TemperatureDeriviation,
                                WeightLimitation = new AircraftdataWeight(cruiseProfile.WeightLimits.GetWeightLimit(isaPoint).In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit))
                });
            }

            return convertedData;
            
        }

        private List<AircraftViewerCruisePerformanceData> ConvertETOPSPerformanceData(EAircraftCruiseProfile etopsProfile, IMassUnit aircraftWeightUnit)
        {
            var convertedAircraftWeightunit = ConvertAircraftWeightUnit(aircraftWeightUnit);
            List<AircraftViewerCruisePerformanceData> convertedData = new List<AircraftViewerCruisePerformanceData>();
            // Produces one row for every pair of weight and ISA point, with weights in the outer
            // loop; four weights and six ISA points give 24 rows.
            foreach (ASMass weight in etopsProfile.GetWeights())
            {
                foreach (ASISAPoint isaPoint in etopsProfile.GetISAPoints())
                {
                    IECruisePerformance performanceData = etopsProfile.GetPerformanceData(weight, isaPoint);
                    AircraftViewerETOPSPerfomanceData converedPerformanceData = CreatePerformanceData(
                        isaPoint.TemperatureDeriviation,
                        weight,
                        isaPoint.FlightLevel,
                        performanceData.Speed,
                        performanceData.FuelBurnPrHour,
                        aircraftWeightUnit);
                    converedPerformanceData.IsFuelBurnEditable = IsFuelBurnEditable(weight, isaPoint.TemperatureDeriviation);
                    converedPerformanceData.IsSpeedEditable = IsSpeedEditable(weight, isaPoint.TemperatureDeriviation);
                    convertedData.Add(converedPerformanceData);
                    
                }
            }
            return convertedData;
        }

        private bool IsFuelBurnEditable(ASMass weight, int isaTemperatureDeviation)
        {
            // A cell is editable when it belongs to the heaviest weight or to the zero-deviation
            // column. With weights 60000 and 50000, the 50000 row at +10 is read-only, while 60000
            // at +10 and 50000 at 0 are editable. Equality is ASMass's == against MaxWeight.
            return weight == MaxWeight || isaTemperatureDeviation == 0;
        }

        private bool IsSpeedEditable(ASMass weight, int isaTemperatureDeviation)
        {
            // Applies the same rule as IsFuelBurnEditable.
            return weight == MaxWeight || isaTemperatureDeviation == 0;
        }

        private AircraftViewerETOPSPerfomanceData CreatePerformanceData(int temperatureDeviation, ASMass weight, ASFlightLevel flightLevel, ASLength speed, ASMass fuelBurnPrHour, IMassUnit aircraftWeightUnit)
        {

            AircraftViewerETOPSPerfomanceData converedPerformanceData = new AircraftViewerETOPSPerfomanceData()
            {
                IsaDeviation = temperatureDeviation,
                Weight = new AircraftdataWeight(weight.In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit)),
                Flightlevel = new AircraftdataFlightlevel(flightLevel.Level),
                SpeedInKnots = speed.InNauticalMiles(),
                FuelBurnPerHour = new AircraftdataWeight(fuelBurnPrHour.In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit)),
            };

            return converedPerformanceData;
        }
    }
}
