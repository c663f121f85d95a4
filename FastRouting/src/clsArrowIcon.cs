/*
 * A PictureBox set up to draw with a transparent background.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FastRouting
{
    public class clsArrowIcon : PictureBox
    {
        public clsArrowIcon()
            : base()
        {
            // This must come before the BackColor line, because a control without this style
            // throws on a transparent BackColor.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
        }
    }
}
