/*
 * Reads per-user Visual Basic GetSetting values: app variables by key, and an encoding flag that
 * is true for any stored value except exactly NO; a missing value counts as NO.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelnoTix.Legacy.AutorouteClasses
{

    public class RegistrySettingsAdapter
    {
        public static object GetCurrentUserAppVarSetting(string Key, string Default = "")
        {
            return Interaction.GetSetting("AS", "AppVars", Key, Default);
        }

        public static bool SpecialTextEncoding
        {
            get
            {
                return Conversions.ToBoolean(Interaction.IIf(Interaction.GetSetting("PPS2CB", "Encoding", "Special", "NO") == "NO", false, true));
            }
        }

    }
}
