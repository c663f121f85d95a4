/*
 * Shows the list of actions in a window and lets the user view one entry in full, copy selected
 * entries to the clipboard, clear the list through the main form, or print it. Printing runs in
 * two stages: PrintList joins every list entry into the shared builder sb and starts a
 * PrintDocument, then each PrintPage event either draws all remaining text or has SetNextTextSize
 * cut off as much as fits in the margin height. That cut-off part moves into Printing and is
 * removed from sb. Pages keep coming until what is left in sb fits on one page, and a cancelled
 * print dialog empties sb so nothing carries over to the next print.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using ErrorHandler;
using System.Text;

namespace FastRouting
{
	/// <summary>
	/// Printing and copying read list entries as strings, so a non-string entry makes the foreach
	/// cast throw, and that error goes to CatchError.
	/// </summary>
	public class frmShowActions : frmBase
	{
		#region member variables
		/// <summary>
		/// Text still waiting to be printed, one list entry per CRLF-ended line; PrintList fills it
		/// and Pd_PrintPage consumes it page by page.
		/// </summary>
		StringBuilder sb = new StringBuilder();
		/// <summary>
		/// Text of the page being drawn; on the last page it is the same object as sb, not a copy.
		/// </summary>
		StringBuilder Printing = new StringBuilder();
		#endregion
		#region "Windows Form Designer generated code "

		public frmShowActions() : base() {
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing) {
			// Child components are disposed only on an explicit Dispose call, not on the finalizer
			// path.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private ListBox _lstActions;
        internal virtual ListBox lstActions
        {
            // Synchronized locks on the form instance for each get and set, as in every wrapper
            // property below.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _lstActions;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Detaching from the old list before replacing it keeps a swapped-out control from
                // still calling lstActions_DoubleClick.
                if (_lstActions != null)
                {
                    _lstActions.DoubleClick -= lstActions_DoubleClick;
                }

                _lstActions = value;
                if (_lstActions != null)
                {
                    _lstActions.DoubleClick += lstActions_DoubleClick;
                }
            }
        }
		private MainMenu _MainMenu1;
        internal virtual MainMenu MainMenu1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _MainMenu1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MainMenu1 = value;
            }
        }
		private MenuItem _MenuItem1;
        internal virtual MenuItem MenuItem1
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _MenuItem1;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MenuItem1 = value;
            }
        }
		private MenuItem _MenuItem2;
        internal virtual MenuItem MenuItem2
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _MenuItem2;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Same swap pattern: the Print handler moves with whichever menu item is assigned.
                if (_MenuItem2 != null)
                {
                    _MenuItem2.Click -= MenuItem2_Click;
                }

                _MenuItem2 = value;
                if (_MenuItem2 != null)
                {
                    _MenuItem2.Click += MenuItem2_Click;
                }
            }
        }
		private MenuItem _MenuItem3;
        internal virtual MenuItem MenuItem3
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _MenuItem3;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_MenuItem3 != null)
                {
                    _MenuItem3.Click -= MenuItem3_Click;
                }

                _MenuItem3 = value;
                if (_MenuItem3 != null)
                {
                    _MenuItem3.Click += MenuItem3_Click;
                }
            }
        }
		private MenuItem _MenuItem4;
        internal virtual MenuItem MenuItem4
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _MenuItem4;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_MenuItem4 != null)
                {
                    _MenuItem4.Click -= MenuItem4_Click;
                }

                _MenuItem4 = value;
                if (_MenuItem4 != null)
                {
                    _MenuItem4.Click += MenuItem4_Click;
                }
            }
        }
		private MenuItem _MenuEdit;
        internal virtual MenuItem MenuEdit
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _MenuEdit;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _MenuEdit = value;
            }
        }
		private MenuItem _MenuEditCopy;
        internal virtual MenuItem MenuEditCopy
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _MenuEditCopy;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_MenuEditCopy != null)
                {
                    _MenuEditCopy.Click -= MenuEditCopy_Click;
                }

                _MenuEditCopy = value;
                if (_MenuEditCopy != null)
                {
                    _MenuEditCopy.Click += MenuEditCopy_Click;
                }
            }
        }
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmShowActions));
			_lstActions = new ListBox();
            _lstActions.DoubleClick += lstActions_DoubleClick;
			_MainMenu1 = new MainMenu(components);
			_MenuItem1 = new MenuItem();
			_MenuItem2 = new MenuItem();
            _MenuItem2.Click += MenuItem2_Click;
			_MenuItem4 = new MenuItem();
            _MenuItem4.Click += MenuItem4_Click;
			_MenuItem3 = new MenuItem();
            _MenuItem3.Click += MenuItem3_Click;
			_MenuEdit = new MenuItem();
			_MenuEditCopy = new MenuItem();
            _MenuEditCopy.Click += MenuEditCopy_Click;
			SuspendLayout();
			// 
			// lstActions
			// 
			_lstActions.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_lstActions.Location = new Point(7, 7);
			_lstActions.Name = "_lstActions";
            _lstActions.SelectionMode = SelectionMode.MultiExtended;
			_lstActions.Size = new Size(726, 355);
			_lstActions.TabIndex = 0;
			// 
			// MainMenu1
			// 
			_MainMenu1.MenuItems.AddRange(new MenuItem[] {_MenuItem1, _MenuEdit});
			// 
			// MenuItem1
			// 
			_MenuItem1.Index = 0;
			_MenuItem1.MenuItems.AddRange(new MenuItem[] {_MenuItem2, _MenuItem4, _MenuItem3});
			_MenuItem1.Text = "&File";
			// 
			// MenuItem2
			// 
			_MenuItem2.Index = 0;
			_MenuItem2.Text = "&Print";
			// 
			// MenuItem4
			// 
			_MenuItem4.Index = 1;
			_MenuItem4.Text = "C&lear";
			// 
			// MenuItem3
			// 
			_MenuItem3.Index = 2;
			_MenuItem3.Text = "&Close";
			// 
			// MenuEdit
			// 
			_MenuEdit.Index = 1;
			_MenuEdit.MenuItems.AddRange(new MenuItem[] {_MenuEditCopy});
			_MenuEdit.Text = "&Edit";
			// 
			// MenuEditCopy
			// 
			_MenuEditCopy.Index = 0;
			_MenuEditCopy.Text = "&Copy";
			// 
			// frmShowActions
			// 
			AutoScaleDimensions = new SizeF(6f, 13f);
			ClientSize = new Size(742, 377);
			Controls.Add(_lstActions);
			Icon = My.Resources.Resources.FastRouting;
			Menu = _MainMenu1;
			Name = "frmShowActions";
			Text = "Actions";
			ResumeLayout(false);
		}

        private System.Drawing.Printing.PrintDocument _Pd;

        /// <summary>
        /// Assigning a new PrintDocument wires Pd_PrintPage to it, so the Print call in PrintList
        /// raises page events here.
        /// </summary>
        private System.Drawing.Printing.PrintDocument Pd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            get
            {
                return _Pd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                if (_Pd != null)
                {
                    _Pd.PrintPage -= Pd_PrintPage;
                }

                _Pd = value;
                if (_Pd != null)
                {
                    _Pd.PrintPage += Pd_PrintPage;
                }
            }
        }

		#endregion
		#region event handlers

		private void lstActions_DoubleClick(object sender, System.EventArgs e)
		{
			frmShowText fr = new frmShowText();
			try {
				// With no selected entry SelectedValue is null, so ToString throws and the error
				// goes to CatchError instead of the viewer opening.
				fr.TextBox1.Text = this.lstActions.SelectedValue.ToString();
				// Shown modally, with this form as owner.
				fr.ShowDialog(this);
			}
			catch (Exception ex) {
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}

		private void MenuItem3_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void MenuItem2_Click(System.Object sender, System.EventArgs e)
		{
			// false asks for the print dialog instead of printing straight to the default printer.
			this.PrintList(false);
		}
		/// <summary>
		/// With DefaultPrinter true, a fresh PrinterSettings is used as it is, which targets the
		/// system default printer.
		/// </summary>
		private void PrintList(bool DefaultPrinter)
		{
			var openFileDialog1 = new System.Windows.Forms.PrintDialog();
			var Printsettings = new PrinterSettings();
			try {
				// Entries are appended to whatever sb already holds; after a finished print it is
				// empty again.
				foreach (string line in lstActions.Items) {
					sb.AppendFormat("{0}{1}", line, "\r\n");
				}
				if (!DefaultPrinter) {
					openFileDialog1.PrinterSettings = Printsettings;
					if (openFileDialog1.ShowDialog() != DialogResult.OK) {
						// Emptying sb on cancel stops this text from being printed together with
						// the next print's text.
						sb.Length = 0;
						return;
					}
					Printsettings = openFileDialog1.PrinterSettings;
				}
				Pd = new PrintDocument();
				Pd.PrinterSettings = Printsettings;
				// Print raises PrintPage once per page until a handler sets HasMorePages to false.
				Pd.Print();
			}
			catch (Exception ex) {
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}
		private void Pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			try {
				string s = sb.ToString();
				// The remaining text is measured with an 8-point sans-serif font against the
				// height inside the margins.
				float s1 = e.Graphics.MeasureString(s, new Font(FontFamily.GenericSansSerif, 8f)).Height;
				if (s1 < e.MarginBounds.Height) {
					// Printing now refers to sb itself, so the text must be drawn before sb.Length
					// = 0 empties both.
					Printing = sb;
					e.Graphics.DrawString(Printing.ToString(), clsMain.PrintFont, clsMain.PrintBrush, 10f, 10f);
					sb.Length = 0;
					e.HasMorePages = false;
				}
				else {
					// Too tall: SetNextTextSize moves the first page's worth of text from sb into
					// Printing, and the next PrintPage call handles what is left.
					SetNextTextSize(e);
					e.Graphics.DrawString(Printing.ToString(), clsMain.PrintFont, clsMain.PrintBrush, 10f, 10f);
					e.HasMorePages = true;
				}
			}
			catch (Exception ex) {
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}
		private void SetNextTextSize(System.Drawing.Printing.PrintPageEventArgs e)
		{
			try {
				Printing = new System.Text.StringBuilder();
				// Characters are added one at a time, remeasuring each time, until the text
				// reaches the margin height.
				int K = this.sb.Length - 1;
				int i;
				for (i = 0; i <= K; i++) {
					this.Printing.Append(this.sb[i]);
					SizeF l = e.Graphics.MeasureString(this.Printing.ToString(), new Font(FontFamily.GenericSansSerif, 8));
					if (l.Height >= e.MarginBounds.Height) {
						// The character that made the text too tall is dropped, so i equals the
						// number of characters kept.
						this.Printing.Remove(this.Printing.Length - 1, 1);
						break;
					}
				}
				// Example: if adding the 120th character (i = 119) reaches the margin height,
				// Printing keeps 119 characters and Remove(0, 119) leaves sb starting at the
				// dropped one. Without a break, i ends at sb.Length and all text is taken.
				sb.Remove(0, i);
			}
			catch (Exception ex) {
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}

		private void MenuItem4_Click(System.Object sender, System.EventArgs e)
		{
			try {
				this.ClearActions();
			}
			catch (Exception ex) {
				ErrorHandler.ErrorHandler.CatchError(ex);
			}

		}
		private void ClearActions()
		{
			try {
                ((frmMain)clsMain.MainForm).ClearActions();
                // The main form's actions are cleared first, then the list is unbound so it shows
                // nothing.
                lstActions.DataSource = null;
            } catch (Exception ex) {
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}

		private void MenuEditCopy_Click(System.Object sender, System.EventArgs e)
		{
			try {
				this.CopySelectionToClipboard();
			}
			catch (Exception ex) {
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}
		private void CopySelectionToClipboard()
		{
			// A local builder that hides the field sb, so copying never touches text waiting to be
			// printed.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			try {
				foreach (string o in this.lstActions.SelectedItems) {
					sb.AppendFormat("{0}{1}", o, "\r\n");
				}
				// Selected entries go to the clipboard as one string of CRLF-ended lines, in the
				// order SelectedItems returns them.
				Clipboard.SetDataObject(sb.ToString());
			}
			catch (Exception ex) {
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}

		#endregion
	}
}
