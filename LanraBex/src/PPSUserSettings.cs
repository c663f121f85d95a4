/*
 * Keeps per-user layout values for a control panel window and a flight list column width in .NET
 * application settings. Each property reads and writes the base-class indexer under its own name.
 */
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

namespace LanraBex
{
    /// <summary>
    /// The base class finds the four attributed properties by reflection. Changes stay in memory
    /// until Save is called on an instance.
    /// </summary>
    public class PPSUserSettings : ApplicationSettingsBase
    {
        [UserScopedSettingAttribute(), DefaultSettingValueAttribute("200")]
        public int FrmFlightlistRouteColumnWidth
        {
            get
            {
                // The string key must match the property name exactly, because the indexer looks
                // settings up by name and throws on an unknown one.
                return (int)(this["FrmFlightlistRouteColumnWidth"]);
            }
            set
            {
                this["FrmFlightlistRouteColumnWidth"] = (int)value;
            }
        }

        /// <summary>
        /// The default text goes through the Point type converter, so the panel starts at X=100,
        /// Y=100 until a saved value exists.
        /// </summary>
        [UserScopedSettingAttribute(), DefaultSettingValueAttribute("100,100")]
        public Point PPSControlPanelLocation
        {
            get
            {
                return ((Point)(this["PPSControlPanelLocation"]));
            }
            set
            {
                this["PPSControlPanelLocation"] = (Point)value;
            }
        }

        [UserScopedSettingAttribute(), DefaultSettingValueAttribute("1000,800")]
        public Size PPSControlPanelSize
        {
            get
            {
                return ((Size)(this["PPSControlPanelSize"]));
            }
            set
            {
                this["PPSControlPanelSize"] = (Size)value;
            }
        }

        /// <summary>
        /// The default string parses to FormWindowState.Normal.
        /// </summary>
        [UserScopedSettingAttribute(), DefaultSettingValueAttribute("Normal")]
        public FormWindowState PPSControlPanelWindowState
        {
            get
            {
                return (FormWindowState)(this["PPSControlPanelWindowState"]);
            }
            set
            {
                this["PPSControlPanelWindowState"] = (FormWindowState)value;
            }
        }
    }
}
