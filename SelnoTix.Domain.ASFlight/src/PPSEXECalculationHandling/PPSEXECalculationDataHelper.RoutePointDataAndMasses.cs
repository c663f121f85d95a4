/*
 * Turns a resolved ATC route point, together with an optional matching navigation-database point,
 * into the string fields that describe it: FIR, ICAO area code, magnetic variation, radio
 * frequency, a one-letter point type, flight level and leg and accumulated distance. Where both
 * sources are present, the navigation-database point wins, and a null route point always gives an
 * empty string. Frequency lookups go to the navigation repository for the given date. The file
 * also holds the public FLT sanitizing and calculation-factory members, and mass helpers for dry
 * operating index, landing mass and total crew weight.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Business.Logic.Aviation.Route.RouteEntities;
using SelnoTix.Domain.Aircraft;
using SelnoTix.Domain.ASFlight.ExtensionMethods;
using SelnoTix.Domain.ASFlight.FlightCalculation;
using SelnoTix.Domain.ASFlight.FlightLog;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASRoute;
using SelnoTix.LegacyFoundation.LanvaDex;
using SelnoTix.Legacy.Navigation;
using SelnoTix.Utility.ASStringUtility;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    public partial class PPSEXECalculationDataHelper : IPPSEXECalculationDataHelper
    {
        /// <summary>
        /// Unanchored, so a match anywhere in the identifier counts: four digits then a word
        /// character, two digits, a word character and two digits, or a word character then four
        /// digits; for example "5020N" matches and "ABCDE" does not.
        /// </summary>
        private static readonly Regex WayPointIsOceanicRegex = new Regex(@"\d{4}\w|\d{2}\w\d{2}|\w\d{4}", RegexOptions.Compiled);

        /// <summary>
        /// A null route point returns empty even when a navigation point is given; otherwise the
        /// navigation point's FIR takes precedence over the route point's own value.
        /// </summary>
        private string GetPointFIR(Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoutePoint atcRoutePoint, IPoint positionNavPoint)
        {
            if (atcRoutePoint == null)
            {
                return string.Empty;
            }

            if (positionNavPoint != null)
            {
                return positionNavPoint.FIR;
            }

            return atcRoutePoint.FIR;
        }

        /// <summary>
        /// Same precedence as GetPointFIR: empty for a null route point, then the navigation
        /// point's ICAO, then the route point's area code.
        /// </summary>
        private string GetPointIcaoAreaCode(Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoutePoint atcRoutePoint, IPoint positionNavPoint)
        {
            if (atcRoutePoint == null)
            {
                return string.Empty;
            }

            if (positionNavPoint != null)
            {
                return positionNavPoint.ICAO;
            }

            return atcRoutePoint.IcaoAreaCode;
        }

        /// <summary>
        /// Same precedence again, but for the magnetic variation text.
        /// </summary>
        private string GetPointMagneticVariation(Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoutePoint atcRoutePoint, IPoint positionNavPoint)
        {
            if (atcRoutePoint == null)
            {
                return string.Empty;
            }

            if (positionNavPoint != null)
            {
                return positionNavPoint.MagneticVariationString;
            }

            return atcRoutePoint.MagneticVariation;
        }

        /// <summary>
        /// Both latitude and longitude must differ by strictly less than 0.000001 for the positions
        /// to count as equal.
        /// </summary>
        private bool PositionsAreEqual(ISphericalCoordinate position1, clsPosition position2)
        {
            return ((Math.Abs(position1.Latitude - position2.Latitude) < 0.000001) && (Math.Abs(position1.Longitude - position2.Longitude) < 0.000001));
        }

        /// <summary>
        /// Narrows all repository waypoints that share the route point's identifier down to a
        /// single candidate: one hit is used at once, then a single FIR match is used, then a type
        /// match is tried within the FIR matches, or within all hits if none share the FIR. If zero
        /// or several candidates remain, the result is empty. Named points and airports skip the
        /// lookup entirely.
        /// </summary>
        private string GetFrequency(Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoutePoint atcRoutePoint, DateTime dateTime)
        {
            if (atcRoutePoint == null || atcRoutePoint.Type == NavPointType.Named || atcRoutePoint.Type == NavPointType.Airport)
            {
                return "";
            }

            var navigationPoints = NavigationDataManagerAccessor.Instance(dateTime).Repository.GetAllWaypointsByIdentifier(atcRoutePoint.Identifier).ToList();
            if (!navigationPoints.Any())
            {
                return "";
            }

            if (navigationPoints.Count == 1)
            {
                return GetFrequency(navigationPoints.First(), dateTime);
            }

            var pointsWithFirMatchAndType = navigationPoints.Where(p => p.FIR == atcRoutePoint.FIR).ToList();
            if (pointsWithFirMatchAndType.Any() && pointsWithFirMatchAndType.Count == 1)
            {
                return GetFrequency(pointsWithFirMatchAndType.First(), dateTime);
            }

            var navPoints = pointsWithFirMatchAndType.Any() ? pointsWithFirMatchAndType.Where(p => NavPointTypeIsMatch(p, atcRoutePoint.Type)).ToList() : navigationPoints.Where(p => NavPointTypeIsMatch(p, atcRoutePoint.Type)).ToList();
            if (navPoints.Any() && navPoints.Count == 1)
            {
                return GetFrequency(navPoints.First(), dateTime);
            }

            return string.Empty;
        }

        /// <summary>
        /// Terminal points get a repository lookup first; every other point type reports its own
        /// frequency.
        /// </summary>
        private string GetFrequency(IPoint navPoint, DateTime dateTime)
        {
            if (navPoint is ETerminalPoint terminalPoint)
            {
                return GetTerminalPointFrequency(terminalPoint, dateTime);
            }

            return navPoint.GetFrequency();
        }

        /// <summary>
        /// Checks the terminal NDB table before the VHF table, both keyed by PointId, and falls
        /// back to the terminal point's own frequency when neither holds it.
        /// </summary>
        private string GetTerminalPointFrequency(ETerminalPoint terminalPoint, DateTime dateTime)
        {
            if (terminalPoint == null)
            {
                return "";
            }

            var navigationRepository = NavigationDataManagerAccessor.Instance(dateTime).Repository;
            if (navigationRepository.TerminalNDBNavaids.ContainsKey(terminalPoint.PointId))
            {
                return navigationRepository.TerminalNDBNavaids[terminalPoint.PointId].GetFrequency();
            }

            if (navigationRepository.TerminalVHFNavaids.ContainsKey(terminalPoint.PointId))
            {
                return navigationRepository.TerminalVHFNavaids[terminalPoint.PointId].GetFrequency();
            }

            return terminalPoint.GetFrequency();
        }

        /// <summary>
        /// NDB and VHF navaids and waypoints map to NDB, VHF and Named; any other point type never
        /// matches, so it is dropped by the type filter in GetFrequency.
        /// </summary>
        private bool NavPointTypeIsMatch(IPoint navPoint, NavPointType navPointType)
        {
            if (navPoint is ENDBNavaid)
            {
                return navPointType == NavPointType.NDB;
            }

            if (navPoint is EVHFNavaid)
            {
                return navPointType == NavPointType.VHF;
            }

            if (navPoint is EWaypoint)
            {
                return navPointType == NavPointType.Named;
            }

            return false;
        }

        /// <summary>
        /// Returns a one-letter code, checked in this order: airport, runway, VHF navaid subtype,
        /// custom, named (oceanic or not), and then the first letter of the type name.
        /// </summary>
        private string GetPointType(Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoutePoint atcRoutePoint, EFlightRoute flightRoute)
        {
            if (atcRoutePoint == null)
            {
                return string.Empty;
            }

            if (flightRoute == null)
            {
                return string.Empty;
            }

            // Both endpoints are cast to EAirportRoutePart, so a departure or destination of
            // another route-part type throws InvalidCastException here.
            if (atcRoutePoint.Identifier == ((EAirportRoutePart)flightRoute.DepartureAirport).Airport.Identifier || atcRoutePoint.Identifier == ((EAirportRoutePart)flightRoute.DestinationAirport).Airport.Identifier)
            {
                return "P";
            }

            // For example, "RW27L" leaves "27L", its first two characters "27" parse as an
            // integer, and the result is "R"; "RWY" leaves "Y", which is too short, and falls
            // through.
            if (atcRoutePoint.Identifier.StartsWith("RW"))
            {
                var sub = atcRoutePoint.Identifier.Replace("RW", "");
                if (sub.Length >= 2)
                {
                    var i = 0;
                    if (int.TryParse(sub.Substring(0, 2), out i))
                    {
                        return "R";
                    }
                }
            }

            // A VHF navaid whose subtype is none of those listed falls through to the last line
            // and gets "V" from the type name.
            if (atcRoutePoint.Type == NavPointType.VHF)
            {
                if (atcRoutePoint.VHFNavaidType == VHFNavaidType.VOR)
                {
                    return "V";
                }

                if (atcRoutePoint.VHFNavaidType == VHFNavaidType.VORDME || atcRoutePoint.VHFNavaidType == VHFNavaidType.DME)
                {
                    return "D";
                }

                if (atcRoutePoint.VHFNavaidType == VHFNavaidType.TACAN)
                {
                    return "T";
                }
            }

            if (atcRoutePoint.Type == NavPointType.Custom)
            {
                return "I";
            }

            if (atcRoutePoint.Type == NavPointType.Named)
            {
                // A named point that matches the oceanic pattern, such as "5020N", gets "O"; other
                // named points get "A".
                if (WayPointIsOceanicRegex.IsMatch(atcRoutePoint.Identifier))
                {
                    return "O";
                }

                return "A";
            }

            // Takes the first letter of the enum member's name, so the code depends on how the
            // NavPointType values are spelled.
            return atcRoutePoint.Type.ToString().Substring(0, 1);
        }

        private string GetAtcRouteFlightlevel(Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoutePoint atcRoutePoint)
        {
            if (atcRoutePoint == null)
            {
                return string.Empty;
            }

            return atcRoutePoint.FL;
        }

        private string GetAtcRouteDistance(Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoutePoint atcRoutePoint)
        {
            if (atcRoutePoint == null)
            {
                return string.Empty;
            }

            // The invariant culture keeps the decimal separator as '.' whatever the thread culture
            // is.
            return atcRoutePoint.Distance_previous.ToString(CultureInfo.InvariantCulture);
        }

        private string GetAtcRouteAccumDistance(Business.Logic.Aviation.Route.RouteEntities.ResolvedATCRoutePoint atcRoutePoint)
        {
            if (atcRoutePoint == null)
            {
                return string.Empty;
            }

            return atcRoutePoint.Distance_accumulated.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Changes the caller's FLTFile in place before serializing it, so the cleared fields stay
        /// cleared on that object after the call.
        /// </summary>
        public string SanitizeFLTDataAsText(FLTFile fltData)
        {
            fltData.CalculationType = string.Empty;
            fltData.CalculationId = Guid.Empty;
            fltData.UniqueId = string.Empty;

            return new FLTFileSaver().GetFLTText(fltData); 
        }

        /// <summary>
        /// Passes the specification's Gufi and the current local time to the PPSEXECalculation
        /// constructor, along with the inputs; a null flightSpecification throws a
        /// NullReferenceException.
        /// </summary>
        public IPPSEXECalculation CreatePPSEXECalculationObject(IEFlightSpecification flightSpecification, EFlightRoute flightRoute, EFlightCalculationType calculationType, Func<IEFlightSpecification, EFlightRoute, EFlightCalculationType, IFlightLog> calculationFunction, Action<IPPSEXECalculation> callbackTask)
        {
            return new PPSEXECalculation(flightSpecification.Gufi, DateTime.Now, flightSpecification, flightRoute, calculationType, calculationFunction, callbackTask);
        }

        /// <summary>
        /// Returns 0 with statusOfCalculation false unless an index is found for the specification
        /// and both the divisor and the total weight are non-zero.
        /// </summary>
        private double CalculateDryOperatingIndex(EFlightSpecification flightSpec, string crewWeights, string crewArms, string cateringWeight, string cateringArm, out bool statusOfCalculation)
        {
            statusOfCalculation = false;
            var doi = 0.0d;
            var index = ASConfiguration.EApplication.UserInstance(flightSpec.User).IndexManager.GetIndex(flightSpec);
            if (index != null)
            {
                var totalWeight = 0.0d;
                var totalMoment = 0.0d;
                // Starts from the basic operating mass and arm of a clone, so the specification's
                // own aircraft state is not changed; the mass is taken in pounds.
                var aircraftState = ((Aircraft.EAircraftState)flightSpec.AircraftState).CreateBasicOperatingClone();
                totalWeight = aircraftState.GetBasicOperatingMass().In(new Pound());
                var totalArm = aircraftState.GetBasicOperatingArm();
                totalMoment = totalWeight * totalArm;

                // Crew weights and arms are parallel ';'-separated lists paired by position, and
                // the whole crew part is skipped when the two lists differ in length. These
                // values, like catering, are added as given, with no unit conversion.
                if (!string.IsNullOrEmpty(crewWeights) && !string.IsNullOrEmpty(crewArms))
                {
                    var weights = crewWeights.Split(';');
                    var arms = crewArms.Split(';');
                    if (weights.Count() > 0 && weights.Count() == arms.Count())
                    {
                        for (var i = 0; i < weights.Count(); i++)
                        {
                            var weight = weights[i].ParseToDouble();
                            var arm = arms[i].ParseToDouble();
                            totalWeight += weight;
                            totalMoment += weight * arm;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(cateringWeight) && !string.IsNullOrEmpty(cateringArm))
                {
                    var weight = cateringWeight.ParseToDouble();
                    var arm = cateringArm.ParseToDouble();
                    totalWeight += weight;
                    totalMoment += weight * arm;
                }

                if (index.DividedBy != 0.0 && totalWeight != 0.0)
                {
                    var convert_units_coefficient = (index.WeightUnit.ToUpper().Equals("L")) ? 1.0 : 2.20462262184878; // 2.20462262184878 - convert the kilograms to pounds (lb)

                    // For example, with weight unit "L", a total weight of 100000, a mean arm
                    // (moment / weight) of 1000, a reference point of 900, a divisor of 10000 and
                    // an add of 50, the index is 100000 × 100 / 10000 + 50 = 1050.
                    doi = (totalWeight / convert_units_coefficient) * ((totalMoment / totalWeight) - index.ReferencePoint) / index.DividedBy + index.Add;
                    statusOfCalculation = true;
                }
            }

            return doi;
        }

        /// <summary>
        /// Gives an empty mass for a null log. Otherwise the log must be the concrete EFlightLog,
        /// because any other IFlightLog implementation makes the cast throw.
        /// </summary>
        public ASMass GetAircraftLandingMass(IFlightLog iFlightLog)
        {
            var aircraftLandingMass = ASMass.Create();
            if (iFlightLog != null)
            {
                aircraftLandingMass = ((EFlightLog)iFlightLog).LandingMass;
            }

            return aircraftLandingMass;
        }

        /// <summary>
        /// Adds up, in pounds, the role weight of every crew compartment entry that has a crew
        /// member assigned; the total is zero when the structure is not an EStructure or has no
        /// compartment list.
        /// </summary>
        private ASMass GetTotalCrewWeight(EFlightSpecification flightSpec)
        {
            if (flightSpec?.AircraftState?.Structure is EStructure && flightSpec?.AircraftState?.Structure?.CrewCompartmentList != null)
            {
                return ASMass.Create(((EStructure)flightSpec.AircraftState.Structure).CrewCompartmentList.GetAllCrew().Where(c => c.CrewMember != null).Sum(c => c.CrewRole.Weight.In(new Pound())), new Pound());
            }

            return ASMass.Zero;
        }
    }
}
