using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.NavigationDatabase.Entity;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.FlightPlanning.ViewModel
{
    /// <summary>
    /// A runway as offered for choosing. Its procedures (SIDs of a departure runway, STARs of a
    /// landing one) are looked up only when asked for, through the delegates the creator sets;
    /// those the user does not use on this runway are left out.
    /// </summary>
    public class RunwayDisplayItem
    {
        private Func<IEnumerable<ESIDSTAR>> m_GetProcedures;
        private Func<Dictionary<string, List<string>>> m_GetNoUseProcedures;

        public IRunway Runway { get; set; }

        public void SetProcedureListDelegate(Func<IEnumerable<ESIDSTAR>> getProcedures)
        {
            m_GetProcedures = getProcedures;
        }

        /// <summary>The no-use procedures of the airport, by runway identifier (with or without the "RW" prefix).</summary>
        public void SetGetNoUseProceduresDelegate(Func<Dictionary<string, List<string>>> getNoUseProcedures)
        {
            m_GetNoUseProcedures = getNoUseProcedures;
        }

        /// <summary>The runway's procedures without the ones not to use; empty when no lookup was set.</summary>
        public IEnumerable<ESIDSTAR> Procedures
        {
            get
            {
                var procedures = m_GetProcedures?.Invoke() ?? Enumerable.Empty<ESIDSTAR>();
                var noUse = m_GetNoUseProcedures?.Invoke();
                if (noUse == null || Runway == null)
                {
                    return procedures.ToList();
                }
                var runway = Trim(Runway.Identifier);
                var excluded = noUse.Where(n => Trim(n.Key) == runway).SelectMany(n => n.Value).ToList();
                return procedures.Where(p => !excluded.Contains(p.Identifier)).ToList();
            }
        }

        private static string Trim(string runwayIdentifier)
        {
            return runwayIdentifier != null && runwayIdentifier.StartsWith("RW") ? runwayIdentifier.Substring(2) : runwayIdentifier;
        }

        public override string ToString()
        {
            return Runway?.Identifier ?? string.Empty;
        }
    }
}
