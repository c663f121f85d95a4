/*
 * Serves as a process-wide static store for loaded data: departure and arrival points, SID and
 * STAR lists, user waypoints and airports, airways, NAT, AUSOTS and PACOTS tracks with their SRS
 * lists, closures, GridMoraList, Erops data and ash areas. Each property creates its collection on
 * first read, so its getter never returns null. Each setter swaps in a whole collection. Other
 * code reads these lists directly; for example, AWYData.IsAwyLoaded scans AWYList.
 * ClearAllSRSLists empties a subset of the SRS lists in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SelnoTix.Domain.OceanicTrackParser.Entities;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;


namespace PPSData.FastroutingData
{
    public class DataLists
    {
        #region Instance Variables

        /// <summary>
        /// The backing fields start as null and are filled only by their getters, so code that
        /// reads a field directly can still see null.
        /// </summary>
        static Hashtable m_DepPoints;
        static Hashtable m_ArrPoints;
        static List<clsSidData> m_SIDList;
        static List<clsStarData> m_STARList;
        static List<clsMapItem> m_UDWPList;
        static List<clsMapItem> m_TempUDWPList;

        static List<clsSRSData> m_SRSList;
        static List<clsAPT> m_PriceCalcAptList;
        static List<clsMapItem> m_UserAptList;
        static List<clsAirWay> m_AWYList;
        static List<clsCRAMData> m_CRAMList;
        static Dictionary<string, clsMapItem> m_DepDestNAVList;


        static List<clsSRSData> m_NATSRSList;
        static List<clsSRSData> m_AUSOTSSRSList;
        static List<clsSRSData> m_AUSOTSOppositeSRSList;
        static List<clsSRSData> m_PACOTSSRSList;
        static List<clsSRSData> m_PACOTSOppositeSRSList;
        static List<clsNATData> m_NATList;
        static List<clsSRSData> m_RADSRSList;
        static List<clsNATData> m_NATOppositeList;
        static List<clsMapItem> m_NATOppositeSRSList;
        static List<clsAUSOTSData> m_AUSOTSList;
        static List<PacotsTrack> m_PACOTSList;
        static List<clsSIDSTARClosure> m_SIDSTARCSVList;
        static Dictionary<Int32, Int32> m_GridMoraList;
        static List<clsUserGraphics> m_UserGraphics;
        static List<clsEropsData> m_EropsList;
        static List<System.Drawing.Region> m_EropsRegions;

        static List<clsVulcAshArea> m_VulcAreasList;
        #endregion

        #region Instance Accessors
        /// <summary>
        /// Hashtable is non-generic: keys and values are object, and the indexer returns null for a
        /// missing key rather than throwing, so callers must cast and check.
        /// </summary>
        public static Hashtable DepPoints
        {
            // Assigning null is allowed, and the next read replaces it with a new empty table; a
            // caller still holding the previous table no longer sees later changes.
            get { if (m_DepPoints == null) { m_DepPoints = new Hashtable(); } return m_DepPoints; }
            set { m_DepPoints = value; }
        }

        public static Hashtable ArrPoints
        {
            get { if (m_ArrPoints == null) { m_ArrPoints = new Hashtable(); } return m_ArrPoints; }
            set { m_ArrPoints = value; }
        }

        public static List<clsSidData> SIDList
        {
            get { if (m_SIDList == null) { m_SIDList = new List<clsSidData>(); } return m_SIDList; }
            set { m_SIDList = value; }
        }

        public static List<clsStarData> STARList
        {
            get { if (m_STARList == null) { m_STARList = new List<clsStarData>(); } return m_STARList; }
            set { m_STARList = value; }
        }

        /// <summary>
        /// UDWPList and TempUDWPList are separate list objects, and nothing in this class copies
        /// entries between them.
        /// </summary>
        public static List<clsMapItem> UDWPList
        {
            get { if (m_UDWPList == null) { m_UDWPList = new List<clsMapItem>(); } return m_UDWPList; }
            set { m_UDWPList = value; }
        }

        public static List<clsMapItem> TempUDWPList
        {
            get { if (m_TempUDWPList == null) { m_TempUDWPList = new List<clsMapItem>(); } return m_TempUDWPList; }
            set { m_TempUDWPList = value; }
        }

        public static List<clsAPT> PriceCalcAptList
        {
            get { if (m_PriceCalcAptList == null) { m_PriceCalcAptList = new List<clsAPT>(); } return m_PriceCalcAptList; }
            set { m_PriceCalcAptList = value; }
        }

        public static List<clsMapItem> UserAptList
        {
            get { if (m_UserAptList == null) { m_UserAptList = new List<clsMapItem>(); } return m_UserAptList; }
            set { m_UserAptList = value; }
        }

        /// <summary>
        /// AWYData.IsAwyLoaded scans this list linearly for an Id, so replacing or clearing it
        /// changes that check for every AWYData instance.
        /// </summary>
        public static List<clsAirWay> AWYList
        {
            get { if (m_AWYList == null) { m_AWYList = new List<clsAirWay>(); } return m_AWYList; }
            set { m_AWYList = value; }
        }

        public static List<clsCRAMData> CRAMList
        {
            get { if (m_CRAMList == null) { m_CRAMList = new List<clsCRAMData>(); } return m_CRAMList; }
            set { m_CRAMList = value; }
        }


        /// <summary>
        /// Keyed by string: Add throws on a duplicate key and the indexer throws on a missing one,
        /// while assigning through the indexer overwrites.
        /// </summary>
        public static Dictionary<string, clsMapItem> DepDestNAVList
        {
            get { if (m_DepDestNAVList == null) { m_DepDestNAVList = new Dictionary<string, clsMapItem>(); } return m_DepDestNAVList; }
            set { m_DepDestNAVList = value; }
        }

        public static List<clsSRSData> NATSRSList
        {
            get { if (m_NATSRSList == null) { m_NATSRSList = new List<clsSRSData>(); } return m_NATSRSList; }
            set { m_NATSRSList = value; }
        }

        public static List<clsSRSData> AUSOTSSRSList
        {
            get { if (m_AUSOTSSRSList == null) { m_AUSOTSSRSList = new List<clsSRSData>(); } return m_AUSOTSSRSList; }
            set { m_AUSOTSSRSList = value; }
        }

        /// <summary>
        /// The AUSOTS and PACOTS SRS lists and their Opposite lists are separate objects, and
        /// ClearAllSRSLists leaves all four untouched.
        /// </summary>
        public static List<clsSRSData> AUSOTSOppositeSRSList
        {
            get { if (m_AUSOTSOppositeSRSList == null) { m_AUSOTSOppositeSRSList = new List<clsSRSData>(); } return m_AUSOTSOppositeSRSList; }
            set { m_AUSOTSOppositeSRSList = value; }
        }

        public static List<clsSRSData> PACOTSSRSList
        {
            get { if (m_PACOTSSRSList == null) { m_PACOTSSRSList = new List<clsSRSData>(); } return m_PACOTSSRSList; }
            set { m_PACOTSSRSList = value; }
        }

        public static List<clsSRSData> PACOTSOppositeSRSList
        {
            get { if (m_PACOTSOppositeSRSList == null) { m_PACOTSOppositeSRSList = new List<clsSRSData>(); } return m_PACOTSOppositeSRSList; }
            set { m_PACOTSOppositeSRSList = value; }
        }

        public static List<clsSRSData> SRSList
        {
            get { if (m_SRSList == null) { m_SRSList = new List<clsSRSData>(); } return m_SRSList; }
            set { m_SRSList = value; }
        }

        public static List<clsNATData> NATList
        {
            get { if (m_NATList == null) { m_NATList = new List<clsNATData>(); } return m_NATList; }
            set { m_NATList = value; }
        }

        public static List<clsNATData> NATOppositeList
        {
            get { if (m_NATOppositeList == null) { m_NATOppositeList = new List<clsNATData>(); } return m_NATOppositeList; }
            set { m_NATOppositeList = value; }
        }

        /// <summary>
        /// Unlike the other SRS lists, NATOppositeSRSList holds clsMapItem entries rather than
        /// clsSRSData.
        /// </summary>
        public static List<clsMapItem> NATOppositeSRSList
        {
            get { if (m_NATOppositeSRSList == null) { m_NATOppositeSRSList = new List<clsMapItem>(); } return m_NATOppositeSRSList; }
            set { m_NATOppositeSRSList = value; }
        }

        public static List<clsAUSOTSData> AUSOTSList
        {
            get { if (m_AUSOTSList == null) { m_AUSOTSList = new List<clsAUSOTSData>(); } return m_AUSOTSList; }
            set { m_AUSOTSList = value; }
        }

        /// <summary>
        /// Holds PacotsTrack entities from the oceanic track parser rather than a Legacy NavItems
        /// type.
        /// </summary>
        public static List<PacotsTrack> PACOTSList
        {
            get { if (m_PACOTSList == null) { m_PACOTSList = new List<PacotsTrack>(); } return m_PACOTSList; }
            set { m_PACOTSList = value; }
        }

        public static List<clsSIDSTARClosure> SIDSTARCSVList
        {
            get { if (m_SIDSTARCSVList == null) { m_SIDSTARCSVList = new List<clsSIDSTARClosure>(); } return m_SIDSTARCSVList; }
            set { m_SIDSTARCSVList = value; }
        }

        /// <summary>
        /// Keys and values are both Int32, and reading a missing key through the indexer throws, so
        /// lookups need TryGetValue or ContainsKey.
        /// </summary>
        public static Dictionary<Int32, Int32> GridMoraList
        {
            get { if (m_GridMoraList == null) { m_GridMoraList = new Dictionary<Int32, Int32>(); } return m_GridMoraList; }
            set { m_GridMoraList = value; }
        }

        public static List<clsUserGraphics> UserGraphics
        {
            get { if (m_UserGraphics == null) { m_UserGraphics = new List<clsUserGraphics>(); } return m_UserGraphics; }
            set { m_UserGraphics = value; }
        }

        public static List<clsEropsData> EropsList
        {
            get { if (m_EropsList == null) { m_EropsList = new List<clsEropsData>(); } return m_EropsList; }
            set { m_EropsList = value; }
        }

        /// <summary>
        /// System.Drawing.Region is disposable; clearing or replacing this list only drops the
        /// references and does not dispose the regions.
        /// </summary>
        public static List<System.Drawing.Region> EropsRegions
        {
            get { if (m_EropsRegions == null) m_EropsRegions = new List<System.Drawing.Region>(); return m_EropsRegions; }
            set { m_EropsRegions = value; }
        }

        public static List<clsVulcAshArea> VulcAreasList
        {
            get { if (m_VulcAreasList == null) m_VulcAreasList = new List<clsVulcAshArea>(); return m_VulcAreasList; }
            set { m_VulcAreasList = value; }
        }

        public static List<clsSRSData> RADSRSList
        {
            get { if (m_RADSRSList == null) { m_RADSRSList = new List<clsSRSData>(); } return m_RADSRSList; }
            set { m_RADSRSList = value; }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Empties SRSList, RADSRSList and NATSRSList in place, in that order, while the AUSOTS and
        /// PACOTS SRS lists and NATOppositeSRSList keep their entries. Each clear goes through the
        /// property getter, so a list that was never created comes back empty instead of failing on
        /// null. Any caller holding a reference to one of these lists sees it emptied.
        /// </summary>
        public static void ClearAllSRSLists() {
            ClearSRSList();
            ClearRADSRSList();
            ClearNATSRS();
        }

        /// <summary>
        /// These three helpers are private, so ClearAllSRSLists is the only way to run them from
        /// outside the class.
        /// </summary>
        static void ClearNATSRS() {
            NATSRSList.Clear();
        }

        static void ClearRADSRSList() {
            RADSRSList.Clear();
        }

        static void ClearSRSList() {
            SRSList.Clear();
        }

        #endregion
    }
}
