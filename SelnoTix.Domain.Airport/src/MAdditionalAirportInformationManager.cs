/*
 * Serves per-user extra airport records read from a CSV, a frequency CSV and an XML adapter, and
 * applies them to a flight specification. CreateManagerInstance hands out one cached manager per
 * user name, and the constructor builds the three adapters, each pointed at a directory resolved
 * from the user's current account and subscribed to its DataChanged event.
 * GetAdditionalAirportInfo groups one CSV source by airport identifier and merges the XML records
 * into it. GetAdditionalAirportInfoByAirportICAOCode scores that merge to pick one record per
 * airport. Recalculate uses that pick for the departure, destination and alternate airports to set
 * SID/STAR route flags and extra distances.
 */
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces;
using SelnoTix.Domain.ASLocation;
using SelnoTix.Domain.ASLocation.Location.Derived_Location_types;
using SelnoTix.Domain.ASMediator;
using SelnoTix.Domain.ASMediator.Adapters;
using SelnoTix.Domain.ASMediator.Managers;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.Collections.Generic;
using System.Linq;
using ASInterfacesUserInterfaces = ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASLocation.Locator;

namespace SelnoTix.Domain.Airport
{
    public class MAdditionalAirportInformationManager : MBaseUserManager<string, IEAdditionalAirportInfo>, IMAdditionalAirportInformationManager
    {
        /// <summary>
        /// Adapter for the main CSV source, used when the type is CameFromOtherAdminPrintCSV.
        /// </summary>
        private IMAdditionalAirportInfoCSVAdapter m_CsvAdapter;
        /// <summary>
        /// XML source merged into both CSV sources; it adds airports missing from the CSV and
        /// supplies ImportantInformation for airports already present.
        /// </summary>
        private IMAdditionalAirportInfoXmlAdapter m_XmlAdapter;
        /// <summary>
        /// Frequency CSV source, used as the base when the type is CameFromThisAdminPrintCSV.
        /// </summary>
        private IMAdditionalAirportFrequencyInfoCSVAdapter m_FreqCsvAdapter;
        /// <summary>
        /// Cache of managers keyed by user name, created on first use and shared by all callers of
        /// CreateManagerInstance.
        /// </summary>
        private static Dictionary<string, MAdditionalAirportInformationManager> listOfInstance;

        /// <summary>
        /// Builds all three adapters immediately; each getter resolves its directory from
        /// User.CurrentAccount, so the base class must have set User before these calls.
        /// </summary>
        internal MAdditionalAirportInformationManager(ASInterfacesUserInterfaces.IUser user) : base(user)
        {
            this.m_CsvAdapter = getCsvAdapter();
            this.m_XmlAdapter = getXmlAdapter();
            this.m_FreqCsvAdapter = getFreqCsvAdapter();
        }

        /// <summary>
        /// this method used to provide a sigleton instance from MAdditionalAirportInformationManager
        /// </summary>
        public static MAdditionalAirportInformationManager CreateManagerInstance(ASInterfacesUserInterfaces.IUser user)
        {
            // Managers are keyed by UserNameString only, so a later call for the same name returns
            // the first manager even if a different IUser object, with another current account, is
            // passed.
            if (MAdditionalAirportInformationManager.listOfInstance == null)
            {
                MAdditionalAirportInformationManager.listOfInstance = new Dictionary<string, MAdditionalAirportInformationManager>();
            }
            if (!MAdditionalAirportInformationManager.listOfInstance.ContainsKey(user.UserNameString))
            {
                MAdditionalAirportInformationManager manager = new MAdditionalAirportInformationManager(user);
                MAdditionalAirportInformationManager.listOfInstance.Add(user.UserNameString, manager);
            }
            return MAdditionalAirportInformationManager.listOfInstance[user.UserNameString];
        }

        /// <summary>
        /// Creates the CSV adapter only once and caches it in the field. The directory comes from
        /// the shared locator, and the casts throw InvalidCastException if the locator or the
        /// resolved address is of another type.
        /// </summary>
        private IMAdditionalAirportInfoCSVAdapter getCsvAdapter()
        {
            if (m_CsvAdapter == null)
            {
                var aAdditionalAirportCSVAdapter = new MAdditionalAirportInfoCSVAdapter(((MDirectoryAddress)((MLocator)MAdditionalAirportInformationLocator.Instance).
                    ResolveLocation(MAdditionalAirportInformationDefaultLocation.Create(User.CurrentAccount))).Path, User);
                var userDataAdapter = (aAdditionalAirportCSVAdapter as IMUserDataAdapter);
                if (userDataAdapter != null)
                {
                    // Removing the handler before adding it keeps one subscription even if this
                    // code runs again for the same adapter.
                    userDataAdapter.DataChanged -= userCsvDataAdapter_DataChanged;
                    userDataAdapter.DataChanged += userCsvDataAdapter_DataChanged;
                }
                m_CsvAdapter = aAdditionalAirportCSVAdapter;
            }
            return m_CsvAdapter;
        }


