using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings.Install_meta_data
{
    /// <summary>
    /// An installed NAV2 data set (one AIRAC cycle) and the database that holds it.
    /// </summary>
    public class ENAVDataSet : INAVDataSet
    {
        public ENAVDataSet(string name, DateTime validFrom, DateTime validTo, DateTime created, string legacyPath, string database)
        {
            Name = name;
            ValidFrom = validFrom;
            ValidTo = validTo;
            CreateDate = created;
            LegacyPath = legacyPath;
            Database = database;
        }

        public string Name { get; }
        public DateTime ValidFrom { get; }
        public DateTime ValidTo { get; }
        public DateTime CreateDate { get; }
        public string LegacyPath { get; }
        public string Database { get; }
        public DateTime LastConnectTime { get; set; }
        public bool CanConnect { get; set; }
    }

    /// <summary>
    /// The installed NAV2 data sets. A set is valid at a date from its ValidFrom up to its ValidTo;
    /// among valid sets the newest (CreateDate) is the most recent, the one before it the backup.
    /// </summary>
    public class ENAVDataSets : INAVDataSets
    {
        private readonly List<INAVDataSet> m_DataSets;

        public ENAVDataSets(IEnumerable<INAVDataSet> dataSets)
        {
            m_DataSets = dataSets.ToList();
        }

        public INAVDataSet GetMostRecentValidNAVDataSet(DateTime dateValue, bool useBackupData = false)
        {
            var valid = GetAllValidNavDataSets(dateValue).OrderByDescending(d => d.CreateDate).ToList();
            return useBackupData && valid.Count > 1 ? valid[1] : valid.FirstOrDefault();
        }

        public IEnumerable<INAVDataSet> GetAllValidNavDataSets(DateTime dateValue)
        {
            return m_DataSets.Where(d => d.ValidFrom <= dateValue && dateValue < d.ValidTo).ToList();
        }

        public IEnumerable<INAVDataSet> GetAllNAVDataSets()
        {
            return m_DataSets.ToList();
        }
    }

    public class EBorderDataSets : IBorderDataSets
    {
        private readonly List<IBorderDataSet> m_DataSets;

        public EBorderDataSets(IEnumerable<IBorderDataSet> dataSets)
        {
            m_DataSets = dataSets.ToList();
        }

        public IBorderDataSet GetMostRecentValidBorderDataSet(DateTime dateValue, bool useBackupData = false)
        {
            var valid = m_DataSets.Where(d => d.ValidFrom <= dateValue && dateValue < d.ValidTo).OrderByDescending(d => d.CreateDate).ToList();
            return useBackupData && valid.Count > 1 ? valid[1] : valid.FirstOrDefault();
        }

        public IEnumerable<IBorderDataSet> GetAllBorderDataSets()
        {
            return m_DataSets.ToList();
        }
    }
}
