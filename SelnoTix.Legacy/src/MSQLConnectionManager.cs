/*
 * Lazily created single instance that builds a local border-data SQL connection adapter once and
 * forwards connection requests to it.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Legacy
{
    public class MSQLConnectionManager
    {
        #region Private Variables
        private static MSQLConnectionManager m_Instance;
        private INAVSQLConnectionAdapter m_Adapter;
        #endregion

        #region Constructors
        private MSQLConnectionManager()
        {
            this.m_Adapter = this.GetSQLConnectionAdapter();
        }
        #endregion

        #region Public Methods

        public static MSQLConnectionManager Instance()
        {
            // The first call constructs the instance and its adapter, and later calls return the
            // same object.
            if (m_Instance == null)
            {
                m_Instance = new MSQLConnectionManager();
            }
            return m_Instance;
        }
        #endregion

        #region Internal and Private Methods

        private INAVSQLConnectionAdapter GetSQLConnectionAdapter()
        {
           return new PPS8NAVLocalSQLConnectionAdapter();
        }
        #endregion

		#region Public method Members

        public clsSQLConnection GetBorderSQLConnection(IBorderDataSet BorderDataSet)
        {
           // This resolves to the adapter's one-argument overload, which passes a connection
           // timeout of 0.
           return this.m_Adapter.GetBorderSQLConnection(BorderDataSet);
        }

		#endregion
    }
}
