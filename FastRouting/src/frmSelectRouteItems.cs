/*
 * Lists the ids of a route's items as checkboxes, pre-checking those already in SelectedItems. The
 * caller fills RouteObjects, and optionally SelectedItems, before showing the form. Each SID is
 * listed by its last point and each STAR by its first point, while other items are listed as they
 * are.
 */
using SelnoTix.Legacy.MapItems;
using SelnoTix.Legacy.NavItems;
using ErrorHandler;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FastRouting
{
    public partial class frmSelectRouteItems
    {
        public frmSelectRouteItems()
        {
            InitializeComponent();
            Load += frmSelectRouteItems_Load;
            chkRouteItems.KeyDown += chkRouteItems_KeyDown;
        }

        /// <summary>
        /// Must be set before the form loads; if it is null, Load throws and the error handler
        /// reports it.
        /// </summary>
        public List<clsMapItem> RouteObjects;
        public List<string> SelectedItems = new List<string>();

        private void frmSelectRouteItems_Load(object sender, EventArgs e)
        {
            try
            {
                clsMapItem MapItem;
                bool bChecked;
                string sPrevId = string.Empty;

                foreach (clsMapItem item in RouteObjects)
                {
                    if (item.Type == MapItemType.SID)
                    {
                        MapItem = new clsMapItem(((clsSidData)item.Item).LastPoint());
                    }
                    else if (item.Type == MapItemType.STAR)
                    {
                        MapItem = new clsMapItem(((clsStarData)item.Item).FirstPoint());
                    }
                    else
                    {
                        MapItem = item;
                    }

                    if (SelectedItems.Contains(MapItem.Id))
                    {
                        bChecked = true;
                    }
                    else
                    {
                        bChecked = false;
                    }

                    // No doubles.
                    if ((MapItem.Id ?? "") != (sPrevId ?? ""))
                    {
                        chkRouteItems.Items.Add(MapItem.Id, bChecked);
                    }

                    // The previous id is updated even for skipped items, so only repeats in a row
                    // collapse: ids A, A, B, A give A, B, A.
                    sPrevId = MapItem.Id;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void chkRouteItems_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Return clicks Ok, whose DialogResult closes the dialog; marking the key handled
                // stops the list from acting on it itself.
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    btnOk.PerformClick();
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

    }
}
