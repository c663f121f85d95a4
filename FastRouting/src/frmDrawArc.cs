namespace FastRouting
{
    /// <summary>
    /// A dialog of the program's form list (My.Forms); nothing in the program opens it or uses a
    /// member of it.
    /// </summary>
    public class frmDrawArc : frmBase
    {
        public frmDrawArc()
        {
            Text = "Draw arc";
        }
    }
}
