using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling.Interfaces;

namespace SelnoTix.Domain.ASFlight.PPSEXECalculationHandling
{
    /// <summary>
    /// Static holder for the data helper (the PPS.EXE one unless set); the manager reads it on every request.
    /// </summary>
    public class PPSEXECalculationDataHelperLocator
    {
        public static IPPSEXECalculationDataHelper PPSEXECalculationDataHelper { get; set; } = new PPSEXECalculationDataHelper();

    }
}
