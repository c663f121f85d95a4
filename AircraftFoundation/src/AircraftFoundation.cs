/*
 * Declares aircraft configuration kinds and air traffic control unit identifiers as enums; the
 * TRACE symbol defined here applies only within this file.
 */
#define TRACE

using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;


namespace AircraftFoundation
{
    #region Enums
    public enum AcftConfType
    {
        General,
        ATC,
        Basic,
        User,
        Climb,
        Cruise,
        DescentHolding,
        Takeoff,
        Landing,
        EropsEtops
    }
    public enum ATCUnits
    {
        EBBDZMFP,
        LFPYZMFP
    }
    #endregion
}
