/*
 * Per-user fuel price manager that reads prices from CSV files in the account's fuel price
 * location and turns them into fuel prices and per-unit fuel costs on a flight specification.
 * Departure prices come from the matcher, ranked by match weight; destination prices come from all
 * prices for the destination airport. Recalculate then derives per-gallon, per-pound and per-liter
 * costs either from the departure price or, when configured, from a global user price chosen by
 * the aircraft's fuel type.
 */
using System;
using System.Collections.Generic;

using SelnoTix.Domain.ASDesignPatterns;
using System.Linq;
using SelnoTix.Domain.ASLocation;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASFlight.FlightSpecification;
using SelnoTix.Domain.ASFlight.Mediator.Adapters.FuelPrices;
using SelnoTix.Domain.ASFlight.Entity.FuelPrice;
using ASInterfaces.ManagerInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using ConfigurationUtilities;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.ASLocation.Locator;
using ASConfiguration;
using SelnoTix.Utility.ASUnits.Currency;
using SelnoTix.Domain.ASMediator.Managers;
using SelnoTix.Domain.ASMediator;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;

namespace SelnoTix.Domain.ASFlight.Mediator
{
    [UserSpecific]
    public class MFuelPriceManager : MBaseUserManager<string, EFuelPrice>, IMFuelPriceManager
    {
        private IMFuelPriceAdapter adapter;
        private EFuelPriceMatcher stdMatcher;
        private IAirportManager airportManagerInstance;

        /// <summary>
        /// The adapter is created first because GetAllFuelPrices reads through it; the prices it
        /// returns here are discarded.
        /// </summary>
        internal MFuelPriceManager(IUserSpecificManagersRepository owner, IUser user) : base(user)
        {
            this.adapter = this.getAdapter();
            GetAllFuelPrices();
            airportManagerInstance = AirportManager.GetInstance(DateTime.UtcNow,user);
        }

        public static MFuelPriceManager CreateManagerInstance(IUserSpecificManagersRepository owner)
        {
            return new MFuelPriceManager(owner, owner.User);
        }
        #region FuelPrice-Specific Logic
        /// <summary>
        /// Returns a collection of fuel spec that the match the specified flight 
        /// specification.
        /// 
        /// Warning: As with all matchers, if one or more required values are not 
        /// supplied in the flight specification the fuel spec will not be returned.
        /// 
        /// For example, if a flight spec doesn't contain a flight altitude AND the 
        /// matched fuel spec specifies one or more for flight altitude, then it's
        /// matching weight will always be 0.
        /// </summary>
        public IEnumerable<IEFuelPrice> GetFuelPrices(IEFlightSpecification iFlightSpec)
        {
            // A new matcher over the adapter's current prices is built on every call; a spec that
            // is not an EFlightSpecification is passed on as null.
            this.stdMatcher = new EFuelPriceMatcher(this.adapter.GetFuelPrices());
            var flightSpec = iFlightSpec as EFlightSpecification;

            return this.stdMatcher.GetFuelPrices(flightSpec);
        }

        public IEnumerable<IEFuelPrice> GetAllFuelPrices()
        {
            return this.adapter.GetFuelPrices();
        }

        #region Adapter-specific Repository
        private IMFuelPriceAdapter getAdapter()
        {
            // The CSV directory is resolved from the default fuel price location of the user's
            // current account.
            var directoryPath = new MFuelPriceLocator().ResolveLocation(ASLocation.MFuelPriceDefaultLocation.Create(User.CurrentAccount)) as MDirectoryAddress;
            return new MFuelPriceCSVAdapter(directoryPath.Path, this.User);
        }
        #endregion
        #endregion

