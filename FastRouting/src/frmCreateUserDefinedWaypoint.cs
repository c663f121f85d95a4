/*
 * Collects a user-defined waypoint's position in a WinForms dialog and hands it back in the public
 * Pos field. Load fills the degree, minute and second boxes from an existing Pos, rounding seconds
 * to the nearest whole minute. On OK, Validatefields passes the form's text boxes one by one to
 * Pos_Validating and stops at the first error; only a fully valid form builds a new clsPosition. A
 * failed check resets DialogResult so the modal dialog stays open, and exceptions in the handlers
 * go to ErrorHandler.CatchError instead of escaping.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SelnoTix.Legacy.Navigation;
using ErrorHandler;

namespace FastRouting
{
	/// <summary>
	/// Dialog for entering a user-defined waypoint. Pos is both input and output: if set before
	/// showing, it pre-fills the position fields; on a valid OK it is replaced with the entered
	/// position.
	/// </summary>
	[DesignerGenerated()]
	public class frmCreateUserDefinedWaypoint : frmBase
	{

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// ErrorProvider1 is created inside components, so disposing the container also
			// disposes the error provider.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private IContainer components;
		internal Label Label2;
		internal Label Label1;
		/// <summary>
		/// Every input box and combo has CausesValidation false, and Pos_Validating is not attached
		/// to any Validating event, so checks run only from btnOK_Click.
		/// </summary>
		internal TextBox LatDeg;
		internal Label Label3;
		internal TextBox txtName;
		internal Label Label4;
		/// <summary>
		/// Ident holds at most five characters; ident, name, ICAO and frequency are upper-cased as
		/// they are typed.
		/// </summary>
		internal TextBox txtIdent;
		internal TextBox LatMin;
		internal TextBox LatSec;
		internal Label Label5;
		internal Label Label6;
		internal Label Label7;
		internal Label Label8;
		internal TextBox LonSec;
		internal TextBox LonMin;
		internal TextBox LonDeg;
		internal Label Label9;
		internal TextBox VarDeg;
		internal ComboBox cmbVarEW;
		/// <summary>
		/// The N/S and E/W combos accept free text and default to N and E. Their text is passed or
		/// compared as it stands, so any E/W text other than "E" is treated as west.
		/// </summary>
		internal ComboBox cmbNS;
		internal ComboBox cmbEW;
		internal Button btnOK;
		internal Button btnCancel;
		internal ErrorProvider ErrorProvider1;
		internal Label Label10;
		internal TextBox txtIcao;
		internal Label Label11;
		internal TextBox txtFreq;

		/// <summary>
		/// Optional starting position read in Load, and the result written by btnOK_Click.
		/// </summary>
		public clsPosition Pos;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateUserDefinedWaypoint));
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.LatDeg = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtIdent = new System.Windows.Forms.TextBox();
            this.LatMin = new System.Windows.Forms.TextBox();
            this.LatSec = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.LonSec = new System.Windows.Forms.TextBox();
            this.LonMin = new System.Windows.Forms.TextBox();
            this.LonDeg = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.VarDeg = new System.Windows.Forms.TextBox();
            this.cmbVarEW = new System.Windows.Forms.ComboBox();
            this.cmbNS = new System.Windows.Forms.ComboBox();
            this.cmbEW = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel = new System.Windows.Forms.Button();
            this.ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.Label10 = new System.Windows.Forms.Label();
            this.txtIcao = new System.Windows.Forms.TextBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.txtFreq = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(20, 114);
            this.Label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(128, 16);
            this.Label2.TabIndex = 5;
            this.Label2.Text = "Longitude - degrees";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(20, 82);
            this.Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(116, 16);
            this.Label1.TabIndex = 7;
            this.Label1.Text = "Latitude - degrees";
            // 
            // LatDeg
            // 
            this.LatDeg.CausesValidation = false;
            this.LatDeg.Location = new System.Drawing.Point(159, 79);
            this.LatDeg.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.LatDeg.Name = "LatDeg";
            this.LatDeg.Size = new System.Drawing.Size(45, 22);
            this.LatDeg.TabIndex = 3;
            this.LatDeg.Text = "0";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(23, 50);
            this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(45, 16);
            this.Label3.TabIndex = 10;
            this.Label3.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.CausesValidation = false;
            this.txtName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtName.Location = new System.Drawing.Point(100, 47);
            this.txtName.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(196, 22);
            this.txtName.TabIndex = 2;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(20, 18);
            this.Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(37, 16);
            this.Label4.TabIndex = 12;
            this.Label4.Text = "Ident";
            // 
            // txtIdent
            // 
            this.txtIdent.CausesValidation = false;
            this.txtIdent.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIdent.Location = new System.Drawing.Point(100, 15);
            this.txtIdent.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtIdent.MaxLength = 5;
            this.txtIdent.Name = "txtIdent";
            this.txtIdent.Size = new System.Drawing.Size(104, 22);
            this.txtIdent.TabIndex = 0;
            // 
            // LatMin
            // 
            this.LatMin.CausesValidation = false;
            this.LatMin.Location = new System.Drawing.Point(259, 79);
            this.LatMin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.LatMin.Name = "LatMin";
            this.LatMin.Size = new System.Drawing.Size(45, 22);
            this.LatMin.TabIndex = 4;
            this.LatMin.Text = "0";
            // 
            // LatSec
            // 
            this.LatSec.CausesValidation = false;
            this.LatSec.Location = new System.Drawing.Point(363, 79);
            this.LatSec.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.LatSec.Name = "LatSec";
            this.LatSec.Size = new System.Drawing.Size(45, 22);
            this.LatSec.TabIndex = 5;
            this.LatSec.Text = "0";
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(215, 82);
            this.Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(29, 16);
            this.Label5.TabIndex = 15;
            this.Label5.Text = "min";
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(324, 82);
            this.Label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(30, 16);
            this.Label6.TabIndex = 16;
            this.Label6.Text = "sec";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(324, 114);
            this.Label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(30, 16);
            this.Label7.TabIndex = 21;
            this.Label7.Text = "sec";
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(215, 114);
            this.Label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(29, 16);
            this.Label8.TabIndex = 20;
            this.Label8.Text = "min";
            // 
            // LonSec
            // 
            this.LonSec.CausesValidation = false;
            this.LonSec.Location = new System.Drawing.Point(363, 111);
            this.LonSec.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.LonSec.Name = "LonSec";
            this.LonSec.Size = new System.Drawing.Size(45, 22);
            this.LonSec.TabIndex = 9;
            this.LonSec.Text = "0";
            // 
            // LonMin
            // 
            this.LonMin.CausesValidation = false;
            this.LonMin.Location = new System.Drawing.Point(259, 111);
            this.LonMin.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.LonMin.Name = "LonMin";
            this.LonMin.Size = new System.Drawing.Size(45, 22);
            this.LonMin.TabIndex = 8;
            this.LonMin.Text = "0";
            // 
            // LonDeg
            // 
            this.LonDeg.CausesValidation = false;
            this.LonDeg.Location = new System.Drawing.Point(159, 111);
            this.LonDeg.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.LonDeg.Name = "LonDeg";
            this.LonDeg.Size = new System.Drawing.Size(45, 22);
            this.LonDeg.TabIndex = 7;
            this.LonDeg.Text = "0";
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(20, 146);
            this.Label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(61, 16);
            this.Label9.TabIndex = 23;
            this.Label9.Text = "Variation";
            // 
            // VarDeg
            // 
            this.VarDeg.CausesValidation = false;
            this.VarDeg.Location = new System.Drawing.Point(159, 143);
            this.VarDeg.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.VarDeg.Name = "VarDeg";
            this.VarDeg.Size = new System.Drawing.Size(45, 22);
            this.VarDeg.TabIndex = 12;
            this.VarDeg.Text = "0";
            // 
            // cmbVarEW
            // 
            this.cmbVarEW.CausesValidation = false;
            this.cmbVarEW.FormattingEnabled = true;
            this.cmbVarEW.Items.AddRange(new object[] {
            "E",
            "W"});
            this.cmbVarEW.Location = new System.Drawing.Point(100, 142);
            this.cmbVarEW.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbVarEW.Name = "cmbVarEW";
            this.cmbVarEW.Size = new System.Drawing.Size(49, 24);
            this.cmbVarEW.TabIndex = 11;
            this.cmbVarEW.Text = "E";
            // 
            // cmbNS
            // 
            this.cmbNS.CausesValidation = false;
            this.cmbNS.FormattingEnabled = true;
            this.cmbNS.Items.AddRange(new object[] {
            "N",
            "S"});
            this.cmbNS.Location = new System.Drawing.Point(417, 79);
            this.cmbNS.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbNS.Name = "cmbNS";
            this.cmbNS.Size = new System.Drawing.Size(49, 24);
            this.cmbNS.TabIndex = 6;
            this.cmbNS.Text = "N";
            // 
            // cmbEW
            // 
            this.cmbEW.CausesValidation = false;
            this.cmbEW.FormattingEnabled = true;
            this.cmbEW.Items.AddRange(new object[] {
            "E",
            "W"});
            this.cmbEW.Location = new System.Drawing.Point(417, 111);
            this.cmbEW.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbEW.Name = "cmbEW";
            this.cmbEW.Size = new System.Drawing.Size(49, 24);
            this.cmbEW.TabIndex = 10;
            this.cmbEW.Text = "E";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(160, 187);
            this.btnOK.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(83, 25);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(259, 187);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(83, 25);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "Cancel";
            // 
            // ErrorProvider1
            // 
            this.ErrorProvider1.ContainerControl = this;
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(215, 18);
            this.Label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(34, 16);
            this.Label10.TabIndex = 25;
            this.Label10.Text = "Icao";
            // 
            // txtIcao
            // 
            this.txtIcao.CausesValidation = false;
            this.txtIcao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtIcao.Location = new System.Drawing.Point(259, 15);
            this.txtIcao.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtIcao.Name = "txtIcao";
            this.txtIcao.Size = new System.Drawing.Size(41, 22);
            this.txtIcao.TabIndex = 1;
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(213, 145);
            this.Label11.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(36, 16);
            this.Label11.TabIndex = 27;
            this.Label11.Text = "Freq";
            // 
            // txtFreq
            // 
            this.txtFreq.CausesValidation = false;
            this.txtFreq.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtFreq.Location = new System.Drawing.Point(259, 142);
            this.txtFreq.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.txtFreq.Name = "txtFreq";
            this.txtFreq.Size = new System.Drawing.Size(81, 22);
            this.txtFreq.TabIndex = 13;
            // 
            // frmCreateUserDefinedWaypoint
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(499, 222);
            this.Controls.Add(this.Label11);
            this.Controls.Add(this.txtFreq);
            this.Controls.Add(this.Label10);
            this.Controls.Add(this.txtIcao);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmbEW);
            this.Controls.Add(this.cmbNS);
            this.Controls.Add(this.cmbVarEW);
            this.Controls.Add(this.Label9);
            this.Controls.Add(this.VarDeg);
            this.Controls.Add(this.Label7);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.LonSec);
            this.Controls.Add(this.LonMin);
            this.Controls.Add(this.LonDeg);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.LatSec);
            this.Controls.Add(this.LatMin);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.txtIdent);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.LatDeg);
            this.Controls.Add(this.Label2);
            this.Icon = global::FastRouting.My.Resources.Resources.FastRouting;
            this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.Name = "frmCreateUserDefinedWaypoint";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Create User defined waypoint";
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider1)).EndInit();
            this.Load += new System.EventHandler(this.frmCreateUserDefinedWaypoint_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		public frmCreateUserDefinedWaypoint()
		{
			InitializeComponent();
		}

		private void frmCreateUserDefinedWaypoint_Load(object sender, EventArgs e)
		{
			try
			{
				// With no Pos, the boxes keep their designer defaults of 0, N and E.
				if (Pos is object)
				{
					// The ICAO latitude text is read as DDMMSS followed by the hemisphere letter
					// at index 6.
					LatDeg.Text = Pos.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Latitude).Substring(0, 2);
					LatMin.Text = Pos.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Latitude).Substring(2, 2);
					LatSec.Text = Pos.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Latitude).Substring(4, 2);
					// Round to the nearest whole minute. For example 55 41 45 becomes 55 42 00,
					// and 12 59 30 becomes 13 00 00.
					if (Conversions.ToInteger(LatSec.Text) < 30)
					{
						LatSec.Text = "00";
					}
					else if (Conversions.ToInteger(LatSec.Text) >= 30)
					{
						LatMin.Text = (Conversions.ToInteger(LatMin.Text) + 1).ToString();
						// Keep two-digit minutes after the increment, so 9 becomes "09".
						if (LatMin.Text.Length == 1)
						{
							LatMin.Text = "0" + LatMin.Text;
						}
						else if (LatMin.Text == "60")
						{
							LatMin.Text = "00";
							// Carry into degrees. The new degree text has no zero padding.
							LatDeg.Text = (Conversions.ToInteger(LatDeg.Text) + 1).ToString();
						}
						LatSec.Text = "00";
					}

					// The hemisphere letter comes from the unrounded string, so rounding never
					// changes N or S.
					cmbNS.Text = Pos.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Latitude).Substring(6, 1);

					// The ICAO longitude text is read as DDDMMSS followed by the hemisphere letter
					// at index 7.
					LonDeg.Text = Pos.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Longitude).Substring(0, 3);
					LonMin.Text = Pos.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Longitude).Substring(3, 2);
					LonSec.Text = Pos.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Longitude).Substring(5, 2);
					// Longitude rounds the same way as latitude. For example 012 34 50 shows as
					// 012 35 00, and a carry such as 012 59 45 shows as 13 00 00, losing the
					// degree padding.
					if (Conversions.ToInteger(LonSec.Text) < 30)
					{
						LonSec.Text = "00";
					}
					else if (Conversions.ToInteger(LonSec.Text) >= 30)
					{
						LonMin.Text = (Conversions.ToInteger(LonMin.Text) + 1).ToString();
						if (LonMin.Text.Length == 1)
						{
							LonMin.Text = "0" + LonMin.Text;
						}
						else if (LonMin.Text == "60")
						{
							LonMin.Text = "00";
							LonDeg.Text = (Conversions.ToInteger(LonDeg.Text) + 1).ToString();
						}
						// A carry past 180 degrees wraps the longitude degrees to 0. Latitude has
						// no wrap.
						if (LonDeg.Text == "181")
						{
							LonDeg.Text = "0";
						}
						LonSec.Text = "00";
					}
					// As for latitude, the E/W letter comes from a fresh ToString call, not from
					// the rounded boxes.
					cmbEW.Text = Pos.ToString(clsPosition.PositionFormats.ICAO_format, clsPosition.PositionParts.Longitude).Substring(7, 1);
				}
			}
			catch (Exception ex)
			{
				// If a string is shorter than the indexes read, Substring throws and the boxes
				// stay partly filled.
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}

		/// <summary>
		/// The button sets the form's DialogResult to OK before this handler runs. Pos is replaced
		/// only when every text box passes.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				if (!Validatefields())
				{
					// btnOK carries DialogResult.OK, so clearing it here keeps the dialog open
					// while an error is shown.
					this.DialogResult = DialogResult.None;
				}
				else
				{
					// Any minus sign is dropped. The hemisphere is taken from the N/S and E/W
					// combos, not from the sign typed in.
					string LatDegStr = LatDeg.Text.Replace("-", "");
					string LonDegStr = LonDeg.Text.Replace("-", "");
					if (cmbEW.Text == "E")
					{
						// Degrees, minutes and seconds go in as integers, with the N/S letter for
						// latitude. Ident, name, ICAO, frequency and variation are not put into
						// Pos.
						Pos = new clsPosition(Conversions.ToInteger(LatDegStr), Conversions.ToInteger(LatMin.Text), Conversions.ToInteger(LatSec.Text), Conversions.ToInteger(LonDegStr), Conversions.ToInteger(LonMin.Text), Conversions.ToInteger(LonSec.Text), cmbNS.Text);
					}
					else
					{
						// West longitude is the east one negated, so that 0 degrees with minutes or
						// seconds stays west. Latitude passes its hemisphere letter instead.
						Pos = new clsPosition(Conversions.ToInteger(LatDegStr), Conversions.ToInteger(LatMin.Text), Conversions.ToInteger(LatSec.Text), Conversions.ToInteger(LonDegStr), Conversions.ToInteger(LonMin.Text), Conversions.ToInteger(LonSec.Text), cmbNS.Text);
						Pos.Longitude = -Pos.Longitude;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception while building the position leaves DialogResult at OK, so the
				// dialog closes and Pos keeps its earlier value.
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}

		/// <summary>
		/// Checks one text box, chosen by its Name, and marks it through ErrorProvider1. Returns
		/// false on the first problem found. If an exception is handled by the catch, the result is
		/// also false.
		/// </summary>
		private bool Pos_Validating(object sender)
		{
			bool functionReturnValue = true;
			try
			{
				// The cast needs a TextBox; Validatefields passes only text boxes.
				TextBox txtPosfield = (TextBox)sender;

				// Position boxes are recognised by Name, so renaming a control in the designer
				// changes which rules apply to it.
				if (txtPosfield.Name == LatDeg.Name | txtPosfield.Name == LatMin.Name | txtPosfield.Name == LatSec.Name | txtPosfield.Name == LonDeg.Name | txtPosfield.Name == LonMin.Name | txtPosfield.Name == LonSec.Name)
				{
					if (string.IsNullOrEmpty(txtPosfield.Text))
					{
						ErrorProvider1.SetError(txtPosfield, "Missing input. Field must have a value");
						functionReturnValue = false;
					}
					else if (!Information.IsNumeric(txtPosfield.Text))
					{
						ErrorProvider1.SetError(txtPosfield, "Value must be numeric, eg. 30");
						functionReturnValue = false;
					}
					else if ((Conversions.ToDouble(txtPosfield.Text) - Conversions.ToInteger(txtPosfield.Text)) != 0d)
					{
						// Example: "30.5" gives 30.5 as a double and 30 as an integer, so the
						// difference is 0.5 and the value is rejected; "30" gives 0 and passes.
						ErrorProvider1.SetError(txtPosfield, "Value must be a whole number, eg. 30");
						functionReturnValue = false;
					}

					// The range checks run even after a format error above. A conversion failure
					// there lands in the catch, which returns false.
					if (txtPosfield.Name == LatDeg.Name)
					{
						// A negative degree value is allowed here; btnOK_Click removes the sign
						// and takes the hemisphere from the combo.
						if (Conversions.ToInteger(txtPosfield.Text) > 90 | Conversions.ToInteger(txtPosfield.Text) < -90)
						{
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
					}
					else if (txtPosfield.Name == LatMin.Name)
					{
						// At a pole, 90 or -90 degrees, the minutes and seconds must be 0. They
						// must never exceed 59. Longitude applies the same rule at 180 or -180.
						if (Conversions.ToInteger(txtPosfield.Text) > 0 & (Conversions.ToInteger(LatDeg.Text) >= 90 | Conversions.ToInteger(LatDeg.Text) <= -90))
						{
							// Example: LatDeg 90 with LatMin 1 fails this test, while LatDeg 89
							// with LatMin 59 passes both tests.
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
						else if (Conversions.ToInteger(txtPosfield.Text) > 59)
						{
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
					}
					else if (txtPosfield.Name == LatSec.Name)
					{
						if (Conversions.ToInteger(txtPosfield.Text) > 0 & (Conversions.ToInteger(LatDeg.Text) >= 90 | Conversions.ToInteger(LatDeg.Text) <= -90))
						{
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
						else if (Conversions.ToInteger(txtPosfield.Text) > 59)
						{
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
					}
					else if (txtPosfield.Name == LonDeg.Name)
					{
						if (Conversions.ToInteger(txtPosfield.Text) > 180 | Conversions.ToInteger(txtPosfield.Text) < -180)
						{
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
					}
					else if (txtPosfield.Name == LonMin.Name)
					{
						// The pole-style check reads LonDeg's current text, so a non-numeric
						// LonDeg makes the conversion throw and the result false.
						if (Conversions.ToInteger(txtPosfield.Text) > 0 & (Conversions.ToInteger(LonDeg.Text) >= 180 | Conversions.ToInteger(LonDeg.Text) <= -180))
						{
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
						else if (Conversions.ToInteger(txtPosfield.Text) > 59)
						{
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
					}
					else if (txtPosfield.Name == LonSec.Name)
					{
						if (Conversions.ToInteger(txtPosfield.Text) > 0 & (Conversions.ToInteger(LonDeg.Text) >= 180 | Conversions.ToInteger(LonDeg.Text) <= -180))
						{
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
						else if (Conversions.ToInteger(txtPosfield.Text) > 59)
						{
							ErrorProvider1.SetError(txtPosfield, "Not a valid value. Output value out of range");
							functionReturnValue = false;
						}
					}
				}
				else if (txtPosfield.Name == txtFreq.Name)
				{
					if (string.IsNullOrEmpty(txtPosfield.Text))
					{
						// An empty frequency is written back as "0", so it counts as valid.
						txtPosfield.Text = "0";
					}
					else if (!Information.IsNumeric(txtPosfield.Text))
					{
						// The example in the message uses the current culture's decimal separator,
						// because IsNumeric parses by that culture.
						string decimalSeparator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
						ErrorProvider1.SetError((Control)txtPosfield, "Value must be numeric, eg. 321" + decimalSeparator + "45");
						functionReturnValue = false;
					}
					else if ((Conversions.ToSingle(txtPosfield.Text) < 0.0f | Conversions.ToSingle(txtPosfield.Text) > 999.0f))
					{
						// Example: 121.5, written with the culture's separator, passes; 1000 or a
						// negative value fails.
						ErrorProvider1.SetError(txtPosfield, "Input error. Value out of range. Numbers between 0 and 999 are accepted");
						functionReturnValue = false;
					}

				}
				else if (txtPosfield.Name == txtIdent.Name)
				{
					// Ident and ICAO must be non-empty and must not contain an apostrophe. Name
					// may be empty but must not contain an apostrophe either.
					if (string.IsNullOrEmpty(txtPosfield.Text))
					{
						ErrorProvider1.SetError(txtPosfield, "Missing input. Field must have a value");
						functionReturnValue = false;
					}
					else if (txtPosfield.Text.IndexOf("'") >= 0)
					{
						ErrorProvider1.SetError(txtPosfield, "Input error. Value contains illegal character");
						functionReturnValue = false;
					}

				}
				else if (txtPosfield.Name == txtIcao.Name)
				{
					if (string.IsNullOrEmpty(txtPosfield.Text))
					{
						ErrorProvider1.SetError(txtPosfield, "Missing input. Field must have a value");
						functionReturnValue = false;
					}
					else if (txtPosfield.Text.IndexOf("'") >= 0)
					{
						ErrorProvider1.SetError(txtPosfield, "Input error. Value contains illegal character");
						functionReturnValue = false;
					}
					else if (txtPosfield.Text.Length != 2)
					{
						// Only the length is checked, so two digits pass as well as two letters.
						ErrorProvider1.SetError(txtPosfield, "Input error. Value must be a two-letter icao-code indicating the area, eg. EK");
						functionReturnValue = false;
					}
				}
				else if (txtPosfield.Name == txtName.Name)
				{
					if (txtPosfield.Text.IndexOf("'") >= 0)
					{
						ErrorProvider1.SetError(txtPosfield, "Input error. Value contains illegal character");
						functionReturnValue = false;
					}
				}
				else if (txtPosfield.Name == VarDeg.Name)
				{
					if (string.IsNullOrEmpty(txtPosfield.Text))
					{
						// An empty variation is written back as "0". Variation has no other
						// checks.
						txtPosfield.Text = "0";
					}
				}
				return functionReturnValue;
			}
			catch (Exception ex)
			{
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
			return default;
		}

		private bool Validatefields()
		{
			bool functionReturnValue = true;
			try
			{
				// Clear marks left from an earlier OK attempt before checking again.
				ErrorProvider1.Clear();

				TextBox ctl;
				// Boxes are checked in Controls order, which is the Add order in
				// InitializeComponent, not the tab order. txtFreq is checked first.
				foreach (Control ctl_loopVariable in this.Controls)
				{
					// Every text box on the form is passed here. The combos are not checked.
					if (ctl_loopVariable is TextBox)
					{
						ctl = (TextBox)ctl_loopVariable;
						// Pos_Validating can write "0" into an empty frequency or variation box as
						// it runs, and that write stays even when a later box fails.
						if (!Pos_Validating(ctl))
						{
							functionReturnValue = false;
							// Stop at the first failing box, so only one error is marked at a
							// time.
							break;
						}
					}
				}

				return functionReturnValue;
			}
			catch (Exception ex)
			{
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
			// False after an exception, so btnOK_Click treats the form as invalid and keeps the
			// dialog open.
			return default;
		}
	}
}
