/*
 * Describes a border intersection data set by name, directory and connection string, implementing
 * IBorderIntersectionDataSet.
 */
using System;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings.Install_meta_data
{
    public class EBorderIntersectionDataSet : IBorderIntersectionDataSet
    {

        /// <summary>
        /// Only these three values are set. ValidFrom, ValidTo and CreateDate have private setters
        /// that nothing in this class calls, so they read as DateTime.MinValue.
        /// </summary>
        public EBorderIntersectionDataSet(string name, string directory, string connectionString)
        {
            Name = name;
            Directory = directory;
            ConnectionString = connectionString;
        }

        public string Name
        {
            get;
            private set;
        }

        public DateTime ValidFrom
        {
            get;
            private set;
        }

        public DateTime ValidTo
        {
            get;
            private set;
        }

        public DateTime CreateDate
        {
            get;
            private set;
        }

        public string ConnectionString
        {
            get;
            private set;
        }

        /// <summary>
        /// Unlike the other properties, Directory has a public setter and can be changed after
        /// construction.
        /// </summary>
        public string Directory
        {
            get;
            set;
        }


    }
}
