/*
 * Converts domain aircraft values (flight levels, ISA points, masses, depressurization descent
 * steps) into the viewer's data types and scales climb or descent fuel and distance linearly by
 * elapsed time. The list converters return an empty list on null input, never null. Weight
 * matching rebuilds the viewer weight as an ASMass in its own unit and leaves the comparison to
 * ASMass equality. The class holds no fields, so its protected helpers can be called by derived
 * converters in any order.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Domain.Aircraft;
using SelnoTix.UIUtilities.AircraftViewer;
using SelnoTix.UIUtilities.AircraftViewer.AircraftData;
using SelnoTix.UIUtilities.AircraftViewer.ClimbProfiles;
using SelnoTix.UIUtilities.AircraftViewer.CruiseProfiles;
using SelnoTix.UIUtilities.AircraftViewer.DescentProfiles;
using SelnoTix.UIUtilities.AircraftViewer.Enums;
using SelnoTix.UIUtilities.AircraftViewer.MassAndBalance;
using SelnoTix.UIUtilities.AircraftViewer.Utilities;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Pressure;
using SelnoTix.Utility.ASUnits.Time;

namespace SelnoTix.UIUtilities.AircraftPerformanceDataConverters
{
    public class AircraftPerformanceDataConverter
    {
        #region Methods

        protected List<AircraftdataFlightlevel> ConvertFlightlevels(List<ASFlightLevel> flightLevels)
        {
            var result = new List<AircraftdataFlightlevel>();

            // A null source gives an empty list, so callers can iterate without a null check.
            if (flightLevels == null)
            {
                return result;
            }

            foreach (var flightLevel in flightLevels)
            {
                result.Add(new AircraftdataFlightlevel(flightLevel.Level));
            }

            return result;
        }

        /// <summary>
        /// Linear share of total climb fuel: 300 over 20 climb minutes at 5 minutes gives 300 / 20
        /// * 5 = 75, in the base unit; times past the climb time are not clamped.
        /// </summary>
        protected AircraftdataWeight GetInterpolatedFuel(ASTime time, AircraftViewerClimbPerformanceData baseData)
        {
            // Guards the division; with zero climb time the base fuel instance itself is returned,
            // not a new object.
            if (baseData.ClimbTimeInMinutes == 0)
            {
                return baseData.Fuel;
            }
            else
            {
                return new AircraftdataWeight(
                    baseData.Fuel.Value / baseData.ClimbTimeInMinutes * time.InMinutes(),
                    baseData.Fuel.Unit);
            }
        }

        protected AircraftdataWeight GetInterpolatedFuel(ASTime time, AircraftViewerDescentPerformanceData baseData)
        {
            if (baseData.DescentTimeInMinutes == 0)
            {
                return baseData.Fuel;
            }
            else
            {
                return new AircraftdataWeight(
                    baseData.Fuel.Value / baseData.DescentTimeInMinutes * time.InMinutes(),
                    baseData.Fuel.Unit);
            }
        }

        /// <summary>
        /// Linear share of total climb distance: 40 NM over 20 minutes at 5 minutes gives 10 NM; 30
        /// minutes would give 60 NM.
        /// </summary>
        protected double GetInterpolatedDistance(ASTime time, AircraftViewerClimbPerformanceData baseData)
        {
            if (baseData.ClimbTimeInMinutes == 0)
            {
                return baseData.DistanceInNM;
            }
            else
            {
                return baseData.DistanceInNM / baseData.ClimbTimeInMinutes * time.InMinutes();
            }
        }

        /// <summary>
        /// Same proportion as the climb overload; zero descent time returns the full distance.
        /// </summary>
        protected double GetInterpolatedDistance(ASTime time, AircraftViewerDescentPerformanceData baseData)
        {
            if (baseData.DescentTimeInMinutes == 0)
            {
                return baseData.DistanceInNM;
            }
            else
            {
                return baseData.DistanceInNM / baseData.DescentTimeInMinutes * time.InMinutes();
            }
        }

        protected bool IsWeightMatch(ASMass weight, AircraftdataWeight aircraftDataWeight)
        {
            // Either side null means no match; the is-null test avoids any overloaded equality
            // operator.
            if (weight is null || aircraftDataWeight == null)
            {
                return false;
            }

            // Any unit other than Lbs is read as kilograms, so the mass carries the viewer
            // weight's own unit whatever the variable is called.
            var weightInPounds = aircraftDataWeight.Unit == AircraftdataWeightUnit.Lbs ? ASMass.Create(aircraftDataWeight.Value, new Pound()) : ASMass.Create(aircraftDataWeight.Value, new Kilogram());

            return weight == weightInPounds;
        }

        /// <summary>
        /// Same check, but the first side is a raw number always taken as pounds.
        /// </summary>
        protected static bool IsWeightMatch(double weightInPounds, AircraftdataWeight aircraftDataWeight)
        {
            if (aircraftDataWeight == null)
            {
                return false;
            }

            var weight = ASMass.Create(weightInPounds, new Pound());
            var comparativeWeight = aircraftDataWeight.Unit == AircraftdataWeightUnit.Lbs ? ASMass.Create(aircraftDataWeight.Value, new Pound()) : ASMass.Create(aircraftDataWeight.Value, new Kilogram());

            return weight == comparativeWeight;
        }

        protected List<AircraftdataISAPoint> ConvertISAPoints(IEnumerable<ASISAPoint> isaPoints)
        {
            var result = new List<AircraftdataISAPoint>();

            if (isaPoints == null)
            {
                return result;
            }

            foreach (var point in isaPoints)
            {
                // Copies only the flight level number and temperature deviation of each point.
                result.Add(new AircraftdataISAPoint(point.FlightLevel.Level, point.TemperatureDeriviation));
            }

            return result;
        }

        protected List<AircraftdataWeight> ConvertWeights(IEnumerable<ASMass> weights, IMassUnit aircraftWeightUnit)
        {
            var result = new List<AircraftdataWeight>();

            if (weights == null)
            {
                return result;
            }

            foreach (var asMass in weights)
            {
                // The unit is converted per element, so an unsupported unit throws on the first
                // weight but an empty sequence never throws.
                result.Add(new AircraftdataWeight(asMass.In(aircraftWeightUnit, -1), ConvertAircraftWeightUnit(aircraftWeightUnit)));
            }

            return result;
        }

        protected static AircraftdataWeightUnit ConvertAircraftWeightUnit(IMassUnit massUnit)
        {
            // Matching is case-insensitive, so "KG" and "Lbs" both map; "lb" or any other
            // abbreviation falls through to the exception.
            switch (massUnit.Abrevation.ToLowerInvariant())
            {
                case "kg":
                    return AircraftdataWeightUnit.Kg;
                case "lbs":
                    return AircraftdataWeightUnit.Lbs;
            }

            throw new IndexOutOfRangeException("Invalid unit abbreviation");
        }

        protected AircraftViewerDepressurizationDescentData ConvertDepressurizationDescentData(DepressurizationDescent depressurizationDescent)
        {
            var viewerData = new AircraftViewerDepressurizationDescentData();

            // A null descent yields an empty viewer object rather than null.
            if (!(depressurizationDescent is null))
            {
                foreach (var depressurizationDescentStep in depressurizationDescent.DepressurizationDescentSteps)
                {
                    // Null steps are skipped, so the viewer list can be shorter than the source.
                    if (!(depressurizationDescentStep is null))
                    {
                        viewerData.DepressurizationDescentSteps.Add(new AircraftViewerDepressurizationDescentStepData(
                            new AircraftdataFlightlevel(depressurizationDescentStep.FlightLevel.Level),
                            new AircraftdataDurationInMinutes((int)Math.Ceiling(depressurizationDescentStep.Time.InMinutes()))));
                    }
                }
            }

            return viewerData;
        }

        #endregion
    }
}
