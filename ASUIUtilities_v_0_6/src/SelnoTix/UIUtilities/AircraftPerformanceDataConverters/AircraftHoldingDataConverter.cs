/*
 * Converts domain holding profiles into aircraft viewer data, one record per profile with a
 * fuel-flow row for each ISA point. ConvertHoldingProfiles maps the list, and
 * ConvertHoldingProfile copies identity, basic mass and fuel deviation and hands the rows to
 * ConvertPerformanceData. Fuel flow is expressed in the caller's mass unit through the inherited
 * unit conversion.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain;
using SelnoTix.UIUtilities.AircraftViewer.HoldingProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;

namespace SelnoTix.UIUtilities.AircraftPerformanceDataConverters
{
    public class AircraftHoldingDataConverter: AircraftPerformanceDataConverter
    {
        /// <summary>
        /// Returns an empty list for null or empty input. Otherwise the result has one entry per
        /// input entry, including a null wherever the input holds a null profile.
        /// </summary>
        public List<AircraftViewerHoldingProfileData> ConvertHoldingProfiles(EAircraftHoldingProfileList holdingProfileList, IMassUnit aircraftWeightUnit)
        {
            if (holdingProfileList == null || !holdingProfileList.Any())
            {
                return new List<AircraftViewerHoldingProfileData>();
            }

            return holdingProfileList.Select(p => ConvertHoldingProfile(p, aircraftWeightUnit)).ToList();
        }

        private AircraftViewerHoldingProfileData ConvertHoldingProfile(EAircraftHoldingProfile holdingProfile, IMassUnit aircraftWeightUnit)
        {
            if (holdingProfile == null)
            {
                return null;
            }
            AircraftViewerHoldingProfileData convertedProfile = new AircraftViewerHoldingProfileData()
            {
                Id = holdingProfile.Id,
                Name = holdingProfile.Name,
                FlightLevels = ConvertFlightlevels(holdingProfile.GetDefinedFlightLevels()),
                HoldingBasicMass = holdingProfile.HoldingBasicMass,
                FuelDeviationPer1000MassUnits = holdingProfile.FuelDeviationPer1000MassUnits,
                PerformanceData = ConvertPerformanceData(holdingProfile, aircraftWeightUnit),
            };

            return convertedProfile;
        }

        private List<AircraftViewerHoldingPerformanceData> ConvertPerformanceData(EAircraftHoldingProfile holdingProfile, IMassUnit aircraftWeightUnit)
        {
            // Rows follow the order GetISAPoints yields, with no sorting or limit. Only flight
            // level and fuel flow are copied, so two points that differ only in temperature
            // deviation give two rows with the same flight level.
            return holdingProfile.GetISAPoints().Select(point => {
                EHoldingPerformanceData performanceData = holdingProfile.GetPerformanceData(point);
                return new AircraftViewerHoldingPerformanceData()
                {
                    Flightlevel = new AircraftdataFlightlevel(point.FlightLevel.Level), 
                    FuelFlow = new AircraftdataWeight(performanceData.FuelFlow.In(aircraftWeightUnit), ConvertAircraftWeightUnit(aircraftWeightUnit))
                };
            }).ToList();
        }
    }
}
