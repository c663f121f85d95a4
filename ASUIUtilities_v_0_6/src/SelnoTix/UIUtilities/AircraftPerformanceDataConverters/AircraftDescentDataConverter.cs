/*
 * Converts domain descent profiles into aircraft viewer data. ConvertDescentProfiles walks the
 * list, ConvertDescentProfile builds one record per profile, and ConvertPerformanceData with
 * CreatePerformanceData turns the profile's ISA points into rows of flight level, time in minutes,
 * fuel and distance in nautical miles. Fuel is given in the caller's mass unit, and the
 * flight-level and unit conversions come from the inherited base class. MaxWeight is overwritten
 * for each profile, so the instance keeps state between calls.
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
using SelnoTix.UIUtilities.AircraftViewer.DescentProfiles;
using SelnoTix.Utility.ASUnits.Pressure;

namespace SelnoTix.UIUtilities.AircraftPerformanceDataConverters
{
    public class AircraftDescentDataConverter : AircraftPerformanceDataConverter
    {

        /// <summary>
        /// Heaviest weight of the profile most recently converted; ConvertDescentProfile overwrites
        /// it on each call.
        /// </summary>
        private ASMass MaxWeight { get; set; }
        /// <summary>
        /// Returns an empty list rather than null when the input is null or empty. Entries that are
        /// not EAircraftDescendProfile are skipped by OfType, and null results are left out, so the
        /// output can be shorter than the input.
        /// </summary>
        public List<AircraftViewerDescentProfileData> ConvertDescentProfiles(EAircraftDescendProfileList descentProfileList, double aircraftFuelDeviation, IMassUnit aircraftWeightUnit)
        {
            List<AircraftViewerDescentProfileData> convertedProfiles = new List<AircraftViewerDescentProfileData>();

            if (descentProfileList == null || !descentProfileList.Any())
            {
                return convertedProfiles;
            }

            IEnumerable<EAircraftDescendProfile> profiles = descentProfileList.OfType<EAircraftDescendProfile>();
            foreach (EAircraftDescendProfile ecdp in profiles)
            {
                AircraftViewerDescentProfileData adp = ConvertDescentProfile(ecdp, aircraftWeightUnit);
                if (adp != null)
                {
                    convertedProfiles.Add(adp);
                }
            }

            return convertedProfiles;
        }

        private AircraftViewerDescentProfileData ConvertDescentProfile(EAircraftDescendProfile descentProfile, IMassUnit aircraftWeightUnit)
        {
            if (descentProfile == null)
            {
                return null;
            }

            // Weights are ranked by their value in pounds so that masses in different units
            // compare correctly, and the heaviest is kept; First throws if the profile has no
            // weights.
            MaxWeight = descentProfile.GetWeights().OrderByDescending(w => w.InPounds()).First();
            AircraftViewerDescentProfileData convertedProfile = new AircraftViewerDescentProfileData()
            {
                Id = descentProfile.Id,
                Name = descentProfile.Name,
                FlightLevels = ConvertFlightlevels(descentProfile.GetDefinedFlightLevels()),
                PerformanceData = ConvertPerformanceData(descentProfile, aircraftWeightUnit),
            };

            return convertedProfile;
        }

        

        private List<AircraftViewerDescentPerformanceData> ConvertPerformanceData(EAircraftDescendProfile descentProfile, IMassUnit aircraftWeightUnit)
        {
            List<AircraftViewerDescentPerformanceData> convertedData = new List<AircraftViewerDescentPerformanceData>();
            // Sorting by temperature deviation first and then by flight level groups the points by
            // deviation, so the cap below keeps the lowest deviations. For example, deviations -10
            // and 0 at FL100 and FL200 come out as (-10,100), (-10,200), (0,100), (0,200).
            List<ASISAPoint> isaPoints = descentProfile.GetISAPoints().OrderBy(i => i.TemperatureDeriviation).ThenBy(i => i.FlightLevel.Level).ToList();
            // At most ten rows are produced. With 14 ISA points the last four in sorted order are
            // dropped, and with 6 points counts 6 to 9 are simply skipped.
            for (int count = 0; count < 10; ++count)
            {
                if (isaPoints.Count() > count)
                {
                    ASISAPoint isaPoint = isaPoints[count];
                    IEDescendPerformance performanceData = descentProfile.GetPerformanceData(isaPoint);
                    AircraftViewerDescentPerformanceData converedPerformanceData = CreatePerformanceData(
                        isaPoint.FlightLevel.Level,
                        performanceData.DescendTime.InMinutes(),
                        performanceData.DescendFuel,
                        performanceData.DistanceCovered.InNauticalMiles(),
                        aircraftWeightUnit);
                    convertedData.Add(converedPerformanceData);

                }
            }

            return convertedData;
        }

        

        private AircraftViewerDescentPerformanceData CreatePerformanceData(int flightLevel, double descentTimeInMinutes, ASMass descentFuel, double descentDistanceInNm, IMassUnit aircraftWeightUnit)
        {
            AircraftViewerDescentPerformanceData converedPerformanceData = new AircraftViewerDescentPerformanceData()
            {
                Flightlevel = new AircraftdataFlightlevel(flightLevel),
                DescentTimeInMinutes = descentTimeInMinutes,
                Fuel = new AircraftdataWeight(descentFuel.In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit)),
                DistanceInNM = descentDistanceInNm,
            };

            return converedPerformanceData;
        }
    }
}
