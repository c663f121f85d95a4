/*
 * Holds two lines of top text as plain strings that start null and are stored without checks.
 * TopTextConverter is attached as its type converter, and Description attributes supply the help
 * text shown with each property.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace SelnoTix.Legacy
{
    [TypeConverter(typeof(TopTextConverter)), SuppressMessage("Style", "SUO5000:MustBeConstructedByDependencyInjectionContainer", Justification = "<Pending>")]
    public class clsTopText
    {
        private string _Line1;
        [Description("Line 1 of the Top Text")]
        public string Line1
        {
            get => _Line1;
            set => _Line1 = value;
        }

        private string _Line2;
        [Description("Line 2 of the Top Text")]
        public string Line2
        {
            get => _Line2;
            set => _Line2 = value;
        }
    }
}
