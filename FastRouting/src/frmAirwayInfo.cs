/*
 * Shows the segments of one airway in a grid and hands map actions to the main form. On load,
 * every airway from the navigation data is wrapped as an AirwayViewItem and put into the sorted
 * combo box, and the one matching CurrentAWY is preselected. Each selection change rebuilds the
 * rows of the bound DataSet from the selected airway's segments, adding a direction icon and a
 * flattened RAD text per row. The Draw button and double-clicking a row call frmMain to draw the
 * airway or show a point, and the shared navigation helper is created lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelnoTix.Domain.ASNAV;
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;
using SelnoTix.NavigationDatabase.Entity;
using FastRouting;
using FastRouting.My;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace FastRouting
{
    public partial class frmAirwayInfo
    {
        /// <summary>
        /// Set by the caller before the form loads; its IntId picks the airway that is preselected
        /// in the combo box.
        /// </summary>
        public clsAirWay CurrentAWY;
        private NAVDataHelper m_NavDataHelperInstance = null;

        public NAVDataHelper NAVDataHelperInstance
        {
            get
            {
                // Created on first access from the shared start data and then reused, so the
                // helper is only built once this form actually needs navigation data.
                if (m_NavDataHelperInstance is null)
                    m_NavDataHelperInstance = NAVDataHelper.Instance(PPSData.FastroutingData.StartData.NAVDataSet);
                return m_NavDataHelperInstance;
            }
        }

        public frmAirwayInfo()
        {
            InitializeComponent();
        }

        private void cmbAwyId_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateForm();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void cmbAwyId_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Letters are forced to upper case before the combo box sees them, so typed text lines
            // up with the airway identifiers in the list.
            if (char.IsLetter(e.KeyChar))
                e.KeyChar = char.ToUpper(e.KeyChar);

            var combo = (ComboBox)sender;
            // Opening the list while typing lets the Append auto-complete and the list move
            // together.
            if (!combo.DroppedDown)
                combo.DroppedDown = true;
        }

        private void UpdateForm()
        {
            try
            {
                // Only the Segments tab (index 0) has content to refresh; any other index does
                // nothing.
                switch (TabControl1.SelectedIndex)
                {
                    case 0:
                        {
                            UpdateAirwayInfo();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void UpdateAirwayInfo()
        {
            try
            {
                var awv = GetSelectedAirwayViewItem();
                if (awv != null)
                {
                    // Clear empties every table in the DataSet, and the grid is bound to AWYTable,
                    // so old rows vanish before the new segments are added. With no selection this
                    // step is skipped and the previous rows stay on screen.
                    DataSet1.Clear();
                    foreach (var s in awv.AirwaySegments)
                    {
                        var r = DataSet1.Tables[0].NewRow();
                        r["Id"] = awv.Identifier;
                        r["From"] = s.FromIdentifier;
                        r["To"] = s.ToIdentifier;
                        r["FromFIR"] = s.From.FIR;
                        r["ToFIR"] = s.To.FIR;
                        r["MinFL"] = s.MinFlightLevel;
                        r["MinFLReverse"] = s.MinFlightLevelReverse;
                        r["MaxFL"] = s.MaxFlightLevel;
                        // Picks the arrow from the segment direction. Normal maps to Right and
                        // Reverse to Left, and any other value gets the empty icon. The "Oneway"
                        // key still finds the "OneWay" column because DataTable column lookup
                        // falls back to a case-insensitive match.
                        if (s.Direction == EAirwaySegment.DirectionType.Normal)
                            r["Oneway"] = GetIcon(OnewayIconTypes.Right);
                        else if (s.Direction == EAirwaySegment.DirectionType.Reverse)
                            r["Oneway"] = GetIcon(OnewayIconTypes.Left);
                        else
                            r["Oneway"] = GetIcon(OnewayIconTypes.Empty);

                        // Check if the segment is closed
                        if (IsSegmentClosed(s))
                            r["Oneway"] = GetIcon(OnewayIconTypes.Closed);

                        r["RADString"] = GetRADString(s);
                        DataSet1.Tables[0].Rows.Add(r);
                    }
                }
                // Focus moves to the grid after each refresh, so Return (which sends a Down arrow)
                // steps through the rows.
                AirwayDataGridView.Focus();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private bool IsSegmentClosed(EAirwaySegment airwaySegment)
        {
            return false;
        }

        private string GetRADString(EAirwaySegment airwaySegment)
        {
            // The helper's text can span several lines, so each Environment.NewLine becomes " -- "
            // to keep it on one grid row. For example, "A\r\nB" becomes "A -- B".
            var v = NAVDataHelperInstance.GetAirwayRADInfoString(airwaySegment).Replace(Environment.NewLine, " -- ");
            return v;
        }

        /// <summary>
        /// Turns an icon resource into BMP bytes, because the OneWay column of the table holds
        /// byte[] and the image column shows it. A value with no case leaves bmap null, so Save
        /// throws, the error is reported, and null is returned.
        /// </summary>
        private byte[] GetIcon(OnewayIconTypes OnewayIconType)
        {
            System.Drawing.Bitmap bmap = null;
            try
            {
                switch (OnewayIconType)
                {
                    case OnewayIconTypes.Down:
                        {
                            bmap = My.Resources.Resources.OneWayDown.ToBitmap();
                            break;
                        }

                    case OnewayIconTypes.Up:
                        {
                            bmap = My.Resources.Resources.OneWayUp.ToBitmap();
                            break;
                        }

                    case OnewayIconTypes.Closed:
                        {
                            bmap = My.Resources.Resources.AirwayClosed.ToBitmap();
                            break;
                        }

                    case OnewayIconTypes.Right:
                        {
                            bmap = My.Resources.Resources.OneWayRight.ToBitmap();
                            break;
                        }

                    case OnewayIconTypes.Left:
                        {
                            bmap = My.Resources.Resources.OneWayLeft.ToBitmap();
                            break;
                        }

                    case OnewayIconTypes.Empty:
                        {
                            bmap = My.Resources.Resources.OnewayEmpty.ToBitmap();
                            break;
                        }
                }

                var stream = new MemoryStream();
                bmap.Save(stream, ImageFormat.Bmp);
                // The length works out to stream.Length; a 1,078-byte stream gives a 1,078-byte
                // array. The stream is rewound first because Save leaves its position at the end.
                var bmp = new byte[System.Convert.ToInt32(stream.Length - 1L + 1L)];
                stream.Seek(0L, SeekOrigin.Begin);
                stream.Read(bmp, 0, Convert.ToInt32(stream.Length));
                return bmp;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return (null);
        }

        private clsAirWay GetSelectedAirway()
        {
            var awv = GetSelectedAirwayViewItem();
            // Returns null when nothing is selected or the item carries no airway, and this null
            // reaches DrawAirway unchanged.
            if (awv is null || awv.Airway is null)
            {
                return (null);
            }

            return NAVDataHelper.ConvertToClsAirway(awv.Airway);
        }

        private AirwayViewItem GetSelectedAirwayViewItem()
        {
            return (AirwayViewItem)cmbAwyId.SelectedItem;
        }

        private void frmAirwayInfo_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyPreview is on, so the form sees Escape and Return before the focused control
                // does.
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    Close();
                }

                if (e.KeyCode == Keys.Return)
                    SendKeys.SendWait("{DOWN}");
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void frmAirwayInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // Sorted is set before the items are added, so the list is ordered by each
                // AirwayViewItem's text.
                cmbAwyId.Sorted = true;
                var list = GetAWYListFromSQL();
                foreach (var a in list)
                    cmbAwyId.Items.Add(a);

                // FirstOrDefault gives null when no airway has the same Id, which leaves the combo
                // box with no selection. Setting SelectedItem already raises SelectedValueChanged,
                // so the call below refreshes the form a second time.
                if (CurrentAWY != null)
                    cmbAwyId.SelectedItem = list.FirstOrDefault(a => a.Airway.Id == CurrentAWY.IntId);
                UpdateForm();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private List<AirwayViewItem> GetAWYListFromSQL()
        {
            return NAVDataHelperInstance.GetAllNAVAirways().Select(a => new AirwayViewItem(a)).ToList();
        }

        private void btnDraw_Click(object sender, EventArgs e)
        {
            try
            {
                // The flag is on only for the length of this draw call; finally turns it off again
                // even when drawing throws.
                PPSData.FastroutingData.AWYData.AirwayAllDirections = true;
                var selectedAWY = GetSelectedAirway();
                ((frmMain)clsMain.MainForm).DrawAirway(selectedAWY);
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
            finally
            {
                PPSData.FastroutingData.AWYData.AirwayAllDirections = false;
            }
        }

        private void AirwayDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative RowIndex means the header row was double-clicked, which has no
                // segment behind it.
                if (e.RowIndex < 0)
                    return;

                string toNavId = Conversions.ToString(AirwayDataGridView.Rows[e.RowIndex].Cells[0].Value);
                string fromNavId = Conversions.ToString(AirwayDataGridView.Rows[e.RowIndex].Cells[1].Value);
                clsMapItem selectNavMapItem = default;
                var MF = (frmMain)clsMain.MainForm;
                // Looks up the map item for the pair of values taken from the first two cells;
                // nothing is shown when the lookup finds none.
                selectNavMapItem = NAVDataHelperInstance.FindNavMapItemOnAirwayFromNAV2(fromNavId, toNavId);
                {
                    if (selectNavMapItem != null)
                        MF.ShowItemOnMap(selectNavMapItem);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (TabControl1.SelectedIndex)
                {
                    case 0:
                        {
                            UpdateAirwayInfo();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }
    }
}
