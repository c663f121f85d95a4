/*
 * Builds border-data SQL connections from the connection string that MSettingsManager supplies for
 * the given data set.
 */
using ASInterfaces.DataInterfaces;
using SelnoTix.Domain.ASInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;

namespace SelnoTix.Legacy
{
    public class PPS8NAVLocalSQLConnectionAdapter : INAVSQLConnectionAdapter
    {
        public clsSQLConnection GetBorderSQLConnection(IBorderDataSet BorderDataSet)
        {
            // Callers that give no timeout get 0 passed through to clsSQLConnection.
            return this.GetBorderSQLConnection(BorderDataSet, 0);
        }

        public clsSQLConnection GetBorderSQLConnection(IBorderDataSet BorderDataSet, int ConnectionTimeOut)
        {
           return new clsSQLConnection(MSettingsManager.Instance().GetBorderConnectionString(BorderDataSet), ConnectionTimeOut);
        }
    }
}
