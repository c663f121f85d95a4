namespace SelnoTix.Domain.ASRoute.ExtentionMethods
{
    public static partial class SIDSTARExtentionMethods
    {
        /// <summary>
        /// A flight starts with the full SID/STAR calculation, neither longest nor shortest forced.
        /// </summary>
        public static ESIDSTARCalculationSpecification GetDefaultSIDSTARCalculationSpecification()
        {
            return new ESIDSTARCalculationSpecification { FullSIDSTARCalculation = true };
        }
    }
}
