namespace SelnoTix.LegacyFoundation.LanvaDex
{
    /// <summary>
    /// A line of the next-leg block, kept as given (its layout follows the flight's NextLegsFormat).
    /// </summary>
    public class PPSFLTNextLeg
    {
        private readonly string m_Line;

        public PPSFLTNextLeg(string FLTNextLegLine)
        {
            m_Line = FLTNextLegLine;
        }

        public string ToFLTLine()
        {
            return m_Line;
        }
    }
}
