/*
 * Turns a web configuration envelope into a fixed lookup of twelve printer values, four each for
 * the landscape, portrait and price offer printers, keyed by PPSPrinterSettingsCodes. The
 * constructor rejects a null configuration, creates the table, and fills it once from the JSON
 * body along with TimeStamp. After that, callers can only read values through GetValue, which
 * throws instead of returning a default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelnoTix.Configuration.Contracts;
using SelnoTix.Configuration.Contracts.PPS;
using SelnoTix.Configuration.Contracts.PPS.Printer;
using SelnoTix.Domain.Configurations.Adapters;
using SelnoTix.Foundation.BeldeZa.Interfaces.WebConfigurations;
using Newtonsoft.Json;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    /// <summary>
    /// Wrapping of the printer settings contract (PPS object)
    /// </summary>
    internal class WebPrinterSettings
    {
        #region Construction
        public WebPrinterSettings(IWebConfigurationWithEnvelope configuration)
        {
            if (configuration == null)
            {
                throw new ArgumentException("Configuration object is missing (null)");
            }
            // Must exist before Initialize runs, because Initialize adds straight into it.
            SettingsValues = new Dictionary<PPSPrinterSettingsCodes, int>();
            Initialize(configuration);
        }
        #endregion


        #region Filling out the dictionary from the contract
        private void Initialize(IWebConfigurationWithEnvelope configuration)
        {
            // Body must be JSON for a ConfigurationEnvelope of PrinterSettingsContract; the
            // envelope supplies both the printer sections and TimeStamp. All three printer
            // sections must be present, because each one is dereferenced without a null check.
            var configurationResult = JsonConvert.DeserializeObject<ConfigurationEnvelope<PrinterSettingsContract>>(configuration.Body);
            var printerSettings = configurationResult.Configuration;

            //Landscape printer
            SettingsValues.Add(PPSPrinterSettingsCodes.LandscapePrinterPageWidthCharacters, printerSettings.LandscapePrinter.PageWidthChar);
            // Dictionary.Add throws on a repeated key, so each code can appear only once. The
            // twelve codes added here are all different.
            SettingsValues.Add(PPSPrinterSettingsCodes.LandscapePrinterPageLengthLines, printerSettings.LandscapePrinter.PageLengthLines);
            SettingsValues.Add(PPSPrinterSettingsCodes.LandscapePrinterFontSize, printerSettings.LandscapePrinter.FontSize);
            SettingsValues.Add(PPSPrinterSettingsCodes.LandscapePrinterLeftMargin, printerSettings.LandscapePrinter.MarginLeft);

            //Portrait printer
            SettingsValues.Add(PPSPrinterSettingsCodes.PortraitPrinterPageWidthCharacters, printerSettings.PortraitPrinter.PageWidthChar);
            SettingsValues.Add(PPSPrinterSettingsCodes.PortraitPrinterPageLengthLines, printerSettings.PortraitPrinter.PageLengthLines);
            SettingsValues.Add(PPSPrinterSettingsCodes.PortraitPrinterFontSize, printerSettings.PortraitPrinter.FontSize);
            SettingsValues.Add(PPSPrinterSettingsCodes.PortraitPrinterLeftMargin, printerSettings.PortraitPrinter.MarginLeft);

            //Price offer printer
            SettingsValues.Add(PPSPrinterSettingsCodes.PriceOfferPrinterPageWidthCharacters, printerSettings.PriceOfferPrinter.PageWidthChar);
            SettingsValues.Add(PPSPrinterSettingsCodes.PriceOfferPrinterPageLengthLines, printerSettings.PriceOfferPrinter.PageLengthLines);
            SettingsValues.Add(PPSPrinterSettingsCodes.PriceOfferPrinterFontSize, printerSettings.PriceOfferPrinter.FontSize);
            SettingsValues.Add(PPSPrinterSettingsCodes.PriceOfferPrinterLeftMargin, printerSettings.PriceOfferPrinter.MarginLeft);

            //Last updated 
            TimeStamp = configurationResult.TimeStamp;
        }
        #endregion


        #region Properties
        /// <summary>
        /// Set once in Initialize from the envelope's TimeStamp, not from the local clock.
        /// </summary>
        public DateTime TimeStamp { get; private set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Throws ApplicationException for an empty table or an unknown code instead of returning
        /// 0, so a missing setting cannot pass for a zero value. For example,
        /// PortraitPrinterFontSize returns the PortraitPrinter.FontSize read from the JSON.
        /// </summary>
        public int GetValue(PPSPrinterSettingsCodes printerSettingsCode)
        {
            if (SettingsValues == null || !SettingsValues.Any())
            {
                throw new ApplicationException("Printer settings have not been initialized (null or no values)");
            }
            if (!SettingsValues.ContainsKey(printerSettingsCode))
            {
                throw new ApplicationException("Printer settings does not contain the requested key");
            }
            return SettingsValues[printerSettingsCode];
        }
        #endregion

        #region Internal lookup
        /// <summary>
        /// Private and get-only, and filled only by Initialize.
        /// </summary>
        private Dictionary<PPSPrinterSettingsCodes, int> SettingsValues { get; }
        #endregion
    }
}
