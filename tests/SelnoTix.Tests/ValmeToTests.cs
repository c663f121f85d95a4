/*
 * Tests three ValmeTo pieces, starting with the TELREREXNewEOBT dialog, which rewrites a flight
 * plan preview for a new off-block time and asks whether to move the date of flight. It also tests
 * clsCNLRefile's address classification and timeout, and ImageCompare. Answering closes the
 * message boxes an action opens with a chosen answer, so the Change DOF prompt can be answered
 * without a user. Each dialog test fills the preview and brings it in step with the filed EOBT
 * before showing the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelnoTix.Foundation.BeldeZa.TELREREXServiceReference;
using ValmeTo;
using Xunit;

namespace SelnoTix.Tests
{
    /// <summary>ValmeTo (under Xvfb): the new-EOBT dialog, the cancel-and-refile tracker, the bitmap compare.</summary>
    public class ValmeToTests
    {
        /// <summary>Runs the action, answering each message box it opens; gives the last box's caption.</summary>
        internal static string Answering(DialogResult answer, Action action)
        {
            string caption = null;
            // This is the Windows Forms timer, so its handler runs inside a message box's modal
            // loop on this thread.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        caption = box.Text;
                        // Setting DialogResult on a modal form closes it with that result.
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            // Null if no box opened during the action.
            return caption;
        }

        [Theory]
        [InlineData(DialogResult.Yes, 1)]
        [InlineData(DialogResult.No, 0)]
        public void NewEobtPastMidnightShiftsTheDofInThePreviewWhenAccepted(DialogResult answer, int dayAdd)
        {
            // A day whose 00:30 lies more than two hours back, so a new EOBT of 0030 is the next day's.
            var dof = DateTime.UtcNow.AddHours(-3).Date;
            // The filed EOBT is 2330, so a new EOBT of 0030 is an hour later, past midnight.
            var fpl = new FPLListItem { ATCId = "ACM123", ATCDep = "EGLL", ATCTime = "2330", ATCDest = "LFPG", ATCDOF = dof };
            using (var form = new TELREREXNewEOBT { FPL = fpl })
            {
                var preview = (TextBox)form.Controls.Find("txtFPLPreview", true).Single();
                var eobt = (MaskedTextBox)form.Controls.Find("txtNewEOBT", true).Single();
                // The preview holds the message text with -EGLL2330 and the DOF item, which each
                // update rewrites.
                preview.Text = "(FPL-ACM123-IS -C560/M-SDFGRW/C -EGLL2330 -N0450F350 DCT -LFPG0100 -DOF/" + dof.ToString("yyMMdd") + ")";
                // Mono's MaskedTextBox raises TextChanged before its text loses the mask's colon, so the
                // preview is updated here as the TextChanged handler does on .NET.
                eobt.Text = fpl.ATCTime;
                form.UpdateFPLPreview();
                form.Show();
                // The caption joins the callsign, the departure with its time, and the
                // destination.
                Assert.Equal("Input New EOBT for ACM123-EGLL2330-LFPG", form.Text);
                // Yes moves the DOF one day on, and No keeps it, while the EOBT in the preview
                // changes either way.
                Assert.Equal("Change DOF", Answering(answer, () => { eobt.Text = "0030"; form.UpdateFPLPreview(); }));
                Assert.Contains("-EGLL0030 ", preview.Text);
                Assert.Contains("-DOF/" + dof.AddDays(dayAdd).ToString("yyMMdd") + ")", preview.Text);
                // DayAdd records the applied shift.
                Assert.Equal(dayAdd, form.DayAdd);
            }
        }

        [Fact]
        public void NewEobtBackOnTheFiledDayRestoresTheDofAfterAnAcceptedShift()
        {
            // A day well ahead, so no time is pushed to the next day: 2300 is the evening before 0100.
            var dof = DateTime.UtcNow.Date.AddDays(5);
            var fpl = new FPLListItem { ATCId = "ACM123", ATCDep = "EGLL", ATCTime = "0100", ATCDest = "LFPG", ATCDOF = dof };
            using (var form = new TELREREXNewEOBT { FPL = fpl })
            {
                var preview = (TextBox)form.Controls.Find("txtFPLPreview", true).Single();
                var eobt = (MaskedTextBox)form.Controls.Find("txtNewEOBT", true).Single();
                preview.Text = "(FPL-ACM123-IS -C560/M-SDFGRW/C -EGLL0100 -N0450F350 DCT -LFPG0200 -DOF/" + dof.ToString("yyMMdd") + ")";
                eobt.Text = fpl.ATCTime;
                form.UpdateFPLPreview();
                form.Show();
                // 2300 is the evening before 0100, so accepting moves the DOF one day back.
                Answering(DialogResult.Yes, () => { eobt.Text = "2300"; form.UpdateFPLPreview(); });
                Assert.Equal(-1, form.DayAdd);
                // Going back to 0200 on the filed day prompts again, and Yes undoes the shift.
                Assert.Equal("Change DOF", Answering(DialogResult.Yes, () => { eobt.Text = "0200"; form.UpdateFPLPreview(); }));
                Assert.Contains("-EGLL0200 ", preview.Text);
                Assert.Contains("-DOF/" + dof.ToString("yyMMdd") + ")", preview.Text);
                Assert.Equal(0, form.DayAdd);
            }
        }

        [Fact]
        public void OkOnTwentyFourHundredKeepsTheDialogOpenAndOnAValidEobtClosesIt()
        {
            var fpl = new FPLListItem { ATCId = "ACM123", ATCDep = "EGLL", ATCTime = "2330", ATCDest = "LFPG", ATCDOF = DateTime.UtcNow.Date };
            using (var form = new TELREREXNewEOBT { FPL = fpl })
            using (var timer = new Timer { Interval = 200 })
            {
                var eobt = (MaskedTextBox)form.Controls.Find("txtNewEOBT", true).Single();
                string caption = null;
                bool openAfterOk = false;
                // Counts ticks so each step runs once; later ticks do nothing.
                int tick = 0;
                timer.Tick += (s, e) =>
                {
                    // First OK with 24:00 (its message answered), then, if still open, OK with 00:30.
                    if (++tick == 1)
                    {
                        eobt.Text = "2400";
                        // OK with 2400 shows a message box, which Answering's own timer answers
                        // from inside this tick.
                        caption = Answering(DialogResult.OK, ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick);
                    }
                    else if (tick == 2)
                    {
                        // If the dialog is still visible after that OK, 2400 was refused without
                        // closing it.
                        openAfterOk = form.Visible;
                        eobt.Text = "0030";
                        ((Button)form.Controls.Find("btnOk", true).Single()).PerformClick();
                    }
                };
                timer.Start();
                // The dialog runs modally, and the timer drives it from inside its loop.
                var result = form.ShowDialog();
                timer.Stop();
                Assert.NotNull(caption);
                Assert.True(openAfterOk);
                Assert.Equal(DialogResult.OK, result);
            }
        }

        [Theory]
        [InlineData("EGLLZPZX LFFFZQZX", false, true, false)]
        [InlineData("EGLLZPZX KZZZTEST", true, true, true)]
        [InlineData("KZZZTEST", true, false, false)]
        public void RefileTrackerTellsTestAddressesFromAtcUnitAddresses(string addresses, bool test, bool unit, bool unitAndOthers)
        {
            var refile = new clsCNLRefile(42)
            {
                ATCAddr = addresses,
                TestAddressList = new List<string> { "KZZZTEST" },
                ATCUnitAddressList = new List<string> { "EGLLZPZX", "LFFFZQZX" },
            };
            // The first row holds only unit addresses, the second one unit address plus the test
            // address, and the third only the test address.
            Assert.Equal(test, refile.ATCAddrContainsTestAddress());
            Assert.Equal(unit, refile.ATCAddrContainsATCUnitAddresses());
            Assert.Equal(unitAndOthers, refile.ATCAddrContainsBothATCUnitAddressesAndOthers());
        }

        [Fact]
        public void RefileTimesOutOneHundredEightySecondsAfterTheCancel()
        {
            var refile = new clsCNLRefile(42);
            Assert.False(refile.TimeOut);
            // 170 seconds is within the 180-second limit; 190 is past it.
            refile.CNLSent = DateTime.Now.AddSeconds(-170);
            Assert.False(refile.TimeOut);
            refile.CNLSent = DateTime.Now.AddSeconds(-190);
            Assert.True(refile.TimeOut);
            // Extending makes the tracker count as not timed out again.
            refile.ExtendTimeOut();
            Assert.False(refile.TimeOut);
        }

        [Fact]
        public void BitmapsCompareEqualOnlyWithTheSamePixelsAndSize()
        {
            // Picture makes a square bitmap filled with one colour.
            Bitmap Picture(int size, Color color)
            {
                var bmp = new Bitmap(size, size);
                using (var g = Graphics.FromImage(bmp)) g.Clear(color);
                return bmp;
            }
            var compare = new ImageCompare();
            // Bitmaps compare equal only when both size and colour are the same.
            Assert.True(compare.Compare(Picture(16, Color.Green), Picture(16, Color.Green)));
            Assert.False(compare.Compare(Picture(16, Color.Green), Picture(16, Color.Red)));
            Assert.False(compare.Compare(Picture(16, Color.Green), Picture(32, Color.Green)));
        }
    }
}
