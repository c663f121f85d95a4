using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// The source of a stored SID/STAR (or missed approach) as the flight file names it: the
    /// ProcedureSourceType's name; an empty or unknown name is Unknown.
    /// </summary>
    public static class SidStarSourceExtensions
    {
        public static SidStarSource GetSIDSource(this ISidStarWrapper sid, string storedSource)
        {
            return ParseSource(storedSource);
        }

        public static SidStarSource GetSTARSource(this ISidStarWrapper star, string storedSource)
        {
            return ParseSource(storedSource);
        }

        private static SidStarSource ParseSource(string storedSource)
        {
            return new SidStarSource(Enum.TryParse((storedSource ?? "").Trim(), true, out ProcedureSourceType type) ? type : ProcedureSourceType.Unknown);
        }
    }
}
