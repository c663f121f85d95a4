using System.Windows.Forms;

namespace LanraBex
{
	/// <summary>
	/// Base of the settings pages that open inside the control panel window.
	/// </summary>
	public class PPSControlPannelBaseForm : Form
	{
	}
}
