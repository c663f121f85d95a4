using System.Windows.Forms;

namespace LanraBex
{
	/// <summary>
	/// Shows the help text of a TELREREX message type.
	/// </summary>
	public class TELREREXViewMessage : Form
	{
		private readonly TextBox TextMessage = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

		public TELREREXViewMessage()
		{
			Text = "TELREREX message type";
			ClientSize = new System.Drawing.Size(480, 320);
			Controls.Add(TextMessage);
		}

		public string Message { get => TextMessage.Text; set => TextMessage.Text = value; }
	}
}
