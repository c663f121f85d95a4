using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SelnoTix.Legacy.AutorouteClasses.My
{
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MySettingsSingleFileGenerator", "15.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal static partial class MySettingsProperty
    {

        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static global::SelnoTix.Legacy.AutorouteClasses.My.MySettings Settings
        {
            get
            {
                return global::SelnoTix.Legacy.AutorouteClasses.My.MySettings.Default;
            }
        }
    }
}
