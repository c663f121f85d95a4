/*
 * Immutable description of a border data set: name, validity range, creation date, a path and a
 * connection string. All of them are fixed by the constructor and exposed only through get-only
 * properties.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings.Install_meta_data
{
    public class EBorderDataSet : IBorderDataSet
    {
        private string m_Name;
        private DateTime m_ValidFrom;
        private DateTime m_ValidTo;
        private DateTime m_CreateDate;

        /// <summary>
        /// Like the fields above, these are assigned only in the constructor, so an instance never
        /// changes after creation.
        /// </summary>
        private string m_LegacyPath;
        private string m_ConnectionString;

        /// <summary>
        /// Does no checks: null strings are stored as given, and validTo is not compared with
        /// validFrom. The ppsPathLocation argument is the value that LegacyPath returns.
        /// </summary>
        public EBorderDataSet(string name, DateTime validFrom, DateTime validTo, DateTime created,
            string ppsPathLocation, string connectionString)
        {
            m_Name = name;
            m_ValidFrom = validFrom;
            m_ValidTo = validTo;
            m_CreateDate = created;
            m_LegacyPath = ppsPathLocation;
            m_ConnectionString = connectionString;
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// Returned exactly as passed in; no time zone conversion or range check is applied here.
        /// </summary>
        public DateTime ValidFrom
        {
            get
            {
                return m_ValidFrom;
            }
        }

        public DateTime ValidTo
        {
            get
            {
                return m_ValidTo;
            }
        }

        public DateTime CreateDate
        {
            get
            {
                return m_CreateDate;
            }
        }

        public string ConnectionString
        {
            get
            {
                return m_ConnectionString;
            }
        }

        public string LegacyPath
        {
            get
            {
                return m_LegacyPath;
            }
        }
    }
}
