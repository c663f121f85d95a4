/*
 * Provider runway data. ERunway is an immutable record of one runway, and ELandingportList holds
 * one airport's runways together with the phases they were requested for.
 */
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASRWAnalysis.Entity
{
    /// <summary>A runway of an airport as the runway analysis provider knows it.</summary>
    public class ERunway : IERunway, IEAnalysisEnabledRunway
    {
        public ERunway(string airportIdentifier, string name, string note, string runwayType)
        {
            AirportIdentifier = airportIdentifier;
            Name = name;
            Note = note;
            RunwayType = runwayType;
        }

        public string AirportIdentifier { get; }
        public string Name { get; }
        public string Note { get; }
        public string RunwayType { get; }

        /// <summary>
        /// ToString gives the runway name, so the object shows as its name wherever it is turned
        /// into text.
        /// </summary>
        public override string ToString() => Name;
    }

    /// <summary>The runways of one airport the provider can analyse for the requested phases.</summary>
    public class ELandingportList : IELandingportList
    {
        private readonly List<IERunway> m_Runways;

        public ELandingportList(string airportIdentifier, IEnumerable<IERunway> runways, bool includeTakeoff, bool includeLanding)
        {
            AirportIdentifier = airportIdentifier;
            IncludeTakeoff = includeTakeoff;
            IncludeLanding = includeLanding;
            // The runways are copied into a list once. This keeps the set fixed, and a lazy source
            // such as a Select that creates new ERunway objects is not re-run on every GetRunways.
            m_Runways = runways.ToList();
        }

        public string AirportIdentifier { get; }
        public bool IncludeTakeoff { get; }
        public bool IncludeLanding { get; }

        /// <summary>
        /// The stored list is returned as an IEnumerable, so callers see the same instances every
        /// time.
        /// </summary>
        public IEnumerable<IERunway> GetRunways() => m_Runways;
    }
}
