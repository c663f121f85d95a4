/*
 * Lets the user enter two waypoint identifiers and shows the airways through each, plus the
 * airways they share. When a waypoint box loses focus, its text is resolved to a NAV number
 * through the shared NAV data helper, and a selection dialog opens if several NAV aids match. The
 * number is stored as text in a hidden box. FindAwy then turns each stored number into a
 * slash-separated airway list in a label. FindCommonAwy intersects the two label strings into the
 * result box, so the labels and hidden boxes are the state passed between these steps.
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
	
	[DesignerGenerated()]
    public class frmCommonAwy : frmBase
    {
        private IContainer components;
        internal TextBox txtWayp1;
        internal Label Label1;
        internal Label Label2;
        internal TextBox txtWayp2;
        internal Label Label3;
        internal TextBox txtCommonAwy;
        /// <summary>
        /// Filled by FindAwy and read back by FindCommonAwy, so these labels hold data as well as
        /// display it.
        /// </summary>
        internal Label lblAwys1;
        internal Label lblAwys2;
        /// <summary>
        /// Hidden at start-up (Visible = false); each holds the resolved NAV number for its
        /// waypoint as text, and zero means no match.
        /// </summary>
        internal TextBox txtWayp1Number;
        internal TextBox txtWayp2Number;

        public frmCommonAwy()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing & components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(frmCommonAwy));
            this.txtWayp1 = new TextBox();
            this.txtWayp1.KeyDown += new KeyEventHandler(txtWayp_KeyDown);
            this.txtWayp1.Leave += new EventHandler(txtWayp_Leave);
            this.Label1 = new Label();
            this.Label2 = new Label();
            this.txtWayp2 = new TextBox();
            this.txtWayp2.KeyDown += new KeyEventHandler(txtWayp_KeyDown);
            this.txtWayp2.Leave += new EventHandler(txtWayp_Leave);
            this.Label3 = new Label();
            this.txtCommonAwy = new TextBox();
            this.lblAwys1 = new Label();
            this.lblAwys2 = new Label();
            this.txtWayp1Number = new TextBox();
            this.txtWayp2Number = new TextBox();
            this.SuspendLayout();
            // 
            // txtWayp1
            // 
            this.txtWayp1.CharacterCasing = CharacterCasing.Upper;
            this.txtWayp1.Location = new Point(100, 10);
            this.txtWayp1.Margin = new Padding(2);
            this.txtWayp1.Name = "txtWayp1";
            this.txtWayp1.Size = new Size(76, 20);
            this.txtWayp1.TabIndex = 0;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new Point(9, 12);
            this.Label1.Margin = new Padding(2, 0, 2, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(52, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "Waypoint";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new Point(9, 104);
            this.Label2.Margin = new Padding(2, 0, 2, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(52, 13);
            this.Label2.TabIndex = 3;
            this.Label2.Text = "Waypoint";
            // 
            // txtWayp2
            // 
            this.txtWayp2.CharacterCasing = CharacterCasing.Upper;
            this.txtWayp2.Location = new Point(100, 102);
            this.txtWayp2.Margin = new Padding(2);
            this.txtWayp2.Name = "txtWayp2";
            this.txtWayp2.Size = new Size(76, 20);
            this.txtWayp2.TabIndex = 2;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new Point(9, 198);
            this.Label3.Margin = new Padding(2, 0, 2, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(86, 13);
            this.Label3.TabIndex = 5;
            this.Label3.Text = "Common airways";
            // 
            // txtCommonAwy
            // 
            this.txtCommonAwy.Location = new Point(100, 196);
            this.txtCommonAwy.Margin = new Padding(2);
            this.txtCommonAwy.Multiline = true;
            this.txtCommonAwy.Name = "txtCommonAwy";
            this.txtCommonAwy.Size = new Size(204, 50);
            this.txtCommonAwy.TabIndex = 4;
            // 
            // lblAwys1
            // 
            this.lblAwys1.Location = new Point(9, 30);
            this.lblAwys1.Margin = new Padding(2, 0, 2, 0);
            this.lblAwys1.Name = "lblAwys1";
            this.lblAwys1.Size = new Size(295, 56);
            this.lblAwys1.TabIndex = 6;
            // 
            // lblAwys2
            // 
            this.lblAwys2.Location = new Point(9, 122);
            this.lblAwys2.Margin = new Padding(2, 0, 2, 0);
            this.lblAwys2.Name = "lblAwys2";
            this.lblAwys2.Size = new Size(295, 56);
            this.lblAwys2.TabIndex = 7;
            // 
            // txtWayp1Number
            // 
            this.txtWayp1Number.BackColor = Color.Yellow;
            this.txtWayp1Number.Location = new Point(187, 10);
            this.txtWayp1Number.Margin = new Padding(2);
            this.txtWayp1Number.Name = "txtWayp1Number";
            this.txtWayp1Number.Size = new Size(67, 20);
            this.txtWayp1Number.TabIndex = 8;
            this.txtWayp1Number.Visible = false;
            // 
            // txtWayp2Number
            // 
            this.txtWayp2Number.BackColor = Color.Yellow;
            this.txtWayp2Number.Location = new Point(187, 102);
            this.txtWayp2Number.Margin = new Padding(2);
            this.txtWayp2Number.Name = "txtWayp2Number";
            this.txtWayp2Number.Size = new Size(67, 20);
            this.txtWayp2Number.TabIndex = 9;
            this.txtWayp2Number.Visible = false;
            // 
            // frmCommonAwy
            // 
            this.AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(322, 277);
            this.Controls.Add(this.txtWayp2Number);
            this.Controls.Add(this.txtWayp1Number);
            this.Controls.Add(this.lblAwys2);
            this.Controls.Add(this.lblAwys1);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.txtCommonAwy);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.txtWayp2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.txtWayp1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = My.Resources.Resources.FastRouting;
            this.Margin = new Padding(2);
            this.Name = "frmCommonAwy";
            this.Text = "Common airways";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void txtWayp_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    // Enter moves focus to the next tab stop, including nested controls but
                    // without wrapping, which also fires Leave on this box. Handled stops the key
                    // from reaching the text box.
                    SelectNextControl((Control)sender, true, true, true, false);
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void txtWayp_Leave(object sender, EventArgs e)
        {
            try
            {
                var txtWayp = (TextBox)sender;

                // Both waypoint boxes share this handler, so the sender's Name decides which
                // hidden number box receives the result.
                switch (txtWayp.Name ?? "")
                {
                    case var @case when @case == (txtWayp1.Name ?? ""):
                        {
                            txtWayp1Number.Text = Conversions.ToString(FindWaypointNumber(txtWayp.Text));
                            break;
                        }

                    case var case1 when case1 == (txtWayp2.Name ?? ""):
                        {
                            txtWayp2Number.Text = Conversions.ToString(FindWaypointNumber(txtWayp.Text));
                            break;
                        }
                }


                // Both lists are rebuilt on every Leave, even if only one waypoint changed.
                // FindAwy must run first because FindCommonAwy reads the labels it fills.
                FindAwy();
                FindCommonAwy();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Returns 0 for an empty Id, an unknown Id, a cancelled selection or an exception. With
        /// one match it returns that NAV number; with several it asks the user through
        /// SelectNavNumber.
        /// </summary>
        public int FindWaypointNumber(string NavId)
        {
            int numOfNavs;
            int FNWN = 0;
            try
            {
                if (!string.IsNullOrEmpty(NavId))
                {
                    numOfNavs = GetNAVCountFromNavId(NavId);
                    switch (numOfNavs)
                    {
                        case 0:
                            {
                                FNWN = 0;
                                break;
                            }
                        case 1:
                            {
                                FNWN = GetNAVNumberFromNavId(NavId);
                                break;
                            }
                        default:
                            {
                                // Opens a modal dialog, so leaving a box with an ambiguous Id
                                // blocks until the user picks an item.
                                FNWN = SelectNavNumber(NavId);
                                break;
                            }
                    }
                }

                return FNWN;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return 0;
        }


        private int GetNAVNumberFromNavId(string navId)
        {
            return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetNAVNumberFromNavId(navId);
        }

        private int GetNAVCountFromNavId(string NavId)
        {
            return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetNAVCountFromNavId(NavId);
        }

        private string GetNAVAwyFromNavNumber(int navNumber)
        {
            return SelnoTix.Domain.ASNAV.NAVDataHelper.Instance(PPSData.FastroutingData.StartData.NAVDataSet).GetAirwaysFromPointId(navNumber);
        }

        public void FindAwy()
        {
            try
            {
                // A number of zero or non-numeric text skips the update, so the label keeps
                // whatever airway list it showed before.
                if (!string.IsNullOrEmpty(txtWayp1.Text) && Information.IsNumeric(txtWayp1Number.Text) && Conversions.ToDouble(txtWayp1Number.Text) != 0d)
                {
                    lblAwys1.Text = GetNAVAwyFromNavNumber(Conversions.ToInteger(txtWayp1Number.Text));
                }

                if (!string.IsNullOrEmpty(txtWayp2.Text) && Information.IsNumeric(txtWayp2Number.Text) && Conversions.ToDouble(txtWayp2Number.Text) != 0d)
                {
                    lblAwys2.Text = GetNAVAwyFromNavNumber(Conversions.ToInteger(txtWayp2Number.Text));
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        public void FindCommonAwy()
        {
            string awys1 = "";
            string awys2 = "";
            string finalAwy = "";
            try
            {
                txtCommonAwy.Text = "";
                awys1 = lblAwys1.Text;
                awys2 = lblAwys2.Text;
                // If either side has no airways, the loop is skipped and finalAwy stays empty.
                if (string.IsNullOrEmpty(awys1) | awys1 == "/" | string.IsNullOrEmpty(awys2) | awys2 == "/")
                {
                    txtCommonAwy.Text = "";
                }
                else
                {
                    // Splitting "/A1/B2/" gives "", "A1", "B2", "", and the empty pieces are
                    // skipped.
                    foreach (string aName in awys1.Split(new char[] { '/' }))
                    {
                        if (!string.IsNullOrEmpty(aName))
                        {
                            // A name counts only where awys2 holds it between two slashes, so with
                            // awys2 = "/B2/C3/" "B2" matches while "B" does not.
                            if (awys2.IndexOf("/" + aName + "/") >= 0)
                            {
                                finalAwy = finalAwy + aName + "/";
                            }
                        }
                    }
                }

                // Adds a leading slash so the result has the same shape as the inputs. For
                // example, "B2/" becomes "/B2/", and with no matches the empty string becomes "/",
                // which the box then shows.
                if (finalAwy != "/")
                    finalAwy = "/" + finalAwy;
                txtCommonAwy.Text = finalAwy;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Shows frmSelectNav at this form's position. It returns the chosen number only when the
        /// dialog ends with OK and Result is positive, and otherwise returns 0.
        /// </summary>
        private int SelectNavNumber(string NavId)
        {
            var frmSelectNav = new frmSelectNav();
            try
            {
                frmSelectNav.SetNAVCycle(PPSData.FastroutingData.StartData.NAVDataSet);
                frmSelectNav.Location = Location;
                frmSelectNav.PtId = NavId;
                frmSelectNav.Message = "More than one NAV aid matches the Id: " + NavId + "\r\nPlease select the correct NAV item";
                if (frmSelectNav.ShowDialog() == DialogResult.OK)
                {
                    if (frmSelectNav.Result > 0)
                    {
                        return frmSelectNav.Result;
                    }
                }

                return 0;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return 0;
        }

    }
}
