/*
 * A small modal form whose controls are public fields, so the caller reads the typed point and the
 * via/not-via choice after the dialog closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FastRouting
{
    /// <summary>
    /// A point the automatic routes must go via, or must not (frmMain puts it into
    /// AutorouteViaList or AutorouteNotViaList, which the autoroute dialog reads).
    /// </summary>
    public class frmAutorouteAddNew : frmBase
    {
        /// <summary>
        /// Upper casing stores typed letters as capitals, so point IDs arrive uppercase.
        /// </summary>
        public TextBox txtId = new TextBox { Location = new Point(80, 12), Size = new Size(100, 20), CharacterCasing = CharacterCasing.Upper };
        /// <summary>
        /// Via starts checked, and the two radio buttons share the form as their container, so
        /// exactly one stays selected.
        /// </summary>
        public RadioButton optVia = new RadioButton { Text = "Via", Location = new Point(12, 40), Size = new Size(60, 20), Checked = true };
        public RadioButton optNotVia = new RadioButton { Text = "Not via", Location = new Point(80, 40), Size = new Size(80, 20) };

        public frmAutorouteAddNew()
        {
            Text = "Add autoroute item";
            ClientSize = new Size(260, 100);
            // The DialogResult on each button closes the modal form with OK or Cancel without a
            // click handler.
            Button cmdOk = new Button { Text = "Ok", DialogResult = DialogResult.OK, Location = new Point(190, 70), Size = new Size(60, 20) };
            Button cmdCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(120, 70), Size = new Size(60, 20) };
            Controls.AddRange(new Control[] { new Label { Text = "Point ID", Location = new Point(12, 14), Size = new Size(60, 20) }, txtId, optVia, optNotVia, cmdOk, cmdCancel });
            AcceptButton = cmdOk;
            CancelButton = cmdCancel;
        }
    }
}