        /// <summary>
        /// Same pattern as getCsvAdapter, using the same locator and default location but an XML
        /// adapter and its own change handler.
        /// </summary>
        private IMAdditionalAirportInfoXmlAdapter getXmlAdapter()
        {
            if (m_XmlAdapter == null)
            {
                var adapter = new MAdditionalAirportInfoXmlAdapter(((MDirectoryAddress)((MLocator)MAdditionalAirportInformationLocator.Instance).
                 ResolveLocation(MAdditionalAirportInformationDefaultLocation.Create(User.CurrentAccount))).Path, User);
                var userDataAdapter = (adapter as IMUserDataAdapter);
                if (userDataAdapter != null)
                {
                    userDataAdapter.DataChanged -= userXmlDataAdapter_DataChanged;
                    userDataAdapter.DataChanged += userXmlDataAdapter_DataChanged;
                }
                m_XmlAdapter = adapter;
            }
            return m_XmlAdapter;
        }

        /// <summary>
        /// Differs from the other getters by resolving the directory through a new
        /// MAdditionalAirportFrequencyInformationLocator instead of the shared locator instance.
        /// </summary>
        private IMAdditionalAirportFrequencyInfoCSVAdapter getFreqCsvAdapter()
        {
            if (m_FreqCsvAdapter == null)
            {
                var adapter = new MAdditionalAirportFrequencyInfoCSVAdapter(((MDirectoryAddress)((MLocator)new MAdditionalAirportFrequencyInformationLocator()).
                  ResolveLocation(MAdditionalAirportInformationDefaultLocation.Create(User.CurrentAccount))).Path, User);
                var userDataAdapter = (adapter as IMUserDataAdapter);
                if (userDataAdapter != null)
                {
                    userDataAdapter.DataChanged -= userFreqCsvDataAdapter_DataChanged;
                    userDataAdapter.DataChanged += userFreqCsvDataAdapter_DataChanged;
                }
                m_FreqCsvAdapter = adapter;
            }
            return m_FreqCsvAdapter;
        }
        /// <summary>
        /// The field is already set when this runs, so the getter returns the cached adapter and
        /// the field keeps pointing at it.
        /// </summary>
        private void userCsvDataAdapter_DataChanged(object sender, EventArgs e)
        {
            this.m_CsvAdapter = getCsvAdapter();
        }

        private void userXmlDataAdapter_DataChanged(object sender, EventArgs e)
        {
            this.m_XmlAdapter = getXmlAdapter();
        }

        private void userFreqCsvDataAdapter_DataChanged(object sender, EventArgs e)
        {
            this.m_FreqCsvAdapter = getFreqCsvAdapter();
        }

        #region IMAdditionalAirportInformationManager Members

