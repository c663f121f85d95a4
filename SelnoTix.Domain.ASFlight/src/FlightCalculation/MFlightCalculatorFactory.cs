namespace SelnoTix.Domain.ASFlight.FlightCalculation
{
    using SelnoTix.Domain.ASFlight.FlightSpecification;
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
    using SelnoTix.Domain.ASRoute;
    using SelnoTix.Utility.ASErrorHandling;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Hands out the flight calculators; the default one calculates through the PPS engine.
    /// </summary>
    public class MFlightCalculatorFactory
    {
        private static readonly MFlightCalculatorFactory s_Instance = new MFlightCalculatorFactory();

        public static MFlightCalculatorFactory Instance => s_Instance;

        /// <summary>A new calculator of the type for the flight; the caller disposes of it.</summary>
        public IFlightCalculator CreateCalculator(FlightCalculatorType calculatorType, EFlightSpecification flightSpec)
        {
            switch (calculatorType)
            {
                case FlightCalculatorType.DefaultFlightCalculator:
                    return new PPSFlightCalculator(EFlightCalculationType.Main);
                default:
                    throw new ArgumentOutOfRangeException(nameof(calculatorType), calculatorType, "No flight calculator of this type");
            }
        }
    }

    /// <summary>The PPS engine adapter as a flight calculator: a finalized log per calculation.</summary>
    public class PPSFlightCalculator : PPSFlightCalculatorAdapter, IFlightCalculator
    {
        public PPSFlightCalculator(EFlightCalculationType flightCalculationType) : base(flightCalculationType)
        {
        }

        public event EventHandler RouteCompareEnded;

        public IFlightLog CalculateFlightLog(IEFlightSpecification flightSpec, EFlightRoute route, EFlightCalculationType calculationType)
        {
            return CalculateFinalizedFlightLog((EFlightSpecification)flightSpec, route, calculationType);
        }

        public bool CalculateRouteCompareData(IEFlightSpecification flightSpec, EFlightRoute route, EFlightCalculationType calculationType)
        {
            return CompareRoutes((EFlightSpecification)flightSpec, new List<EFlightRoute> { route });
        }

        /// <summary>
        /// Compares the routes; a flight fault goes to the exception call-back, and the completion
        /// call-back gets the run's guid either way.
        /// </summary>
        public bool CompareRoutes(EFlightSpecification flightSpec, List<EFlightRoute> routes, Action<ASException> exceptionCallBack,
                                  EFlightCalculationType flightCalculationType, Action<Guid> routeCompareCompletedCallBack, Guid routeCompareGuid)
        {
            bool result = false;
            try
            {
                result = CompareRoutes(flightSpec, routes);
            }
            catch (ASException ex)
            {
                exceptionCallBack?.Invoke(ex);
            }
            finally
            {
                routeCompareCompletedCallBack?.Invoke(routeCompareGuid);
                RouteCompareEnded?.Invoke(this, EventArgs.Empty);
            }
            return result;
        }

        [Obsolete]
        public bool CompareRoutesOld(EFlightSpecification flightSpec, List<EFlightRoute> routes, Action<ASException> exceptionCallBack,
                                     EFlightCalculationType flightCalculationType, Action<Guid> routeCompareCompletedCallBack, Guid routeCompareGuid)
        {
            return CompareRoutes(flightSpec, routes, exceptionCallBack, flightCalculationType, routeCompareCompletedCallBack, routeCompareGuid);
        }

        /// <summary>The flight's user must hold a licence.</summary>
        public bool IsLicensed(EFlightSpecification flightSpec)
        {
            return flightSpec?.User != null
                   && ASConfiguration.EApplication.GenericInstance.GetUserLicenseManager().GetUserLicense(flightSpec.User, false) != null;
        }
    }
}
