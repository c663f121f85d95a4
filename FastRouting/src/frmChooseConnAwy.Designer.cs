using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SelnoTix.Legacy.NavItems;
using FastRouting.My.Resources;
using Microsoft.VisualBasic.CompilerServices;

namespace FastRouting
{
	[DesignerGenerated]
	public class frmChooseConnAwy : frmBase
	{
		private IContainer components;

		public frmChooseConnAwy()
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
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseConnAwy));
			this.lstObjects = new System.Windows.Forms.ListBox();
			this.lstObjects.DoubleClick += new System.EventHandler(this.lstObjects_DoubleClick);
			this.lstObjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstObjects_KeyDown);
			this.Label1 = new System.Windows.Forms.Label();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//lstObjects
			//
			this.lstObjects.HorizontalScrollbar = true;
			this.lstObjects.Location = new System.Drawing.Point(9, 40);
			this.lstObjects.Margin = new System.Windows.Forms.Padding(2);
			this.lstObjects.Name = "lstObjects";
			this.lstObjects.Size = new System.Drawing.Size(410, 121);
			this.lstObjects.TabIndex = 0;
			//
			//Label1
			//
			this.Label1.Location = new System.Drawing.Point(9, 5);
			this.Label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(405, 32);
			this.Label1.TabIndex = 1;
			this.Label1.Text = "There is more than one airway connection between [FromItem] and [ToItem]. Please select the preferred airway.";
			//
			//cmdOk
			//
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(369, 179);
			this.cmdOk.Margin = new System.Windows.Forms.Padding(2);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(50, 20);
			this.cmdOk.TabIndex = 2;
			this.cmdOk.Text = "Ok";
			//
			//cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(310, 179);
			this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(50, 20);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			//
			//frmChooseConnAwy
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(429, 209);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.lstObjects);
			this.Icon = Resources.FastRouting;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "frmChooseConnAwy";
			this.Text = "Choose connecting airway";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmChooseConnAwy_FormClosing);
			this.ResumeLayout(false);
		}

		internal Label Label1;
		internal Button cmdOk;
		internal Button cmdCancel;
		internal ListBox lstObjects;

		private List<clsAirWay> _ItemList = new List<clsAirWay>();

		public List<clsAirWay> Itemlist
		{
			set
			{
				InitForm(value);
			}
		}

		public clsAirWay Result;
		public SelnoTix.Legacy.Navigation.clsPosition RefPos;
		public SelnoTix.Legacy.MapItems.clsMapItem FromItem;
		public SelnoTix.Legacy.MapItems.clsMapItem ToItem;

		private void InitForm(List<clsAirWay> ItemList)
		{
			try
			{
				FillList(ItemList);
				this.Icon = clsMain.PPSIcon;
				Label1.Text = Label1.Text.Replace("[FromItem]", FromItem.Id);
				Label1.Text = Label1.Text.Replace("[ToItem]", ToItem.Id);
				lstObjects.SelectedIndex = 0;
			}
			catch (Exception ex)
			{
				throw new Exception("frmChooseConnAwy", ex);
			}
		}

		private void lstObjects_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (lstObjects.SelectedItems.Count == 1)
				{
					cmdOk.PerformClick();
				}
			}
			catch (Exception ex)
			{
				throw new Exception("frmChooseConnAwy", ex);
			}
		}

		private void lstObjects_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Return)
				{
					cmdOk.PerformClick();
				}
				else if (e.KeyCode == Keys.Escape)
				{
					cmdCancel.PerformClick();
				}
			}
			catch (Exception ex)
			{
				throw new Exception("frmChooseConnAwy", ex);
			}
		}

		private void FillList(List<clsAirWay> resList)
		{
			try
			{
				_ItemList.Clear();
				foreach (clsAirWay airway in resList)
				{
					_ItemList.Add(airway);
				}
				foreach (clsAirWay airway in _ItemList)
				{
					lstObjects.Items.Add(airway.Id);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("frmChooseConnAwy", ex);
			}
		}

		private void frmChooseConnAwy_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				Result = _ItemList[lstObjects.SelectedIndex];
			}
			catch
			{
			}
		}
	}
}
