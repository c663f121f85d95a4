/*
 * Names the sources a remark entry can come from, each with a Description text for display;
 * RemarksContainer walks these values from highest to lowest to order its output, and keeps an
 * enable flag for each.
 */
using System.ComponentModel;

namespace Selnotix.Domain.Item18
{
    /// <summary>
    /// Declaration order sets rendering priority in RemarksContainer: the highest value comes
    /// first.
    /// </summary>
    public enum Item18Sources
    {
        /// <summary>
        /// User has the lowest value, 0x00, so its entries render last.
        /// </summary>
        [Description("User")]
        User = 0x00,

        [Description("Flight")]
        Flight = 0x01,

        [Description("Data editor")]
        DataEditor = 0x02,

        [Description("Aircraft")]
        Aircraft = 0x03,

        [Description("Request data")]
        RequestData = 0x04,

        [Description("Default PB")]
        DefaultPB = 0x05,

        [Description("Default PV3")]
        DefaultPV3 = 0x06,

        [Description("Default Aus")]
        DefaultAus = 0x07,

        [Description("ATC type adjustment")]
        ATCTypeAdjustment = 0x08,

        [Description("Default plan specific")]
        DefaultPlanSpecific = 0x09,

        [Description("Dispatch")]
        Dispatch = 0x0A,

        [Description("Applied calculation")]
        AppliedCalculation = 0x0B,

        [Description("Manual")]
        Manual = 0x0C,

        /// <summary>
        /// Any new member also needs a SourceEnabled entry in RemarksContainer, because ToString
        /// looks up every value there.
        /// </summary>
        [Description("Unspecified")]
        Unspecified = 0x0D,
    }
}
