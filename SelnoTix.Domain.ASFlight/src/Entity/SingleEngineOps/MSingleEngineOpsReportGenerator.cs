using SelnoTix.Utility.ASUnits.Length;

namespace SelnoTix.Domain.ASFlight.Entity.SingleEngineOps
{
    /// <summary>The single engine operations data of the calculation input.</summary>
    public static partial class MSingleEngineOpsReportGenerator
    {
        /// <summary>An altitude as a whole flight level (hundreds of feet, rounded), 0 when not set.</summary>
        public static int ConvertToFlightlevelInteger(ASLength altitude)
        {
            return altitude == null ? 0 : (int)System.Math.Round(altitude.In(new Feet()) / 100.0);
        }
    }
}
