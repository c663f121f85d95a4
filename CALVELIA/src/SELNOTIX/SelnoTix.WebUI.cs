/*
 * Writes a hidden field and a startup script that copies the element's scrollTop into the field on
 * each scroll. On postback it reads that field and registers a second script that restores
 * scrollTop.
 */
using System.Globalization;

namespace CALVELIA.SELNOTIX
{
    public class WebUI
    {
        // This class is used to retain the scroll position after the postback.

        public WebUI()
        {
        }

        public static void RetainScrollPos(ref object oContext, string sFormID)
        {
            System.Text.StringBuilder sScript = new System.Text.StringBuilder();
            System.Text.StringBuilder sPostbackScript = new System.Text.StringBuilder();
            // Late-bound: the object must expose RegisterHiddenField, RegisterStartupScript,
            // IsPostBack and Request, or the call fails at run time.
            dynamic context = oContext;
            context.RegisterHiddenField("__SCROLLLOC", "0");

            sScript.Append("<script language='javascript'>");
            sScript.Append("function SaveScrollLocation () {");
            // sFormID is placed into the script as a JavaScript expression naming the scrolled
            // element.
            sScript.Append("     document.forms[0].__SCROLLLOC.value = " + sFormID + ".scrollTop;");
            sScript.Append("}");
            sScript.Append(sFormID + ".onscroll=SaveScrollLocation ;");
            sScript.Append("</script>");
            context.RegisterStartupScript("saveScroll", sScript.ToString());

            if (context.IsPostBack)
            {
                string requestedScrollLocation = context.Request["__SCROLLLOC"];
                double scrollLocation;
                // If the value won't parse, TryParse leaves 0, so the scroll resets to the top.
                // Invariant culture keeps the dot both when parsing and when writing the script.
                double.TryParse(requestedScrollLocation, NumberStyles.Float, CultureInfo.InvariantCulture, out scrollLocation);

                sPostbackScript.Append("<script language='javascript'>");
                sPostbackScript.Append("function SetScrollLocation () {");
                sPostbackScript.Append("     " + sFormID + ".scrollTop = " + scrollLocation.ToString(CultureInfo.InvariantCulture) + ";");
                sPostbackScript.Append("}");
                sPostbackScript.Append("SetScrollLocation ();");
                sPostbackScript.Append("</script>");
                context.RegisterStartupScript("setScroll", sPostbackScript.ToString());
            }
        }
    }
}
