/*
 * Holds extra per-airport settings (SID/STAR route use, SID and STAR distances as text, category,
 * notes, frequency details) together with the aircraft types and tail numbers the record applies
 * to; two records count as equal when their airports share an identifier.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;
using System;
using System.Collections.Generic;

namespace SelnoTix.Domain.Airport
{
    public class EAdditionalAirportInfo : IEAdditionalAirportInfo
    {
        /// <summary>
        /// Reads the identifier through Airport, so Airport must be set before this, Equals or any
        /// lookup by identifier is used.
        /// </summary>
        public string GetIdentifier()
        {
            return this.Airport.Identifier;
        }

        /// <summary>
        /// Returns false for null, otherwise compares identifiers with string equality, which is
        /// case-sensitive; records for the same airport but different aircraft types therefore
        /// compare equal.
        /// </summary>
        public bool Equals(IEAdditionalAirportInfo other)
        {
            if (other == null)
            {
                return false;
            }
            return GetIdentifier().Equals(other.GetIdentifier());
        }

        public IAirport Airport { get; set; }
        public bool ShouldUseSIDSTARInATC { get; set; }
        public string SIDDistance { get; set; }
        public string STARDistance { get; set; }
        public string AirportCategory { get; set; }
        public string Comment { get; set; }
        public string ImportantInformation { get; set; }

        public IEAdditionalAirportFrequencyInformation FrequencyInformation { get; set; }

        public IEnumerable<string> TypeOfAircrafts { get; set; }
        public IEnumerable<string> TailNumbers { get; set; }
    }
}
