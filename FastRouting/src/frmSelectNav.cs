/*
 * Lets the user pick one navaid among all those sharing the identifier in PtId, and returns its
 * point id in Result, or 0 on Cancel. The caller must call SetNAVCycle before the form loads,
 * because the list is read through NAVCycle, which throws while no data set is held. That error is
 * reported by FillListBox and leaves the list empty. During load, each navaid adds its point id to
 * NavList and its description to ListBox1 in the same step, so an index in one matches the other.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASNAV;
using SelnoTix.NavigationDatabase.Interfaces;
using ErrorHandler;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FastRouting
{
    public partial class frmSelectNav
    {
        /// <summary>
        /// 0 after Cancel, otherwise the point id of the chosen navaid.
        /// </summary>
        public int Result;
        public string PtId;

        /// <summary>
        /// Write-only; sets the text of the label above the list, which sizes itself to that text.
        /// </summary>
        public string Message
        {
            set
            {
                lblMessage.Text = value;
            }
        }

        private INAVDataSet m_NAVDataSet = null;
        private INAVDataSet NAVCycle
        {
            get
            {
                if (m_NAVDataSet is null)
                {
                    throw new Exception("NAVCycle not set in " + Name);
                }
                return m_NAVDataSet;
            }
        }

        /// <summary>
        /// Point ids in the same order as the list box lines; btnOk_Click reads it by
        /// SelectedIndex.
        /// </summary>
        private List<int> NavList = new List<int>();

        public frmSelectNav()
        {
            InitializeComponent();
        }

        private void frmSelectNav_Load(object sender, EventArgs e)
        {
            try
            {
                // With no identifier, nothing is looked up and the list stays empty.
                if (!string.IsNullOrEmpty(PtId))
                {
                    FillListBox();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        public void SetNAVCycle(INAVDataSet NAVCycle)
        {
            m_NAVDataSet = NAVCycle;
        }

        // Sets result to the point id of the selected NAV.
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // With no line selected, SelectedIndex is -1, so the lookup throws, the error is
                // reported and Result keeps its previous value.
                Result = NavList[ListBox1.SelectedIndex];
                Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        // Adds a line to the list for every NAV with the identifier.
        private void FillListBox()
        {
            try
            {
                string pointInfo;
                foreach (IPoint navPoint in LoadAllNAVFromSQL(PtId))
                {
                    pointInfo = NAVDataHelper.GetNavaidString(navPoint);
                    NavList.Add(navPoint.PointId);
                    ListBox1.Items.Add(pointInfo);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }


        // Sets the result to 0 and closes the form.
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Result = 0;
                Close();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }


        // Clicks on the OK button.
        private void ListBox1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnOk.PerformClick();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }


        // Press enter clicks ok, press escape clicks cancel.
        private void ListBox1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    btnOk.PerformClick();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    btnCancel.PerformClick();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        public IEnumerable<IPoint> LoadAllNAVFromSQL(string Identifier)
        {
            try
            {
                // Failures are rethrown wrapped in an exception whose message names this form.
                return NAVDataHelper.Instance(NAVCycle).LoadAllNavaidsByIdentifier(Identifier, true);
            }
            catch (Exception ex)
            {
                throw new Exception("frmSelectNav", ex);
            }
        }
    }
}
