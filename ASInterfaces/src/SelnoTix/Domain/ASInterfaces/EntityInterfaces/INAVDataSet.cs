using System;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASInterfaces.EntityInterfaces
{
    /// <summary>
    /// One installed navigation (NAV2) data set: its cycle name and validity.
    /// </summary>
    public interface INAVDataSet
    {
        string Name { get; }
        DateTime ValidFrom { get; }
        DateTime ValidTo { get; }
        DateTime CreateDate { get; }
        string LegacyPath { get; }
        DateTime LastConnectTime { get; set; }
        bool CanConnect { get; set; }
    }

    /// <summary>
    /// The installed navigation data sets.
    /// </summary>
    public interface INAVDataSets
    {
        INAVDataSet GetMostRecentValidNAVDataSet(DateTime dateValue, bool useBackupData = false);
        IEnumerable<INAVDataSet> GetAllValidNavDataSets(DateTime dateValue);
        IEnumerable<INAVDataSet> GetAllNAVDataSets();
    }

    /// <summary>
    /// The installed border data sets.
    /// </summary>
    public interface IBorderDataSets
    {
        IBorderDataSet GetMostRecentValidBorderDataSet(DateTime dateValue, bool useBackupData = false);
        IEnumerable<IBorderDataSet> GetAllBorderDataSets();
    }
}
