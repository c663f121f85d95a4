/*
 * Loads each icon on demand from an embedded .ico resource named after the property.
 */
using System.Drawing;

namespace FastRouting.My.Resources
{
    /// <summary>
    /// The icons of the program (VB My.Resources), read from the .ico files embedded under
    /// FastRouting.Resources.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Builds the resource name, so "OneWayUp" gives FastRouting.Resources.OneWayUp.ico, and
        /// disposes the stream once the Icon is built.
        /// </summary>
        private static Icon Load(string name)
        {
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("FastRouting.Resources." + name + ".ico"))
            {
                return new Icon(stream);
            }
        }

        /// <summary>
        /// Every read creates a new Icon, which the caller then owns.
        /// </summary>
        internal static Icon FastRouting => Load("FastRouting");
        internal static Icon AirwayClosed => Load("AirwayClosed");
        internal static Icon OneWayDown => Load("OneWayDown");
        internal static Icon OneWayUp => Load("OneWayUp");
        internal static Icon OneWayLeft => Load("OneWayLeft");
        internal static Icon OneWayRight => Load("OneWayRight");
        internal static Icon OnewayEmpty => Load("OnewayEmpty");
    }
}
