using System;
using System.Windows.Forms;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace ASInterfaces.DataInterfaces
{
    /// <summary>
    /// Database access of the legacy layer: notifications to the user and the border data set valid at a date.
    /// </summary>
    public interface ISQLDatabaseAdapter
    {
        event DatabaseNotifyEventHandler DatabaseNotify;
        IBorderDataSet GetBorderDataSetFromDate(DateTime DateValue);

        delegate void DatabaseNotifyEventHandler(int Timeout, string tipTitle, string tipText, ToolTipIcon tipIcon, bool ShowAsMessageBoxIfNotSilent);
    }
}
