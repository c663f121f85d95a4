namespace FastRouting
{
    /// <summary>
    /// The NM (CFMU) route assistance dialog of the program's form list (My.Forms); its routes are
    /// gathered in RouteAssistanceResult. Nothing in the program opens it.
    /// </summary>
    public class frmCFMURouteAssistance : frmBase
    {
        /// <summary>One route the route assistance proposes.</summary>
        public class NMRouteViewItem
        {
        }

        public frmCFMURouteAssistance()
        {
            Text = "Route assistance";
        }
    }
}
