using Microsoft.VisualBasic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;

namespace CALVELIA.My
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal sealed class MySettings : System.Configuration.ApplicationSettingsBase
    {
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));

        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        // The SQL server of the SELNOTIX databases and the mail server; both default to this machine.
        [ApplicationScopedSetting()]
        [DefaultSettingValue("127.0.0.1")]
        public string SqlServer
        {
            get { return (string)this["SqlServer"]; }
        }

        [ApplicationScopedSetting()]
        [DefaultSettingValue("127.0.0.1")]
        public string SmtpServer
        {
            get { return (string)this["SmtpServer"]; }
        }
    }


    [global::Microsoft.VisualBasic.HideModuleName()]
    [DebuggerNonUserCode()]
    internal sealed class MySettingsProperty
    {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static MySettings Settings
        {
            get
            {
                return global::CALVELIA.My.MySettings.Default;
            }
        }
    }
}
