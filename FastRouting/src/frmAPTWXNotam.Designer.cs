using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ASInterfaces.UserInterfaces;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.Interfaces;
using FastRouting.My.Resources;
using ErrorHandler;
using Microsoft.VisualBasic.CompilerServices;

namespace FastRouting
{
	[DesignerGenerated]
	public class frmAPTWXNotam : frmBase
	{
		private IContainer components;

		public string APTId = "";

		public frmAPTWXNotam()
		{
			InitializeComponent();
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[DebuggerStepThrough]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAPTWXNotam));
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.TabWX = new System.Windows.Forms.TabPage();
			this.txtWX = new System.Windows.Forms.RichTextBox();
			this.TabNOTAM = new System.Windows.Forms.TabPage();
			this.txtNOTAM = new System.Windows.Forms.RichTextBox();
			this.TabControl1.SuspendLayout();
			this.TabWX.SuspendLayout();
			this.TabNOTAM.SuspendLayout();
			this.SuspendLayout();
			//
			//TabControl1
			//
			this.TabControl1.Controls.Add(this.TabWX);
			this.TabControl1.Controls.Add(this.TabNOTAM);
			this.TabControl1.Location = new System.Drawing.Point(12, 12);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(647, 332);
			this.TabControl1.TabIndex = 0;
			//
			//TabWX
			//
			this.TabWX.Controls.Add(this.txtWX);
			this.TabWX.Location = new System.Drawing.Point(4, 22);
			this.TabWX.Name = "TabWX";
			this.TabWX.Padding = new System.Windows.Forms.Padding(3);
			this.TabWX.Size = new System.Drawing.Size(639, 306);
			this.TabWX.TabIndex = 0;
			this.TabWX.Text = "WX";
			this.TabWX.UseVisualStyleBackColor = true;
			//
			//txtWX
			//
			this.txtWX.AcceptsTab = true;
			this.txtWX.BackColor = System.Drawing.SystemColors.Window;
			this.txtWX.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtWX.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtWX.Location = new System.Drawing.Point(3, 3);
			this.txtWX.Name = "txtWX";
			this.txtWX.ReadOnly = true;
			this.txtWX.Size = new System.Drawing.Size(633, 300);
			this.txtWX.TabIndex = 0;
			this.txtWX.Text = "";
			//
			//TabNOTAM
			//
			this.TabNOTAM.Controls.Add(this.txtNOTAM);
			this.TabNOTAM.Location = new System.Drawing.Point(4, 22);
			this.TabNOTAM.Name = "TabNOTAM";
			this.TabNOTAM.Padding = new System.Windows.Forms.Padding(3);
			this.TabNOTAM.Size = new System.Drawing.Size(639, 306);
			this.TabNOTAM.TabIndex = 1;
			this.TabNOTAM.Text = "NOTAMs";
			this.TabNOTAM.UseVisualStyleBackColor = true;
			//
			//txtNOTAM
			//
			this.txtNOTAM.BackColor = System.Drawing.SystemColors.Window;
			this.txtNOTAM.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtNOTAM.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtNOTAM.Location = new System.Drawing.Point(3, 3);
			this.txtNOTAM.Name = "txtNOTAM";
			this.txtNOTAM.ReadOnly = true;
			this.txtNOTAM.Size = new System.Drawing.Size(633, 300);
			this.txtNOTAM.TabIndex = 0;
			this.txtNOTAM.Text = "";
			//
			//frmAPTWXNotam
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(671, 356);
			this.Controls.Add(this.TabControl1);
			this.Icon = Resources.FastRouting;
			this.Name = "frmAPTWXNotam";
			this.Text = "Airport WX/NOTAMs";
			this.TabControl1.ResumeLayout(false);
			this.TabWX.ResumeLayout(false);
			this.TabNOTAM.ResumeLayout(false);

			this.Load += new System.EventHandler(APTWXNotam_Load);
			this.ResumeLayout(false);
		}

		internal TabControl TabControl1;
		internal TabPage TabWX;
		internal TabPage TabNOTAM;
		internal RichTextBox txtWX;
		internal RichTextBox txtNOTAM;

		public IUser User;

		private void APTWXNotam_Load(object sender, EventArgs e)
		{
			try
			{
				this.Text = this.Text + " " + APTId;
				using (IWXDataService wxService = WebServiceFactoryFacade.GetWXDataService())
				{
					txtWX.Text = wxService.GetWXForAptICAO(User, APTId);
				}
				using (IEROPSAltsSpecifierService altsService = WebServiceFactoryFacade.GetEROPSAltsSpecifierService())
				{
					txtNOTAM.Text = altsService.LoadNOTAMsForAptICAO(APTId, User);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.ErrorHandler.CatchError(ex);
			}
		}
	}
}
