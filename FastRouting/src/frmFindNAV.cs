/*
 * A small modal dialog that asks for the Id of a NAV item, or an airport item when allowed, to
 * look up. Each button carries its own DialogResult: Yes for Find and Select, OK for Find and
 * Cancel for Cancel, so the caller reads the choice from ShowDialog. KeyPreview routes keys to the
 * form first, where Escape, Enter and Ctrl+Enter are mapped to those buttons. The caller should
 * set the two public flags before showing the form, because the Load handler reads them to pick
 * the label and caption and to lay out the buttons.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace FastRouting
{

    public class frmFindNAV : frmBase
    {
        private IContainer components;
        private Label _Label1;
        private TextBox _txtNAVId;
        private Button _btnFindSel;
        private Button _btnFind;
        private Button _btnCancel;

        /// <summary>
        /// When false, the prompt and caption drop the APT wording. It is read only in Load.
        /// </summary>
        public bool AllowAptSearch = true;
        /// <summary>
        /// When false, the Find and Select button is hidden and the other two buttons are centred.
        /// It is read only in Load.
        /// </summary>
        public bool AllowFindAndSelect = true;

        public frmFindNAV()
        {
            // Handlers are attached before InitializeComponent, which is possible because they are
            // hooked to the form itself and not to its child controls.
            this.KeyDown += new KeyEventHandler(frmFindNAV_KeyDown);
            this.Load += new EventHandler(frmFindNAV_Load);
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmFindNAV));
            this._Label1 = new Label();
            this._txtNAVId = new TextBox();
            this._btnFindSel = new Button();
            this._btnFind = new Button();
            this._btnCancel = new Button();
            SuspendLayout();
            // 
            // _Label1
            // 
            this._Label1.Location = new Point(30, 14);
            this._Label1.Name = "_Label1";
            this._Label1.Size = new Size(189, 17);
            this._Label1.TabIndex = 0;
            this._Label1.Text = "Input Id of NAV or APT item to find";
            // 
            // _txtNAVId
            // 
            this._txtNAVId.CharacterCasing = CharacterCasing.Upper;
            this._txtNAVId.Location = new Point(225, 11);
            this._txtNAVId.Name = "_txtNAVId";
            this._txtNAVId.Size = new Size(62, 20);
            this._txtNAVId.TabIndex = 1;
            // 
            // _btnFindSel
            // 
            this._btnFindSel.DialogResult = DialogResult.Yes;
            this._btnFindSel.Location = new Point(109, 50);
            this._btnFindSel.Name = "_btnFindSel";
            this._btnFindSel.Size = new Size(95, 20);
            this._btnFindSel.TabIndex = 3;
            this._btnFindSel.Text = "Find and Select";
            // 
            // _btnFind
            // 
            this._btnFind.DialogResult = DialogResult.OK;
            this._btnFind.Location = new Point(218, 50);
            this._btnFind.Name = "_btnFind";
            this._btnFind.Size = new Size(57, 20);
            this._btnFind.TabIndex = 4;
            this._btnFind.Text = "Find";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new Point(38, 50);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(57, 20);
            this._btnCancel.TabIndex = 5;
            this._btnCancel.Text = "Cancel";
            // 
            // frmFindNAV
            // 
            this.AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            this.ClientSize = new Size(315, 82);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnFind);
            this.Controls.Add(this._btnFindSel);
            this.Controls.Add(this._txtNAVId);
            this.Controls.Add(this._Label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = My.Resources.Resources.FastRouting;
            this.KeyPreview = true;
            this.Name = "frmFindNAV";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "Find NAV/APT item";
            ResumeLayout(false);
            PerformLayout();

        }

        internal virtual Label Label1
        {
            // Synchronized accessors lock on the form instance, as do the other control properties
            // below.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }
        internal virtual TextBox txtNAVId
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _txtNAVId;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _txtNAVId = value;
            }
        }
        internal virtual Button btnFindSel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnFindSel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnFindSel = value;
            }
        }
        internal virtual Button btnFind
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnFind;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnFind = value;
            }
        }

        internal virtual Button btnCancel
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                return _btnCancel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _btnCancel = value;
            }
        }

        private void frmFindNAV_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Escape)
                {
                    btnCancel.PerformClick();
                }
                else if (e.KeyCode == Keys.Return)
                {
                    // Ctrl+Enter picks Find and Select, and plain Enter picks Find. The button's
                    // DialogResult then closes the dialog when it is shown modally.
                    if (e.Control)
                    {
                        btnFindSel.PerformClick();
                    }
                    else
                    {
                        btnFind.PerformClick();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// sep is the pixel gap kept between neighbouring buttons.
        /// </summary>
        private void frmFindNAV_Load(object sender, EventArgs e)
        {
            int sep = 20;
            try
            {
                if (AllowAptSearch)
                {
                    Label1.Text = "Input Id of NAV or APT item to find";
                    this.Text = "Find NAV/APT item";
                }
                else
                {
                    Label1.Text = "Input Id of NAV item to find";
                    this.Text = "Find NAV item";
                }

                if (AllowFindAndSelect)
                {
                    btnFindSel.Visible = true;
                    // Buttons are placed on either side of Find and Select. With its Left of 109
                    // and width of 95 and Find's width of 57, Cancel goes to 109 - 57 - 20 = 32
                    // and Find to 109 + 95 + 20 = 224.
                    btnCancel.Left = btnFindSel.Left - btnFind.Width - sep;
                    btnFind.Left = btnFindSel.Left + btnFindSel.Width + sep;

                }
                else
                {
                    btnFindSel.Visible = false;
                    // Buttons straddle the form's outer width centre with a gap of sep. For a
                    // Width of 320, Cancel goes to 160 - 57 - 10 = 93 and Find to 160 + 10 = 170.
                    btnCancel.Left = (Convert.ToInt32(Math.Round((this.Width / 2.0 - btnCancel.Width) - (sep / 2.0))));
                    btnFind.Left = (Convert.ToInt32(Math.Round((this.Width / 2.0) + (sep / 2.0))));
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

    }
}
