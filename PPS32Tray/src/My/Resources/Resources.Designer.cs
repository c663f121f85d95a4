using System.Drawing;
using System.Globalization;
using System.Resources;

namespace PPS32.My.Resources
{
	// The tray's menu and tray images (My/Resources/Resources.resx).
	internal static class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager => resourceMan ??= new ResourceManager("PPS32.Resources", typeof(Resources).Assembly);

		internal static CultureInfo Culture { get; set; }

		internal static Bitmap PP => (Bitmap)ResourceManager.GetObject("PP", Culture);
		internal static Bitmap CB => (Bitmap)ResourceManager.GetObject("CB", Culture);
		internal static Bitmap AX => (Bitmap)ResourceManager.GetObject("AX", Culture);
		internal static Bitmap EX => (Bitmap)ResourceManager.GetObject("EX", Culture);
		internal static Bitmap ER => (Bitmap)ResourceManager.GetObject("ER", Culture);
		internal static Bitmap FL => (Bitmap)ResourceManager.GetObject("FL", Culture);
		internal static Bitmap UP => (Bitmap)ResourceManager.GetObject("UP", Culture);
		internal static Bitmap TrueUpdate => (Bitmap)ResourceManager.GetObject("TrueUpdate", Culture);
		internal static Bitmap upload => (Bitmap)ResourceManager.GetObject("upload", Culture);
		internal static Bitmap eropsalts1 => (Bitmap)ResourceManager.GetObject("eropsalts1", Culture);
		internal static Icon SELNOTIX_LOGO => (Icon)ResourceManager.GetObject("SELNOTIX_LOGO", Culture);
		internal static Icon pps_offline => (Icon)ResourceManager.GetObject("pps_offline", Culture);
		internal static Icon LanraBex => (Icon)ResourceManager.GetObject("LanraBex", Culture);
		internal static Icon PPSPriceCalc => (Icon)ResourceManager.GetObject("PPSPriceCalc", Culture);
		internal static Icon Exit => (Icon)ResourceManager.GetObject("Exit", Culture);
		internal static Icon PPS32Tray => (Icon)ResourceManager.GetObject("PPS32Tray", Culture);
	}
}
