/*
 * Holds one runway's selection result for an airport: its identifiers, a preferred flag, SID and
 * STAR lists and a report text. All of these are set once in the constructor and read back through
 * the interface properties.
 */
using System.Collections.Generic;
using SelnoTix.Foundation.BeldeZa.Interfaces;

namespace SelnoTix.Foundation.BeldeZa.Services
{
    public class RunwayInformation : IRunwayInformation
    {
        private readonly string m_AirportIcaoIdentifier;
        private readonly string m_RunwayIdentifier;
        private readonly bool m_IsPreferred;
        /// <summary>
        /// The lists are stored and returned by reference, not copied, so changes made by the
        /// caller or through SidInfoList and StarInfoList are seen by every reader.
        /// </summary>
        private readonly List<ISidInformation> m_SidInfoList;
        private readonly List<IStarInformation> m_StarInfoList;
        /// <summary>
        /// This field is public, unlike the others, so the report can be read either directly or
        /// through RunwaySelectionReport.
        /// </summary>
        public readonly string m_RunwaySelectionReport;

        /// <summary>
        /// No argument is checked; nulls are stored and returned as given.
        /// </summary>
        public RunwayInformation(string airportIcaoIdentifier, string runwayIdentifier, bool isPreferred, List<ISidInformation> sidInfoList, List<IStarInformation> starInfoList, string runwaySelectionReport)
        {
            m_AirportIcaoIdentifier = airportIcaoIdentifier;
            m_RunwayIdentifier = runwayIdentifier;
            m_IsPreferred = isPreferred;
            m_SidInfoList = sidInfoList;
            m_StarInfoList = starInfoList;
            m_RunwaySelectionReport = runwaySelectionReport;
        }

        #region IRunwayInformation members

        public string AirportIcaoIdentifier
        {
            get { return m_AirportIcaoIdentifier; }
        }
        public string RunwayIdentifier
        {
            get { return m_RunwayIdentifier; }
        }
        public bool IsPreferred
        {
            get { return m_IsPreferred; }
        }
        public List<ISidInformation> SidInfoList
        {
            get { return m_SidInfoList; } 
        }
        public List<IStarInformation> StarInfoList
        {
            get { return m_StarInfoList; } 
        }
        public string RunwaySelectionReport
        {
            get { return m_RunwaySelectionReport; }
        }

        #endregion
    }
}
