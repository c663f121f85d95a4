/*
 * Holds four lines of bottom text as plain settable strings, with no checks, defaults or length
 * limits. BottomTextConverter is attached as its type converter, and the Description attributes
 * supply the help text wherever its properties are listed.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace SelnoTix.Legacy
{
    /// <summary>
    /// Suppressing SUO5000 lets this type be created directly with new, without a dependency
    /// injection container.
    /// </summary>
    [TypeConverter(typeof(BottomTextConverter)), SuppressMessage("Style", "SUO5000:MustBeConstructedByDependencyInjectionContainer", Justification = "<Pending>")]
    public class clsBottomText
    {
        /// <summary>
        /// Each backing field stays null until it is set.
        /// </summary>
        private string _Line1;
        [Description("Line 1 of the Bottom Text")]
        public string Line1
        {
            get => _Line1;
            set => _Line1 = value;
        }

        private string _Line2;
        [Description("Line 2 of the Bottom Text")]
        public string Line2
        {
            get => _Line2;
            set => _Line2 = value;
        }

        private string _Line3;
        [Description("Line 3 of the Bottom Text")]
        public string Line3
        {
            get => _Line3;
            set => _Line3 = value;
        }

        private string _Line4;
        [Description("Line 4 of the Bottom Text")]
        public string Line4
        {
            get => _Line4;
            set => _Line4 = value;
        }
    }
}
