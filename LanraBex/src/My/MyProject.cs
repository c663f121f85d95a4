using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace LanraBex.My
{
	// The VB application model's My.Application (command line, assembly info) and My.Computer.
	internal static class MyProject
	{
		internal static readonly ConsoleApplicationBase Application = new ConsoleApplicationBase();

		internal static readonly Computer Computer = new Computer();
	}
}
