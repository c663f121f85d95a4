using System.ComponentModel;

namespace Selnotix.Domain.Item18
{
    /// <summary>
    /// Declaration order sets rendering priority in RemarksContainer: the highest value comes
    /// first.
    /// </summary>
    public enum Item18Sources
    {
        [Description("User")]
        User = 0x00,

        [Description("Flight")]
        Flight = 0x01,

        [Description("Data editor")]
        DataEditor = 0x02,

        [Description("Aircraft")]
        Aircraft = 0x03,
    }
}
