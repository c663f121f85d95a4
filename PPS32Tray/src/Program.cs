/*
 * Starts the tray application by running TrayForm's message loop on a single-threaded apartment
 * thread.
 */
using System;
using System.Windows.Forms;

namespace PPS32
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new TrayForm());
		}
	}
}
