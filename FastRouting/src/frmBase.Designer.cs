using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FastRouting.My.Resources;
using Microsoft.VisualBasic.CompilerServices;

namespace FastRouting
{
	[DesignerGenerated]
	public class frmBase : Form
	{
		private IContainer components;

		public frmBase()
		{
			InitializeComponent();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBase));
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.Icon = Resources.FastRouting;
			this.Name = "frmBase";
			this.Text = "frmBase";
			this.ResumeLayout(false);

		}
	}
}
