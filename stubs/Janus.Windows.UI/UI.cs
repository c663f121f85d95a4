// Stands in for the shared Janus.Windows.UI enums: the visual style the controls are asked for
// (drawn here in the stock WinForms look) and the three-state flags of panels.
namespace Janus.Windows.UI
{
	public enum VisualStyle { Standard, Office2003, Office2007, Office2010 }

	public enum InheritableBoolean { Default, True, False }
}