        /// <summary>
        /// Rebuilds the whole merged view on every call by reading the adapters again; nothing is
        /// cached. For any type other than the two handled below, the result is an empty
        /// dictionary.
        /// </summary>
        public Dictionary<string, IEnumerable<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo>> GetAdditionalAirportInfo(AdditionalAirportInformationType type)
        {
            try
            {
                Dictionary<string, List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo>> airportInfo = new Dictionary<string, List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo>>();
                // CSV records are grouped by airport identifier, so one airport can keep several
                // records, for example one per aircraft type, and all of them survive in the list.
                if (type.Equals(SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces.AdditionalAirportInformationType.CameFromOtherAdminPrintCSV))
                {
                    airportInfo = m_CsvAdapter.GetAdditionalAirportInformation().GroupBy(a => a.Airport.Identifier).ToDictionary(a => a.Key, a => a.ToList());

                    List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo> xmlAirportInfos = m_XmlAdapter.GetAdditionalAirportInformation();

                    // XML records are split before any insertion, so the existing/new test only
                    // looks at identifiers that came from the CSV.
                    List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo> existAirportInfos = xmlAirportInfos.Where(i => airportInfo.ContainsKey(i.Airport.Identifier)).ToList();
                    List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo> newAirportInfos = xmlAirportInfos.Where(i => !airportInfo.ContainsKey(i.Airport.Identifier)).ToList();
                    newAirportInfos.ForEach(i =>
                    {
                        // This check matters when the XML holds two records for one new airport:
                        // the first is added and the second is skipped, so a new airport gets
                        // exactly one XML record.
                        if (!airportInfo.ContainsKey(i.Airport.Identifier))
                        {
                            airportInfo.Add(i.Airport.Identifier, new List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo> { i });
                        }
                    });

                    existAirportInfos.ForEach(i =>
                    {
                        // Every CSV record of the airport takes ImportantInformation from the XML
                        // record; if several XML records share that identifier, the last one in
                        // XML order wins. These writes change the record objects returned by the
                        // adapter.
                        airportInfo[i.Airport.Identifier].ForEach(j =>
                        {
                            j.ImportantInformation = i.ImportantInformation;
                        });
                    });
                }

                // Same merge as above, but the frequency CSV adapter is the base instead of the
                // main CSV adapter.
                if (type.Equals(SelnoTix.Domain.ASInterfaces.ManagerInterfaces.Manager_interfaces.AdditionalAirportInformationType.CameFromThisAdminPrintCSV))
                {
                    airportInfo = m_FreqCsvAdapter.GetAdditionalAirportInformation().GroupBy(a => a.Airport.Identifier).ToDictionary(a => a.Key, a => a.ToList());

                    List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo> xmlAirportInfos = m_XmlAdapter.GetAdditionalAirportInformation();

                    List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo> existAirportInfos = xmlAirportInfos.Where(i => airportInfo.ContainsKey(i.Airport.Identifier)).ToList();
                    List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo> newAirportInfos = xmlAirportInfos.Where(i => !airportInfo.ContainsKey(i.Airport.Identifier)).ToList();

                    newAirportInfos.ForEach(i =>
                    {
                        if (!airportInfo.ContainsKey(i.Airport.Identifier))
                        {
                            airportInfo.Add(i.Airport.Identifier, new List<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo> { i });
                        }
                    });

                    existAirportInfos.ForEach(i =>
                    {
                        airportInfo[i.Airport.Identifier].ForEach(j =>
                        {
                            j.ImportantInformation = i.ImportantInformation;
                        });
                    });
                }               

                // Converts the working lists to IEnumerable values in a new dictionary; the record
                // objects inside are the same ones returned by the adapters.
                return airportInfo.ToDictionary(i => i.Key, i => i.Value.AsEnumerable());
            }
            catch (Exception ex)
            {
                ASLogManager.Instance.GetLogger(typeof(MAdditionalAirportInformationManager)).CriticalError("Get Additional Airport Info Failed.", ex);
                throw;
            }
        }

        /// <summary>
        /// Pairs a record with its match score so candidates can be ranked without changing the
        /// record.
        /// </summary>
        private class WeightedAirport
        {
            public IEAdditionalAirportInfo Info;
            public int Weight;
        }

        /// <summary>
        /// The score runs from 0 to 3, one point each for matching the airport identifier, listing
        /// the aircraft type and listing the tail number. An empty or null type or tail never
        /// scores, and neither does a record whose list is null.
        /// </summary>
        private WeightedAirport CalculateWeight(SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo info, string airportICAOCode, string typeOfAircraft, string tailNumber)
        {
            var weightedAirport = new WeightedAirport()
            {
                Info = info,
                Weight = 0
            };

            // Records reached through the dictionary already share this identifier, because it is
            // the grouping key, so this point goes to every candidate and the ranking is decided
            // by the type and tail checks.
            if (info.Airport.Identifier == airportICAOCode)
            {
                weightedAirport.Weight++;
            }
            if (!string.IsNullOrEmpty(typeOfAircraft) && info.TypeOfAircrafts != null && info.TypeOfAircrafts.Contains(typeOfAircraft))
            {
                weightedAirport.Weight++;
            }
            if (!string.IsNullOrEmpty(tailNumber) && info.TailNumbers != null && info.TailNumbers.Contains(tailNumber))
            {
                weightedAirport.Weight++;
            }

            return weightedAirport;
        }

