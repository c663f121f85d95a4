/*
 * Carries a route distance threshold and a percentage as two plain integers. The Description texts
 * say the percentage is added to shorter routes and that negative values are not saved, but
 * neither rule is enforced here: any int, negative included, is stored as given.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace SelnoTix.Legacy
{
    [TypeConverter(typeof(RoutePercentageConverter)), SuppressMessage("Style", "SUO5000:MustBeConstructedByDependencyInjectionContainer", Justification = "<Pending>")]
    public class clsRoutePercentage
    {
        /// <summary>
        /// Both fields are 0 until set.
        /// </summary>
        private int _Distance;
        [Description("If the route distance is less than this value, then the percentage will be added to the route distance. If the value is less than 0, no value will be saved.")]
        public int Distance
        {
            get => _Distance;
            set => _Distance = value;
        }

        private int _Percentage;
        [Description("The percentage to be added to the route distance. If the value is less than 0, no value will be saved.")]
        public int Percentage
        {
            get => _Percentage;
            set => _Percentage = value;
        }
    }
}
