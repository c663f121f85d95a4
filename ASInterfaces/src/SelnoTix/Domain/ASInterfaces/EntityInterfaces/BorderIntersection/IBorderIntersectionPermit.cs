/*
 * Describes a permit with its STS strings and three country codes: one for the permit itself and
 * one each for departure and destination.
 */
using System.Collections.Generic;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Country;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces.BorderIntersection
{
    public interface IBorderIntersectionPermit
    {
        string Permit { get; }
        IEnumerable<string> STS { get; }
        ICountryCode CountryCode { get; }
        ICountryCode DepartureCountryCode { get; }
        ICountryCode DestinationCountryCode { get; }
    }
}
