/*
 * Reads the text output of a route comparison calculation and writes its per-route results into a
 * list of flight routes. Header lines starting with FUELUNIT; and CURRENCY; give the mass and
 * money units. Every line after the RESULTS; line is parsed into a result whose 1-based Index
 * picks the route to update with fuel, time and costs. One shared instance is reached through the
 * lock-guarded Instance property, which can also be replaced. The protected constructor and
 * virtual methods let a subclass take over validation or parsing.
 */
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASRoute;
using SelnoTix.Domain.ASFlight.Ressources;
using SelnoTix.Utility.ASUnits.ASMass;
using SelnoTix.Utility.ASUnits.Currency;
using SelnoTix.Utility.ASUnits.Time;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace SelnoTix.Domain.ASFlight
{
    public class MRouteCalculationParser
    {
        #region private static members
        private static MRouteCalculationParser s_Instance = null;
        private static object s_AccessControl = new object();
        #endregion

        #region protected constructor
        protected MRouteCalculationParser()
        {
        }
        #endregion

        #region public static properties
        /// <summary>
        /// The instance is built on the first get. Setting it to null makes the next get build a
        /// fresh default instance.
        /// </summary>
        public static MRouteCalculationParser Instance
        {
            get
            {
                lock (s_AccessControl)
                {
                    if (s_Instance == null)
                    {
                        s_Instance = new MRouteCalculationParser();
                    }
                }
                return s_Instance;
            }
            set { lock (s_AccessControl) { s_Instance = value; } }
        }
        #endregion

        #region public interface
        /// <summary>
        /// Returns false without touching the routes when validation fails. Otherwise it returns
        /// what doParse returns, which in this class is true unless it throws.
        /// </summary>
        public virtual bool DoParse(
            string routeCalculationString, 
            EFlightSpecification flightSpec,
            List<EFlightRoute> routes)
        {
            if (!validateArgs(routeCalculationString, flightSpec, routes))
                return false;
            return doParse(routeCalculationString, flightSpec, routes);
        }
        #endregion

        #region protected interface
        /// <summary>
        /// Rejects null or empty text, a null specification, and a null or empty route list.
        /// </summary>
        protected virtual bool validateArgs(
            string routeCalculationString, 
            EFlightSpecification flightSpec,
            List<EFlightRoute> routes)
        {
            if (String.IsNullOrEmpty(routeCalculationString))
                return false;
            if (flightSpec == null)
                return false;
            if (routes == null || routes.Count == 0)
                return false;
            return true;
        }
        protected virtual bool doParse(
            string routeCalculationString,
            EFlightSpecification flightSpec,
            List <EFlightRoute> routes)
        {
            const string fuelUnit = "FUELUNIT;";
            string fuelUnitString = "";
            const string currency = "CURRENCY;";
            string currencyString = "";
            const string resultKeyword = "RESULTS;";
            List<string> resultsString = new List<string>();
            bool inResults = false;

            StringReader reader = new StringReader(routeCalculationString);
            // Quotes are stripped before the keyword checks. Keywords are matched through ToUpper,
            // but the value keeps the line's own case. Example: "\"FuelUnit;Kg\"" becomes
            // FuelUnit;Kg, which sets fuelUnitString to "Kg".
            string line = reader.ReadLine();
            // read through the lines
            while (line != null)
            {
                // clean up line
                line = line.Replace("\"", "");
                // addline to result string
                if (inResults)
                    resultsString.Add(line);
                // check for keywords
                if (line.ToUpper().StartsWith(fuelUnit))
                    fuelUnitString = line.Substring(fuelUnit.Length);             
                if (line.ToUpper().StartsWith(currency))
                    currencyString = line.Substring(currency.Length);
                // inResults is set only after the add check, so the RESULTS line itself is not
                // collected. Every later line is collected, including keyword lines and blank
                // lines, and a blank one makes doParseRouteResult throw.
                if (line.ToUpper().StartsWith(resultKeyword))
                    inResults = true;
                // do next line
                line = reader.ReadLine();
            }

            for (int i = 0; i < resultsString.Count; i++)
            {
                string resultLine = resultsString[i];
                ERouteCalculationResult result = null;
                // Index is 1-based: with three routes, Index 3 updates routes[2] and Index 4 is
                // skipped. A zero value is treated as absent and leaves the route's existing
                // value.
                if (doParseRouteResult(resultLine, out result) == true && routes.Count >= result.Index)
                {
                    EFlightRoute foundRoute = routes[result.Index - 1];
                    // set fuel
                    if (result.Fuel != 0)
                    {
                        // The fuel unit is checked only when fuel is non-zero, so an unknown unit
                        // throws only then.
                        if (fuelUnitString.Equals("lbs", StringComparison.CurrentCultureIgnoreCase) == true)
                            foundRoute.RouteAircraftFuel = ASMass.Create(result.Fuel, new Pound());
                        else if (fuelUnitString.Equals("Kg", StringComparison.CurrentCultureIgnoreCase) == true)
                            foundRoute.RouteAircraftFuel = ASMass.Create(result.Fuel, new Kilogram());
                        else
                            throw new Exception("Unrecognized fuel unit");
                    }
                    // set time
                    if (result.Time != 0)
                    {
                        // The result's time value is read as minutes.
                        foundRoute.RouteTime = ASTime.Create<Minute>(result.Time);
                    }
                    // parse currency element
                    ICurrencyUnit u = null;
                    // The currency is checked for every matched result, even when all costs are
                    // zero. A missing CURRENCY line leaves currencyString empty, so it throws
                    // here.
                    if (currencyString.Equals("EUR", StringComparison.CurrentCultureIgnoreCase) == true)
                        u = new Euro();
                    else if (currencyString.Equals("USD", StringComparison.CurrentCultureIgnoreCase) == true)
                        u = new Dollar();
                    else throw new Exception("Unrecognized currency unit for route comparison file");
                    // set aircraft cost
                    if (result.AircraftCost != 0)
                    {
                        foundRoute.RouteAircraftCost = ASMoney.Create(u, result.AircraftCost);
                    }
                    // set fuel cost
                    if (result.FuelCost != 0)
                    {
                        foundRoute.RouteAircraftFuelCost = ASMoney.Create(u, result.FuelCost);
                    }
                    // set overflight cost
                    if (result.OverflightCost != 0)
                    {
                        // The overflight cost value is what fills RouteTotalFlightCost.
                        foundRoute.RouteTotalFlightCost = ASMoney.Create(u, result.OverflightCost);
                    }
                    // indicate calculation performed
                    foundRoute.RouteCalculationSucceeded = true;
                }

            }



            // Returns true even when no result line matched a route. Failures show up as
            // exceptions instead.
            return true;
        }
        /// <summary>
        /// Throws on an empty line or a line without ';', and otherwise hands the whole line to
        /// ERouteCalculationResult. It therefore never returns false.
        /// </summary>
        protected virtual bool doParseRouteResult(
            string routeResultString,
            out ERouteCalculationResult routeResult)
        {
            if (String.IsNullOrEmpty(routeResultString))
                throw new PPSFlightCalculatorAdapterException(
                    Strings.ERR_PPS_ROUTECALC_RESULT_FILE_IS_EMPTY);
            if (routeResultString.IndexOf(";") < 0)
                throw new PPSFlightCalculatorAdapterException(
                    Strings.ERR_PPS_ROUTECALC_RESULT_FILE_CONTAINS_INVALID_DATA);
            routeResult = new ERouteCalculationResult(routeResultString);
            return true;
        }
        #endregion
    }
}
