/*
 * Holds shared unit conversions for mass, volume and jet fuel, a time-from-distance helper, and
 * two static stored-route lists. The factors have private setters, so only this class can change
 * them. Each conversion multiplies or divides by one factor. StoredRoutes replaces
 * CompanyStoredRouteList as a whole each time it reloads.
 */
using System;
using System.Collections.Generic;

namespace PPSData
{
    public class PPSSettings
    {

        /// <summary>
        /// Pounds per kilogram: KgToLbs(100) gives about 220.46, and LbsToKg divides by the same
        /// factor to go back.
        /// </summary>
        public static double KgLbsFactor { get; private set; } = 2.20462262184878;
        public static double GallonLiterFactor { get; private set; } = 3.78541178;
        /// <summary>
        /// Kilograms per litre: JetFuelLiterToKg(1000) gives 794, and JetFuelKgToLiter(794) gives
        /// 1000.
        /// </summary>
        public static double JetFuelDensity { get; private set; } = 0.794;

        public static double PropFuelCarryCostFactor { get; private set; } = 0.005;
        public static double JetFuelCarryCostFactor { get; private set; } = 0.04;

        public static double LbsToKg(double LbsValue)
        {
            try
            {
                return (LbsValue / KgLbsFactor);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSSettings", ex);
            }

        }

        public static double KgToLbs(double KgValue)
        {
            try
            {
                return (KgValue * KgLbsFactor);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSSettings", ex);
            }

        }

        /// <summary>
        /// Multiplies by the gallon factor, so the result is litres for the given gallons: 1 in gives
        /// 3.785.
        /// </summary>
        public static double GallonsToLiter(double GallonValue)
        {
            try
            {
                return (GallonValue * GallonLiterFactor);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSSettings", ex);
            }
        }

        public static double LiterToGallons(double LiterValue)
        {
            try
            {
                // Divides by the factor, so 3.785 in gives 1.
                return (LiterValue / GallonLiterFactor);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSSettings", ex);
            }
        }

        public static double JetFuelLiterToKg(double LiterValue)
        {
            try
            {
                return (LiterValue * JetFuelDensity);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSSettings", ex);
            }
        }

        public static double JetFuelKgToLiter(double KgValue)
        {
            try
            {
                return (KgValue / JetFuelDensity);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSSettings", ex);
            }
        }

        /// <summary>
        /// Computes 60 / Speed * Distance, which is minutes when the speed is given per hour: 120
        /// at 240 gives 30. A speed of 0 returns -1 instead of infinity, so callers must treat a
        /// negative result as no answer.
        /// </summary>
        public static double TimeDistance(double Distance, double Speed)
        {
            try
            {
                if (Speed == 0)
                {
                    return -1;
                }
                return (60 / Speed) * Distance;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        public static List<clsStoredRoute> StoredRouteList = new List<clsStoredRoute>();
        public static List<clsStoredRoute> CompanyStoredRouteList = new List<clsStoredRoute>();
    }
}
