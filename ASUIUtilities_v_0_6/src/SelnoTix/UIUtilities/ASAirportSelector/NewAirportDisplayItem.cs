/*
 * Wraps one airport for a selector list. The airport itself lives in the AirportValidator base,
 * and this class adds a priority flag, weather, and five values computed on demand. The owner
 * installs each computation with a set...Delegate call. The matching property then runs it on its
 * first read and returns the cached result afterwards. Equality and hashing use only the
 * identifier, so duplicates of one airport collapse in sets and lookups.
 */
using System;
using SelnoTix.Domain.Airport;
using SelnoTix.Domain.Airport.Validation;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.Utility.ASGeometry.Coordinates;
using SelnoTix.Utility.ASUnits;
using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.UIUtilities.ASAirportSelector
{
    /// <summary>
    /// An airport as a selector row: the airport, whether it is a priority one, its weather, and
    /// distance, longest runway, NOTAMs, category and important information worked out when first
    /// asked for. Two items for the same airport are equal.
    /// </summary>
    public class NewAirportDisplayItem : AirportValidator
    {
        private Lazy<ASLength> m_Distance;
        private Lazy<ASLength> m_LongestRunwayLength;
        private Lazy<string> m_Notam;
        private Lazy<string> m_AirportCategory;
        private Lazy<string> m_ImportantInfo;

        /// <summary>
        /// The getter casts the base value back to EAirport; assigning through this setter keeps
        /// the base holding that type.
        /// </summary>
        public new EAirport Airport
        {
            get { return (EAirport)base.Airport; }
            set { base.Airport = value; }
        }

        public string Identifier => Airport?.Identifier;
        public string Name => Airport?.Name;
        public ISphericalCoordinate Coordinate => Airport?.Position;
        public bool IsPriority { get; set; }
        public EAirportWX WeatherData { get; set; }

        /// <summary>
        /// Each of these properties returns null until its delegate is set. A Lazy runs its
        /// delegate at most once. A delegate that throws has its exception cached and rethrown on
        /// every later read.
        /// </summary>
        public ASLength Distance => m_Distance?.Value;
        public ASLength LongestRunwayLength => m_LongestRunwayLength?.Value;
        public string Notam => m_Notam?.Value;
        public string AirportCategory => m_AirportCategory?.Value;
        public string ImportantInfo => m_ImportantInfo?.Value;

        /// <summary>
        /// Calling a setter again replaces the Lazy, so the next read runs the new delegate instead
        /// of returning the old cached value.
        /// </summary>
        public void setDistanceCalculationDelegate(Func<ASLength> distance) => m_Distance = new Lazy<ASLength>(distance);
        public void setLongestRunwayLengthDelegate(Func<ASLength> longestRunwayLength) => m_LongestRunwayLength = new Lazy<ASLength>(longestRunwayLength);
        public void setNotamDelegate(Func<string> notam) => m_Notam = new Lazy<string>(notam);
        public void setAirportCategoryDelegate(Func<string> airportCategory) => m_AirportCategory = new Lazy<string>(airportCategory);
        public void setImportantInfoDelegate(Func<string> importantInfo) => m_ImportantInfo = new Lazy<string>(importantInfo);

        public override bool Equals(object obj)
        {
            // The comparison is ordinal, so "EDDF" and "eddf" count as different items. Two items
            // whose identifiers are both null count as equal.
            return obj is NewAirportDisplayItem other && string.Equals(Identifier, other.Identifier, StringComparison.Ordinal);
        }

        /// <summary>
        /// Hashes the same identifier Equals compares, giving 0 when it is null, so items that are
        /// equal always hash alike.
        /// </summary>
        public override int GetHashCode() => Identifier?.GetHashCode() ?? 0;

        /// <summary>
        /// The static object.Equals treats two nulls as equal and exactly one null as unequal
        /// before it calls the override.
        /// </summary>
        public static bool operator ==(NewAirportDisplayItem left, NewAirportDisplayItem right) => Equals(left, right);

        public static bool operator !=(NewAirportDisplayItem left, NewAirportDisplayItem right) => !Equals(left, right);

        public override string ToString() => Identifier;
    }
}
