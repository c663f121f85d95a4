using System.Drawing;
using System.Globalization;
using System.Resources;

namespace LanraBex.My.Resources
{
	// Images of the program (My/Resources/Resources.resx).
	internal static class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager => resourceMan ??= new ResourceManager("LanraBex.Resources", typeof(Resources).Assembly);

		internal static CultureInfo Culture { get; set; }

		internal static Icon LanraBex => (Icon)ResourceManager.GetObject("LanraBex", Culture);
		internal static Icon connect => (Icon)ResourceManager.GetObject("connect", Culture);
		internal static Icon NoConnect => (Icon)ResourceManager.GetObject("NoConnect", Culture);
		internal static Bitmap NewQuestion => (Bitmap)ResourceManager.GetObject("NewQuestion", Culture);
	}

	// Texts of the program (My/Resources/TextResources.resx).
	internal static class TextResources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager => resourceMan ??= new ResourceManager("LanraBex.TextResources", typeof(TextResources).Assembly);

		internal static CultureInfo Culture { get; set; }

		internal static string UseWindows1252Encoding => ResourceManager.GetString("UseWindows1252Encoding", Culture);
		internal static string SaveEMAXSYSettings_PleaseVerifyEmailAddresses => ResourceManager.GetString("SaveEMAXSYSettings_PleaseVerifyEmailAddresses", Culture);
		internal static string IsValidEmail_PleaseVerifyEmailAddress => ResourceManager.GetString("IsValidEmail_PleaseVerifyEmailAddress", Culture);
	}
}
