using System.Windows.Forms;

namespace FastRouting
{
	/// <summary>
	/// Read-only multiline viewer. The caller sets TextBox1.Text before ShowDialog, so the designer
	/// placeholder text is never shown.
	/// </summary>
	public class frmShowText : frmBase
	{
		#region Windows Form Designer generated code

		public frmShowText() : base() {
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private TextBox _TextBox1;
        /// <summary>
        /// Plain field access with no event wiring. Replacing the box does not add it to Controls.
        /// </summary>
        internal virtual TextBox TextBox1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _TextBox1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _TextBox1 = value;
            }
        }
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmShowText));
			_TextBox1 = new TextBox();
			SuspendLayout();
			// 
			// TextBox1
			// 
			_TextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_TextBox1.Location = new System.Drawing.Point(12, 12);
			_TextBox1.Multiline = true;
			_TextBox1.Name = "_TextBox1";
			_TextBox1.ReadOnly = true;
			_TextBox1.Size = new System.Drawing.Size(864, 412);
			_TextBox1.TabIndex = 0;
			_TextBox1.Text = "TextBox1";
			// 
			// frmShowText
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			ClientSize = new System.Drawing.Size(888, 436);
			Controls.Add(_TextBox1);
			Icon = My.Resources.Resources.FastRouting;
			Name = "frmShowText";
			Text = "Text viewer";
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
