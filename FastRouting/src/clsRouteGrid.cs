/*
 * Extends the WinForms DataGrid for the route table. Arrow and page keys are left to the grid for
 * navigation. Every other key is reported through GridKeyDown and then treated as handled. A
 * left-button double click is detected from two MouseDown events within the system double-click
 * time and raised as GridMouseDblClick with the row and column. MouseUp selects the row under the
 * pointer.
 */
using System;
using System.Windows.Forms;
using ErrorHandler;

namespace FastRouting
{

    /// <summary>clsRouteGrid inherited from DataGrid</summary>
    public class clsRouteGrid : DataGrid
    {

        public clsRouteGrid() : base()
        {

            MouseDown += clsRouteGrid_MouseDown;
            MouseUp += clsRouteGrid_MouseUp;
        }
        public delegate void GridKeyUpEventHandler(object sender, KeyEventArgs e);
        public event GridKeyUpEventHandler GridKeyUp;

        public delegate void GridKeyDownEventHandler(object sender, KeyEventArgs e);
        public event GridKeyDownEventHandler GridKeyDown;
        public delegate void GridMouseDblClickEventHandler(object sender, MouseEventArgs e, int Row, int Col);
        public event GridMouseDblClickEventHandler GridMouseDblClick;

        public delegate void GridActionEventHandler(string strAction);
        public event GridActionEventHandler GridAction;

        /// <summary>
        /// Returns false for the six navigation keys, so normal processing lets the grid move. For
        /// all other keys it raises GridKeyDown and returns true, so the grid never sees them.
        /// KeyData includes modifiers, so Shift+Down matches no case and is consumed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message Msg, Keys KeyData)
        {

            bool ProcessOriginal = true;
            try
            {
                switch (KeyData)
                {
                    case Keys.Down:
                    case Keys.Up:
                        ProcessOriginal = false;
                        break;
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.PageDown:
                    case Keys.PageUp:
                        ProcessOriginal = false;
                        break;
                }

                if (ProcessOriginal)
                    GridKeyDown?.Invoke(this, new KeyEventArgs(KeyData));
                return ProcessOriginal;
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

            return false;
        }

        /// <summary>
        /// Hides the base ResetSelection so that errors go to the shared handler.
        /// </summary>
        public new void ResetSelection()
        {
            try
            {
                base.ResetSelection();
            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }

        }

        /// <summary>
        /// Together these track double clicks: the time of the last left click and whether the
        /// current click is the second of a pair.
        /// </summary>
        private bool GridDblClick;
        private DateTime GridClickTime;

        private void clsRouteGrid_MouseDown(object sender, MouseEventArgs e)
        {
            int i;

            try
            {
                i = HitTest(e.X, e.Y).Row;
                if (i >= 0)
                {
                    // Clicking a different row from the current cell clears the earlier selection
                    // first.
                    if (i != CurrentCell.RowNumber)
                        ResetSelection();

                    if (e.Button == MouseButtons.Left)
                    {
                        if (DateTime.Now.Subtract(GridClickTime).TotalMilliseconds > SystemInformation.DoubleClickTime)
                        {
                            GridDblClick = false;
                        }
                        else
                        {
                            // The toggle pairs clicks. A quick second click sets the flag and
                            // raises the event, and a quick third click clears it again. A fast
                            // triple click therefore raises one double-click event, not two.
                            GridDblClick = !GridDblClick;
                        }

                        GridClickTime = DateTime.Now;


                        if (GridDblClick)
                        {
                            // The column comes from the grid's current cell, not from the hit-test
                            // point.
                            int Col = CurrentCell.ColumnNumber;
                            GridMouseDblClick?.Invoke(this, e, i, Col);
                        }

                    }

                }


            }
            catch (Exception ex)
            {
                ErrorHandler.ErrorHandler.CatchError(ex);
            }
        }


        private void clsRouteGrid_MouseUp(object sender, MouseEventArgs e)
        {
            int i;

            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    i = HitTest(e.X, e.Y).Row;
                    if (i >= 0)
                    {
                        // Selects the row under the pointer on release, after any reset done in
                        // MouseDown.
                        Select(i);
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
