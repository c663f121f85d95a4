/*
 * Shows the flight levels of the current cruise table as a single-choice checked list and returns
 * the chosen level in CurrentFL. The caller sets CurrentFL before showing the form. Load fills the
 * list, pre-checks that level and then clears Loading. After that, a new check, Return, a click on
 * Ok or three typed digits all end in cmdOk_Click, which reads the level from the item at
 * CurrentIndex. ItemCheck and Uncheckall work to leave only the newest item checked, and
 * CurrentIndex is the state they share with SelectFL and cmdOk_Click.
 */
using ErrorHandler;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FastRouting
{
    partial class frmSelectFlightLevel
    {
        /// <summary>
        /// Works both ways: it holds the level to pre-check on load, and the level read back from
        /// the list when Ok is clicked.
        /// </summary>
        public int CurrentFL;
        /// <summary>
        /// List index of the chosen item. It stays 0 until an item is checked, so Ok then reads the
        /// first listed level.
        /// </summary>
        public int CurrentIndex;
        /// <summary>
        /// Digits typed so far toward a three-digit level. It starts null, which string
        /// concatenation treats as empty.
        /// </summary>
        private string KeyPressFL;
        /// <summary>
        /// True until Load finishes, so checks made while filling the list don't click Ok.
        /// </summary>
        private bool Loading = true;

        public frmSelectFlightLevel()
        {
            InitializeComponent();
            KeyPress += frmSelectFlightLevel_KeyPress;
            Load += frmSelectFlightLevel_Load;
            ListView1.ItemCheck += ListView1_ItemCheck;
            ListView1.KeyUp += ListView1_KeyUp;
            cmdOk.Click += cmdOk_Click;
        }

        private void frmSelectFlightLevel_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                switch (e.KeyChar)
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        {
                            // Numeric key
                            KeyPressFL += Conversions.ToString(e.KeyChar);
                            // Three digits form a level: typing 3, 5, 0 builds "350" and selects
                            // the item "FL 350", and the buffer then starts over.
                            if (KeyPressFL.Length == 3)
                            {
                                SelectFL(KeyPressFL);
                                KeyPressFL = "";
                            }

                            // Marking digits handled keeps them from also reaching the list as
                            // typed characters.
                            e.Handled = true;
                            break;
                        }

                    default:
                        {
                            // Any non-digit key discards a partly typed level.
                            KeyPressFL = "";
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void SelectFL(string FL)
        {
            try
            {
                // Typed levels are ignored until Load has filled the list.
                if (Loading == false)
                {
                    foreach (ListViewItem Item in ListView1.Items)
                    {
                        // Item text is "FL " plus the level with no padding, so a level below 100
                        // shows as e.g. "FL 90", and typing 090 matches no item.
                        if ((Item.Text ?? "") == ("FL " + FL))
                        {
                            Item.Checked = true;
                            CurrentIndex = Item.Index;
                            CurrentFL = Conversions.ToInteger(FL);
                        }
                        else
                        {
                            Item.Checked = false;
                        }
                    }

                    // Ok is clicked whether or not a match was found; with no match, CurrentIndex
                    // keeps its earlier value.
                    cmdOk.PerformClick();
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void frmSelectFlightLevel_Load(object sender, EventArgs e)
        {
            int prevFL = 0;
            ListViewItem LVItem;
            List<int> LevelList;
            // Cruise tables "Z" and "R" each pick their own level list; any other value, including
            // null, uses the general list.
            switch (PPSData.CruiseTableHandler.CurrentCruiseTable ?? "")
            {
                case "Z":
                    {
                        LevelList = PPSData.FastroutingData.RouteData.FLListZZ;
                        break;
                    }

                case "R":
                    {
                        LevelList = PPSData.FastroutingData.RouteData.FLListRVSM;
                        break;
                    }

                default:
                    {
                        LevelList = PPSData.FastroutingData.RouteData.FLList;
                        break;
                    }
            }

            try
            {
                ListView1.CheckBoxes = true;
                ListView1.View = System.Windows.Forms.View.List;

                foreach (int iFL in LevelList)
                {
                    // Only a level equal to the one just before it is skipped, so adjacent
                    // duplicates collapse. Because prevFL starts at 0, a leading level 0 is also
                    // skipped.
                    if (iFL != prevFL)
                    {
                        LVItem = ListView1.Items.Add("FL " + iFL.ToString());
                        if (iFL == CurrentFL)
                        {
                            // Checking the item raises ItemCheck, which records its index in
                            // CurrentIndex; Loading keeps that handler from clicking Ok.
                            LVItem.Checked = true;
                        }
                        else
                        {
                            LVItem.Checked = false;
                        }
                    }

                    prevFL = iFL;
                }

                ListView1.Focus();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
            finally
            {
                // Cleared in finally so the keyboard and check handlers work even if filling the
                // list threw.
                Loading = false;
            }
        }

        private void ListView1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // ItemCheck fires before the state changes, so the new item is not yet in
                // CheckedItems. CurrentIndex is set first so that Uncheckall spares it.
                if (e.NewValue == CheckState.Checked)
                {
                    CurrentIndex = e.Index;
                    Uncheckall();
                    if (Loading == false)
                    {
                        cmdOk.PerformClick();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void Uncheckall()
        {
            try
            {
                foreach (ListViewItem Item in ListView1.CheckedItems)
                {
                    if (Item.Index != CurrentIndex)
                    {
                        // Unchecking raises ItemCheck with Unchecked, which the handler ignores.
                        Item.Checked = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void ListView1_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    cmdOk.PerformClick();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    cmdCancel.PerformClick();
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Removing "FL" from the item text leaves a padded number: "FL 350" becomes "
                // 350", which converts to 350. The replacement is case-sensitive and covers every
                // occurrence. The button's DialogResult then closes the dialog.
                CurrentFL = Conversions.ToInteger(Strings.Replace(ListView1.Items[CurrentIndex].Text, "FL", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary));
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }

        /// <summary>
        /// Returns false without running the base handling for key messages sent to the form
        /// itself.
        /// </summary>
        protected override bool ProcessKeyMessage(ref Message m)
        {
            return false;
        }
    }
}
