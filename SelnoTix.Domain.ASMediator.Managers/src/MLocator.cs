using System;
using System.IO;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Domain.ASLocation
{
    /// <summary>
    /// Base of the locators: resolves a location into the address its data is stored at.
    /// </summary>
    public abstract class MLocator : IMLocator
    {
        public abstract IAddress ResolveLocation(ILocation location);

        /// <summary>
        /// The data directory of the account a shared corporate location names, or its sub-folder
        /// when one is given. Throws for any other kind of location.
        /// </summary>
        protected static string GetAccountDirectory(ILocation location, string subFolder = null)
        {
            var corporateLocation = location as MSharedCorporateLocation;
            if (corporateLocation?.Account?.Path == null)
            {
                throw new ArgumentException(string.Format("{0} cannot resolve the location {1}", typeof(MLocator).Name, location), nameof(location));
            }
            var directory = corporateLocation.Account.Path.Path;
            return string.IsNullOrEmpty(subFolder) ? directory : Path.Combine(directory, subFolder);
        }
    }

    /// <summary>
    /// The data that an account shares among all of its users.
    /// </summary>
    public class MSharedCorporateLocation : ILocation
    {
        public MSharedCorporateLocation(IAccount account)
        {
            Account = account;
        }

        public IAccount Account { get; }
    }
}

namespace SelnoTix.Domain.ASLocation.Location.Derived_Location_types
{
    /// <summary>
    /// The navigation data an account sees at a date: the installed data set valid then, or the
    /// named one.
    /// </summary>
    public class MNAVLocation : MSharedCorporateLocation
    {
        public MNAVLocation(DateTime date, IAccount account, string dataSetName) : base(account)
        {
            Date = date;
            DataSetName = dataSetName;
        }

        public DateTime Date { get; }
        public string DataSetName { get; }
    }
}
