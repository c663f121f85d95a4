/*
 * Builds a four-field entry form in a loop and exposes the boxes as public fields for the caller
 * to read after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FastRouting
{
    /// <summary>
    /// A standard via/not-via rule (from and to airports, via and not-via points, comma separated)
    /// for the account's via/not-via CSV file (PPSData.clsViaNotViaFile.Save).
    /// </summary>
    public class frmCSVViaNotViaAddNew : frmBase
    {
        public TextBox txtFrom = new TextBox(), txtTo = new TextBox(), txtVia = new TextBox(), txtNotVia = new TextBox();

        public frmCSVViaNotViaAddNew()
        {
            Text = "Add via/not via";
            ClientSize = new Size(260, 150);
            string[] Labels = { "From", "To", "Via", "Not via" };
            TextBox[] Boxes = { txtFrom, txtTo, txtVia, txtNotVia };
            // Labels and Boxes pair by index, so they must keep the same length and order; the
            // loop runs over Boxes, so a shorter Labels array would throw.
            for (int i = 0; i < Boxes.Length; i++)
            {
                // Rows are 26 px apart, with each label 2 px below its box: for i = 2 (Via) the
                // label sits at y 66 and the box at y 64.
                Controls.Add(new Label { Text = Labels[i], Location = new Point(12, 14 + i * 26), Size = new Size(60, 20) });
                Boxes[i].Location = new Point(80, 12 + i * 26);
                Boxes[i].Size = new Size(170, 20);
                Boxes[i].CharacterCasing = CharacterCasing.Upper;
                Controls.Add(Boxes[i]);
            }
            // At y 122 the buttons sit below the last box, which spans y 90 to 110.
            Button cmdOk = new Button { Text = "Ok", DialogResult = DialogResult.OK, Location = new Point(190, 122), Size = new Size(60, 20) };
            Button cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(120, 122), Size = new Size(60, 20) };
            Controls.AddRange(new Control[] { cmdOk, cmdCancel });
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
        }
    }
}
