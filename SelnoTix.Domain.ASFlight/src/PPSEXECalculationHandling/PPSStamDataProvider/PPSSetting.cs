/*
 * Wraps a code and a value as an IPPSSetting, so special settings and printer settings can be
 * handled together. The code is fixed at construction, while the value stays writable. The code
 * name and display name are looked up from the code on every read.
 */
using SelnoTix.Domain.ASFlight.PPSEXECalculationHandling;
using SelnoTix.Business.Configuration.Model;
using SelnoTix.Domain.Configurations.Adapters;

namespace SelnoTix.Business.Configuration.Providers.PPSStamDataProvider
{
    /// <summary>One special configuration setting for PPS.EXE, keyed by its code name.</summary>
    public class PPSSetting : IPPSSetting
    {
        public PPSSetting(StamDataFplVerCodes code, object value)
        {
            Code = code;
            Value = value;
        }

        public StamDataFplVerCodes Code { get; }
        /// <summary>
        /// The code name of a special setting comes from PPSStamDataSettingsHelper, not from the
        /// enum text.
        /// </summary>
        public string CodeName => PPSStamDataSettingsHelper.GetCodeName(Code);
        public string Name => PPSStamDataSettingCodesAndNames.GetSettingName(Code);
        public object Value { get; set; }
    }

    /// <summary>One printer page setting (width, height, font size, left margin) for PPS.EXE.</summary>
    public class PPSPrinterSetting : IPPSSetting
    {
        public PPSPrinterSetting(PPSPrinterSettingsCodes code, object value)
        {
            Code = code;
            Value = value;
        }

        public PPSPrinterSettingsCodes Code { get; }
        /// <summary>
        /// The code name of a printer setting is just the enum member's name.
        /// </summary>
        public string CodeName => Code.ToString();
        public string Name => PPSStamDataSettingCodesAndNames.GetSettingName(Code);
        public object Value { get; set; }
    }
}
