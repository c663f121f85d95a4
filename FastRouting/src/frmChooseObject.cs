/*
 * Lets the user pick one map item when several match a selection. Setting Itemlist keeps the
 * caller's list and fills the list box through FillList. FillList drops duplicate entries by Id,
 * airways and distance, moves the item nearest RefPos to the front and shows one text row per
 * item. On load, zero or one row closes the dialog at once with OK. Otherwise the buttons, double
 * click, Return or Escape close it, and FormClosing maps the selected row back to Result. RefPos
 * must be set before Itemlist whenever more than one item survives filtering, because FillList
 * reads it.
 */
namespace FastRouting
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SelnoTix.Legacy.MapItems;
    using SelnoTix.Legacy.Navigation;
    using SelnoTix.Legacy.NavItems;
    using PPSData;
    using FastroutingData = PPSData.FastroutingData;

    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmChooseObject : frmBase
    {
        internal Label Label1;
        internal Button cmdOk;
        internal Button cmdCancel;

        internal ListBox lstObjects;

        /// <summary>
        /// Set on every close where a row is selected, Cancel included, and set to null when the
        /// list is empty.
        /// </summary>
        public clsMapItem Result;
        /// <summary>
        /// Reference point for ordering; the item closest to it by great-circle distance is listed
        /// first.
        /// </summary>
        public clsPosition RefPos;
        /// <summary>
        /// Same list object the caller passed in; FillList rewrites it so its order matches the
        /// list box rows index for index.
        /// </summary>
        private List<clsMapItem> _ItemList;

        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChooseObject));
            lstObjects = new ListBox();
            lstObjects.DoubleClick += new EventHandler(lstObjects_DoubleClick);
            lstObjects.KeyDown += new KeyEventHandler(lstObjects_KeyDown);
            Label1 = new Label();
            cmdOk = new Button();
            cmdCancel = new Button();
            SuspendLayout();
            // 
            // lstObjects
            // 
            lstObjects.HorizontalScrollbar = true;
            lstObjects.Location = new System.Drawing.Point(9, 40);
            lstObjects.Margin = new Padding(2);
            lstObjects.Name = "lstObjects";
            lstObjects.Size = new System.Drawing.Size(410, 121);
            lstObjects.TabIndex = 0;
            // 
            // Label1
            // 
            Label1.Location = new System.Drawing.Point(9, 5);
            Label1.Margin = new Padding(2, 0, 2, 0);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(405, 32);
            Label1.TabIndex = 1;
            Label1.Text = "More than one object was selected. Please choose the appropriate object from the list";
            // 
            // cmdOk
            // 
            cmdOk.DialogResult = DialogResult.OK;
            cmdOk.Location = new System.Drawing.Point(369, 179);
            cmdOk.Margin = new Padding(2);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(50, 20);
            cmdOk.TabIndex = 2;
            cmdOk.Text = "Ok";
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(310, 179);
            cmdCancel.Margin = new Padding(2);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(50, 20);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancel";
            // 
            // frmChooseObject
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(429, 209);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOk);
            Controls.Add(Label1);
            Controls.Add(lstObjects);
            Icon = global::FastRouting.My.Resources.Resources.FastRouting;
            Margin = new Padding(2);
            Name = "frmChooseObject";
            Text = "Choose object";
            FormClosing += new FormClosingEventHandler(frmChooseObject_FormClosing);
            Load += new EventHandler(frmChooseObject_Load);
            ResumeLayout(false);
        }

        /// <summary>
        /// Write-only; assigning it fills the list box immediately, so RefPos must already be set.
        /// </summary>
        public List<clsMapItem> Itemlist
        {
            set
            {
                this._ItemList = value;
                this.InitForm(value);
            }
        }

        public frmChooseObject()
        {
            this.InitializeComponent();
        }

        private void InitForm(List<clsMapItem> ItemList)
        {
            try
            {
                this.FillList(ItemList);
            }
            catch (Exception ex)
            {
                throw new Exception("frmChooseObject", ex);
            }
        }

        private void lstObjects_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Acts only when exactly one row is selected, so double clicks on empty space do
                // nothing.
                if (this.lstObjects.SelectedItems.Count == 1)
                {
                    this.cmdOk.PerformClick();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("frmChooseObject", ex);
            }
        }

        private void lstObjects_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Return clicks Ok even with no selection; FormClosing then leaves Result
                // unchanged.
                if (e.KeyCode == Keys.Return)
                {
                    this.cmdOk.PerformClick();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    this.cmdCancel.PerformClick();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("frmChooseObject", ex);
            }
        }

        /// <summary>
        /// Filters out duplicate Navitems with the same name.
        /// </summary>
        /// <param name="resList"></param>
        private void FillList(List<clsMapItem> resList)
        {
            // Keyed by Id; a second item with an Id already present is kept under a key with the
            // loop counter appended.
            Dictionary<string, clsMapItem> fresList = new Dictionary<string, clsMapItem>();
            try
            {
                // Counts non-null items seen so far, e.g. a duplicate at position 3 with Id "ABC"
                // is stored under "ABC3".
                int index = 0;

                foreach (clsMapItem res in resList)
                {
                    if (res != null)
                    {
                        if (!fresList.ContainsKey(res.Id))
                        {

                            fresList.Add(res.Id, res);

                        }
                        else
                        {
                            clsMapItem oldt = fresList[res.Id];
                            string awysOldt = ((frmMain)clsMain.MainForm).Map.GetAwysFromNavItem(oldt);
                            string awysRes = ((frmMain)clsMain.MainForm).Map.GetAwysFromNavItem(res);
                            // Same airway string: the duplicate is kept only if it lies more than
                            // 5, in GCDistanceTo's units, from the first one.
                            if ((awysOldt ?? "") == (awysRes ?? ""))
                            {
                                if (oldt.Position.GCDistanceTo(res.Position) > 5)
                                {
                                    fresList.Add(res.Id + index, res);
                                }
                            }
                            else if (awysOldt != "/" & awysRes != "/")
                            {
                                // Different airways and neither is "/", so both items are kept.
                                fresList.Add(res.Id + index, res);
                            }
                            else  //One is a "/" one has aw
                            {
                                // One side is "/": if the stored item is "/" and the new one has
                                // airways, the new item takes over the original key; otherwise the
                                // new item is dropped.
                                if (awysOldt == "/" & awysRes != "/")
                                {
                                    fresList.Remove(oldt.Id);
                                    fresList.Add(oldt.Id, res);
                                }
                            }
                        }
                        index += 1;
                    }
                }
                // Clears the caller's list; the first loop has already copied the kept entries
                // into fresList, so nothing is lost.
                _ItemList.Clear();

                foreach (clsMapItem res in fresList.Values)
                {
                    if (_ItemList.Count == 0)
                    {
                        _ItemList.Add(res);
                    }
                    else if (RefPos.GCDistanceTo(res.Position) < RefPos.GCDistanceTo(_ItemList[0].Position))
                    {
                        _ItemList.Insert(0, res);
                    }
                    else
                    {
                        _ItemList.Add(res);
                    }
                }

                foreach (clsMapItem MI in _ItemList)
                {
                    // Row index equals _ItemList index, which FormClosing depends on.
                    lstObjects.Items.Add(MapItemText(MI));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("frmChooseObject", ex);
            }
        }

        private string MapItemText(clsMapItem MI)
        {
            string func = "";
            string typeTxt = "";
            try
            {
                // One-letter type code for the row; waypoint and any other type leave it empty.
                switch (MI.Type)
                {
                    case MapItemType.Airport:
                        {
                            typeTxt = "A";
                            break;
                        }

                    case MapItemType.Outline:
                        {
                            typeTxt = "O";
                            break;
                        }

                    case MapItemType.Null:
                        {
                            typeTxt = "N";
                            break;
                        }

                    case MapItemType.Route:
                        {
                            typeTxt = "R";
                            break;
                        }

                    case MapItemType.Tacan:
                        {
                            typeTxt = "T";
                            break;
                        }

                    case MapItemType.Upper:
                        {
                            typeTxt = "U";
                            break;
                        }

                    case MapItemType.VOR:
                        {
                            typeTxt = "V";
                            break;
                        }

                    case MapItemType.waypoint:
                        {
                            break;
                        }
                }

                string txt = MI.Id;

                // Tags items found in the departure or arrival point lists; an item in both gets
                // both tags.
                if (FastroutingData.DataLists.DepPoints.Contains(MI.Id))
                {
                    txt += " (DEP)";
                }
                if (FastroutingData.DataLists.ArrPoints.Contains(MI.Id))
                {
                    txt += " (ARR)";
                }

                // Builds e.g. Id, tags, then "(" Icao ") V - " and the position text.
                txt += " (" + MI.Icao + ") " + typeTxt + " - " + MI.Position.ToString();

                // Info is appended only when it holds more than whitespace.
                if (MI.Info != null && !string.IsNullOrEmpty(MI.Info.Trim()))
                {
                    txt += " (" + MI.Info + ")";
                }

                // For these types the underlying item is cast to clsNAVItem to read its airways;
                // slashes become spaces, so "/A1/B2/" shows as "A1 B2".
                if (MI.Type == MapItemType.Airport | MI.Type == MapItemType.VOR | MI.Type == MapItemType.Tacan | MI.Type == MapItemType.Null | MI.Type == MapItemType.Route | MI.Type == MapItemType.Outline)
                {
                    func = ((clsNAVItem)MI.Item).Awy ?? "";
                    func = func.Replace("/", " ");
                    func = func.Trim();
                    if (!string.IsNullOrEmpty(func))
                    {
                        txt += " AWYS : " + func;
                    }
                }

                return txt;
            }
            catch (Exception ex)
            {
                throw new Exception("frmChooseObject", ex);
            }
        }

        private void frmChooseObject_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Runs on any close; with no selection SelectedIndex is -1, the indexer throws,
                // and the empty catch leaves Result as it was.
                this.Result = this._ItemList[this.lstObjects.SelectedIndex];
            }
            catch
            {
            }
        }

        private void frmChooseObject_Load(object sender, EventArgs e)
        {
            try
            {
                // No rows closes with OK and a null Result; a single row is chosen automatically
                // without showing the dialog.
                if (lstObjects.Items.Count == 0)
                {
                    Result = null;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else if (lstObjects.Items.Count == 1)
                {
                    Result = _ItemList[0];
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("frmChooseObject", ex);
            }
        }
    }
}
