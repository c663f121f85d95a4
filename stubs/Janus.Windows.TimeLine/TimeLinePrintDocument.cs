// Stands in for Janus.Windows.TimeLine.TimeLinePrintDocument: created by the advanced settings
// page and never printed there; the stock PrintDocument.
namespace Janus.Windows.TimeLine
{
	public class TimeLinePrintDocument : System.Drawing.Printing.PrintDocument { }
}
