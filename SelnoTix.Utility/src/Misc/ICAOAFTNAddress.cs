using System.Text.RegularExpressions;

namespace SelnoTix.Utility.ASAviationCodes.ICAO
{
    /// <summary>ICAO AFTN addresses (Annex 10): eight letters, a four-letter location indicator,
    /// a three-letter organisation designator and one letter for the department.</summary>
    public static class ICAOAFTNAddress
    {
        private static readonly Regex s_Address = new Regex("^[A-Z]{8}$");

        public static bool VerifyICAOAFTNAddress(string address) => address != null && s_Address.IsMatch(address);
    }
}