        /// <summary>
        /// Example: candidates A (types A320, no tails) and B (types A320, tails X) queried with
        /// A320 and X score 2 and 3, so B is returned. On a tie, OrderByDescending is stable, so
        /// the earlier record in source order wins. Unknown airports return null.
        /// </summary>
        public IEAdditionalAirportInfo GetAdditionalAirportInfoByAirportICAOCode(string airportICAOCode, string typeOfAircraft, string tailNumber, AdditionalAirportInformationType type)
        {
            IEnumerable<SelnoTix.Domain.ASInterfaces.EntityInterfaces.IEAdditionalAirportInfo> airportInfo;

            if (GetAdditionalAirportInfo(type).TryGetValue(airportICAOCode, out airportInfo))
            {
                return airportInfo
                    .Select(info => CalculateWeight(info, airportICAOCode, typeOfAircraft, tailNumber))
                    .OrderByDescending(x => x.Weight)
                    .Select(x => x.Info)
                    .FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Clears the SID/STAR flags and every extra distance before setting them again, so values
        /// from an earlier run do not survive when an airport is removed or has no matching record.
        /// Every lookup here uses the main CSV merge.
        /// </summary>
        public void Recalculate(IEFlightSpecification iFlightSpec)
        {
            iFlightSpec.IncludeSIDInATCRoute = false;
            iFlightSpec.IncludeSTARInATCRoute = false;
            iFlightSpec.AdditionalSIDDistance = null;
            int distance;
            IEAdditionalAirportInfo depAdditionalInfo = null;
            if (iFlightSpec != null && iFlightSpec.DepartureAirport != null)
            {
                // A null Aircraft passes null type and tail, so only the identifier point counts
                // and the first record for the airport is chosen.
                depAdditionalInfo = GetAdditionalAirportInfoByAirportICAOCode(iFlightSpec.DepartureAirport.Identifier, iFlightSpec.Aircraft?.Type.ICAOId, iFlightSpec.Aircraft?.TailNumber, AdditionalAirportInformationType.CameFromOtherAdminPrintCSV);
                if (depAdditionalInfo != null)
                {
                    // The departure record sets only the SID flag; the STAR flag comes from the
                    // destination record below.
                    if (depAdditionalInfo.ShouldUseSIDSTARInATC)
                    {
                        iFlightSpec.IncludeSIDInATCRoute = true;
                    }
                    if (!string.IsNullOrEmpty(depAdditionalInfo.SIDDistance))
                    {
                        distance = 0;
                        // The result of TryParse is ignored. A value like "12" sets 12, and "abc"
                        // sets 0, because TryParse writes 0 on failure; the distance becomes 0
                        // rather than staying null.
                        int.TryParse(depAdditionalInfo.SIDDistance, out distance);
                        iFlightSpec.AdditionalSIDDistance = distance;
                    }
                }
            }
            // Destination airport: its record sets the STAR flag and the STAR distance.
            iFlightSpec.AdditionalSTARDistance = null;
            IEAdditionalAirportInfo desAdditionalInfo = null;
            if (iFlightSpec != null && iFlightSpec.DestinationAirport != null)
            {
                desAdditionalInfo = GetAdditionalAirportInfoByAirportICAOCode(iFlightSpec.DestinationAirport.Identifier, iFlightSpec.Aircraft?.Type.ICAOId, iFlightSpec.Aircraft?.TailNumber, AdditionalAirportInformationType.CameFromOtherAdminPrintCSV);
                if (desAdditionalInfo != null)
                {
                    if (desAdditionalInfo.ShouldUseSIDSTARInATC)
                    {
                        iFlightSpec.IncludeSTARInATCRoute = true;
                    }
                    if (!string.IsNullOrEmpty(desAdditionalInfo.STARDistance))
                    {
                        distance = 0;
                        int.TryParse(desAdditionalInfo.STARDistance, out distance);
                        iFlightSpec.AdditionalSTARDistance = distance;
                    }
                }
            }
            iFlightSpec.AdditionalDEPALT1Distance = null;
            iFlightSpec.AdditionalSTARAlt1Distance = null;
            IEAdditionalAirportInfo alt1AdditionalInfo = null;
            if (iFlightSpec != null && iFlightSpec.ALT1 != null)
            {
                // The SID distance of the destination record serves as the departure distance
                // toward ALT1, because the flight to the first alternate starts at the
                // destination.
                if (desAdditionalInfo != null && !string.IsNullOrEmpty(desAdditionalInfo.SIDDistance))
                {
                    distance = 0;
                    int.TryParse(desAdditionalInfo.SIDDistance, out distance);
                    iFlightSpec.AdditionalDEPALT1Distance = distance;
                }
                // The ALT1 record contributes only its STAR distance; its ShouldUseSIDSTARInATC
                // flag is not used.
                alt1AdditionalInfo = GetAdditionalAirportInfoByAirportICAOCode(iFlightSpec.ALT1.Identifier, iFlightSpec.Aircraft?.Type.ICAOId, iFlightSpec.Aircraft?.TailNumber, AdditionalAirportInformationType.CameFromOtherAdminPrintCSV);
                if (alt1AdditionalInfo != null)
                {
                    if (!string.IsNullOrEmpty(alt1AdditionalInfo.STARDistance))
                    {
                        distance = 0;
                        int.TryParse(alt1AdditionalInfo.STARDistance, out distance);
                        iFlightSpec.AdditionalSTARAlt1Distance = distance;
                    }
                }
            }
            iFlightSpec.AdditionalDEPALT2Distance = null;
            iFlightSpec.AdditionalSTARAlt2Distance = null;
            IEAdditionalAirportInfo alt2AdditionalInfo = null;
            if (iFlightSpec != null && iFlightSpec.ALT2 != null)
            {
                // The second alternate defaults to the destination's SID distance. With
                // UseNONJARCalculation set and a SID distance on the ALT1 record, it is replaced
                // by ALT1's SID distance, so the flight is treated as leaving from ALT1.
                distance = 0;
                if (desAdditionalInfo != null && !string.IsNullOrEmpty(desAdditionalInfo.SIDDistance))
                {
                    int.TryParse(desAdditionalInfo.SIDDistance, out distance);
                    iFlightSpec.AdditionalDEPALT2Distance = distance;
                }
                if (iFlightSpec.UseNONJARCalculation &&
                    iFlightSpec.ALT1 != null &&
                    alt1AdditionalInfo != null &&
                    !string.IsNullOrEmpty(alt1AdditionalInfo.SIDDistance))
                {
                    // This assigns even if parsing fails, replacing any destination value with 0.
                    int.TryParse(alt1AdditionalInfo.SIDDistance, out distance);
                    iFlightSpec.AdditionalDEPALT2Distance = distance;
                }

                alt2AdditionalInfo = GetAdditionalAirportInfoByAirportICAOCode(iFlightSpec.ALT2.Identifier, iFlightSpec.Aircraft?.Type.ICAOId, iFlightSpec.Aircraft?.TailNumber, AdditionalAirportInformationType.CameFromOtherAdminPrintCSV);
                if (alt2AdditionalInfo != null)
                {
                    if (!string.IsNullOrEmpty(alt2AdditionalInfo.STARDistance))
                    {
                        distance = 0;
                        int.TryParse(alt2AdditionalInfo.STARDistance, out distance);
                        iFlightSpec.AdditionalSTARAlt2Distance = distance;
                    }
                }
            }

            iFlightSpec.AdditionalDEPTOALTDistance = null;
            iFlightSpec.AdditionalSTARTOAltDistance = null;
            IEAdditionalAirportInfo toaltAdditionalInfo = null;
            // The departure alternate uses the departure airport's SID distance for the leg toward
            // it and its own record for the STAR distance.
            if (iFlightSpec != null && iFlightSpec.DALT != null)
            {
                if (depAdditionalInfo != null && !string.IsNullOrEmpty(depAdditionalInfo.SIDDistance))
                {
                    distance = 0;
                    int.TryParse(depAdditionalInfo.SIDDistance, out distance);
                    iFlightSpec.AdditionalDEPTOALTDistance = distance;
                }
                toaltAdditionalInfo = GetAdditionalAirportInfoByAirportICAOCode(iFlightSpec.DALT.Identifier, iFlightSpec.Aircraft?.Type.ICAOId, iFlightSpec.Aircraft?.TailNumber, AdditionalAirportInformationType.CameFromOtherAdminPrintCSV);
                if (toaltAdditionalInfo != null)
                {
                    if (!string.IsNullOrEmpty(toaltAdditionalInfo.STARDistance))
                    {
                        distance = 0;
                        int.TryParse(toaltAdditionalInfo.STARDistance, out distance);
                        iFlightSpec.AdditionalSTARTOAltDistance = distance;
                    }
                }
            }
        }
        #endregion


    }
}
