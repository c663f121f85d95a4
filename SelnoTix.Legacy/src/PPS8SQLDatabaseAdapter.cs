/*
 * Maps a date to a border data set by asking the installed border data for the most recent valid
 * set for that date, with the second argument fixed to false.
 */
using System;
using ASInterfaces.DataInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Legacy
{
    public class PPS8SQLDatabaseAdapter : ISQLDatabaseAdapter
    {
        #region ISQLDatabaseAdapter Members
        public event ISQLDatabaseAdapter.DatabaseNotifyEventHandler DatabaseNotify;

        public IBorderDataSet GetBorderDataSetFromDate(DateTime DateValue)
        {
          return EApplicationAccessor.GenericInstance.ApplicationSettings.GetInstalledBorderData().GetMostRecentValidBorderDataSet(DateValue, false);
        }
        #endregion;
    }
}
