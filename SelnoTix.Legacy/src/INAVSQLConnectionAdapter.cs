using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace SelnoTix.Legacy
{
    /// <summary>
    /// Opens SQL connections to the border (NAV) databases for MSQLConnectionManager.
    /// </summary>
    public interface INAVSQLConnectionAdapter
    {
        clsSQLConnection GetBorderSQLConnection(IBorderDataSet BorderDataSet);
    }
}