        public void Recalculate(IEFlightSpecification flightSpecification)
        {
            var flightSpec = flightSpecification as EFlightSpecification;
            if (flightSpec != null)
            {
                var fuelPrices = GetFuelPrices(flightSpec);

                if (fuelPrices != null && fuelPrices.Any())
                {
                    // Highest match weight first, and a price without a match weight ranks as
                    // weight 1; e.g. weights 3, none and 0 order as 3, none, 0.
                    var departurePrices = fuelPrices.OrderByDescending(f => (f as IMatchWeightEnabledEntity)?.MatchWeight ?? 1);

                    var departurePrice = departurePrices.First();
                    if (departurePrice != null)
                    {
                        if (departurePrice.Price != null)
                        {
                            // Dollars to whole cents, e.g. $5.237 gives 523.7, rounded to 524.
                            flightSpec.DepartureFuelPrice = Math.Round((departurePrice.Price.In<Dollar>() * 100), 0);  // Store as whole cents
                        }
                    }
                }

                // Destination prices ignore the matcher and pick any price for the destination
                // airport; a null destination airport matches no price.
                var destinationPrices = GetAllFuelPrices().Where(f => flightSpec.DestinationAirport != null && f.Airport?.Identifier == flightSpec.DestinationAirport.Identifier);
                if (destinationPrices != null && destinationPrices.Any())
                {
                    var destPrices = destinationPrices.OrderByDescending(f => (f as IMatchWeightEnabledEntity)?.MatchWeight ?? 1);

                    var destinationPrice = destPrices.First();
                    if (destinationPrice != null)
                    {
                        if (destinationPrice.Price != null)
                        {
                            // Same whole-cent conversion as the departure price.
                            flightSpec.DestinationFuelPrice = Math.Round((destinationPrice.Price.In<Dollar>() * 100), 0);
                        }
                    }
                }
            }
            // A spec of another type stops here, since everything below needs an
            // EFlightSpecification.
            if (flightSpec == null)
            {
                return;
            }
            // Starts with the user's jet fuel price and jet fuel density; an AVGAS aircraft swaps
            // both for the avgas price and density.
            var fuelPrice = ASMoney.Create(new Dollar(), ASConfiguration.EApplication.UserInstance(flightSpec.User).UserSettings.JetFuelPrice);
            var fuelPriceDensity = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.JetFuelDensityLbsPerUsGallon;
            if (flightSpec.AircraftType != null)
            {
                if (flightSpec.AircraftType.FuelType.Equals(Domain.ASInterfaces.EntityInterfaces.Aircraft.AircraftFuelType.AVGAS))
                {
                    fuelPrice = ASMoney.Create(new Dollar(), ASConfiguration.EApplication.UserInstance(flightSpec.User).UserSettings.AvGasPrice);
                    fuelPriceDensity = ASConfiguration.EApplication.GenericInstance.ApplicationSettings.AvGasDensityLbsPerUsGallon;
                }
            }
            // With the global-price setting off, costs come from the departure price; a zero
            // departure price leaves all three costs as they were.
            if (!ConfigurationHelper.GetConfiguration(flightSpec.User).FuelPrices.ShouldUseGlobalFuelPriceForRouteCompareBool)
            {
                if (flightSpec.DepartureFuelPrice != 0)
                {
                    // Cents back to dollars, e.g. 524 becomes $5.24 per gallon.
                    var fuelPriceCostPerGallon = ASMoney.Create(new Dollar(), flightSpec.DepartureFuelPrice / 100.0);

                    flightSpec.FuelCostPerGallon = fuelPriceCostPerGallon;
                    // Per-pound cost uses the density selected for the aircraft's fuel type,
                    // e.g. $5.24/gal over 6.7 lb/gal gives about $0.78/lb.
                    flightSpec.FuelCostPerLbs = fuelPriceCostPerGallon / fuelPriceDensity;
                    // Per-liter cost divides the gallon price by the configured gallon-liter
                    // factor.
                    flightSpec.FuelCostPerLiter = fuelPriceCostPerGallon / ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GallonLiterFactor;
                }

            }
            // use global fuel price if the ShouldUseGlobalFuelPriceForRouteCompare key is set
            else
            {
                // In this branch the configured user price is taken as the per-liter cost;
                // multiplying by the gallon-liter factor gives the gallon cost, and dividing that
                // by density gives the per-pound cost.
                flightSpec.FuelCostPerLiter = fuelPrice;
                flightSpec.FuelCostPerLbs = fuelPrice * ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GallonLiterFactor / fuelPriceDensity;
                flightSpec.FuelCostPerGallon = fuelPrice * ASConfiguration.EApplication.GenericInstance.ApplicationSettings.GallonLiterFactor;
            }
        }
    }
}
