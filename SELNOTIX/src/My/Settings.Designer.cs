using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;

namespace SELNOTIX.My
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	internal sealed partial class MySettings : ApplicationSettingsBase
	{
		private static MySettings defaultInstance = (MySettings)(SettingsBase.Synchronized(new MySettings()));

		public static MySettings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		[ApplicationScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("FullICAOATCForm_v2_0.pdf")]
		public string FullICAOATCForm_PDF_FileName
		{
			get
			{
				return (string)this["FullICAOATCForm_PDF_FileName"];
			}
		}

		[UserScopedSetting]
		[DebuggerNonUserCode]
		[DefaultSettingValue("FullFAAATCForm_v2_0.pdf")]
		public string FullFAAATCForm_PDF_FileName
		{
			get
			{
				return (string)this["FullFAAATCForm_PDF_FileName"];
			}
			set
			{
				this["FullFAAATCForm_PDF_FileName"] = value;
			}
		}
	}
}

namespace SELNOTIX.My
{
	[HideModuleName]
	[DebuggerNonUserCode]
	internal static class MySettingsProperty
	{
		[HelpKeyword("My.Settings")]
		internal static global::SELNOTIX.My.MySettings Settings
		{
			get
			{
				return global::SELNOTIX.My.MySettings.Default;
			}
		}
	}
}
