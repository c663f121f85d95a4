/*
 * Wraps an airport for map display. Its position serves as the display coordinate, and a label
 * combines its ICAO identifier, IATA code and name.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Utility.ASGeometry.Coordinates;
using System;

namespace SelnoTix.FlightPlanning.ViewModel
{
    public class AirportVisualizationItem : IAirportVisualizationItem, IMapEnabledItem
    {
        public AirportVisualizationItem(IAirport airport)
        {
            Airport = airport;
        }

        public IAirport Airport { get; }

        /// <summary>
        /// A null airport gives a null coordinate instead of throwing.
        /// </summary>
        public ICoordinate DisplayCoordinate => Airport?.Position;

        public string DisplayName
        {
            get
            {
                try
                {
                    // With a null airport each value is empty, which gives "Airport ICAO: ,
                    // Airport IATA: , Airport Name: ".
                    return $"Airport ICAO: {Airport?.Identifier}, Airport IATA: {Airport?.IATA}, Airport Name: {Airport?.Name}";
                }
                catch (Exception exception)
                {
                    ASLogManager.Instance.GetLogger(typeof(AirportVisualizationItem))
                        .DebugFormat("Error getting display name for airport visualization item" + Environment.NewLine + exception.ToString());
                    // Logs at debug level and then rethrows the original exception, so callers
                    // still see the failure.
                    throw;
                }
            }
        }

        /// <summary>
        /// Callers set this text; nothing in this class reads it.
        /// </summary>
        public string AdditionalDisplayInfo { get; set; }
    }
}
