/*
 * Exposes page width, page length, font size and left margin for the flight log portrait printer,
 * the flight log landscape printer and the price offer printer. Each property forwards to the
 * adapter passed to the constructor. Nothing is copied or cached, so every read goes to the
 * adapter and returns whatever it gives at that moment.
 */
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;

namespace SelnoTix.Domain.Configurations.Entity.Settings
{
    public class EPPSPrinterSettings : IEPPSPrinterSettings
    {
        /// <summary>
        /// Set once by the constructor and never replaced.
        /// </summary>
        private Adapters.IMPPSPrinterSettingsAdapter m_Adapter;

        /// <summary>
        /// The adapter is not null-checked. A null adapter only fails on the first property read,
        /// with NullReferenceException.
        /// </summary>
        public EPPSPrinterSettings(SelnoTix.Domain.Configurations.Adapters.IMPPSPrinterSettingsAdapter adapter)
        {
            m_Adapter = adapter;
        }


        public int FlightlogPrinterPortraitPageWidthCharacters => m_Adapter.FlightlogPrinterPortraitPageWidthCharacters;

        public int FlightlogPrinterPortraitPageLengthLines => m_Adapter.FlightlogPrinterPortraitPageLengthLines;

        public int FlightlogPrinterPortraitFontSize => m_Adapter.FlightlogPrinterPortraitFontSize;

        public int FlightlogPrinterPortraitLeftMargin => m_Adapter.FlightlogPrinterPortraitLeftMargin;

        public int FlightlogPrinterLandscapePageWidthCharacters => m_Adapter.FlightlogPrinterLandscapePageWidthCharacters;

        public int FlightlogPrinterLandscapePageLengthLines => m_Adapter.FlightlogPrinterLandscapePageLengthLines;

        public int FlightlogPrinterLandscapeFontSize => m_Adapter.FlightlogPrinterLandscapeFontSize;

        public int FlightlogPrinterLandscapeLeftMargin => m_Adapter.FlightlogPrinterLandscapeLeftMargin;

        public int PriceOfferPrinterPageWidthCharacters => m_Adapter.PriceOfferPrinterPageWidthCharacters;

        public int PriceOfferPrinterPageLengthLines => m_Adapter.PriceOfferPrinterPageLengthLines;

        public int PriceOfferPrinterFontSize => m_Adapter.PriceOfferPrinterFontSize;

        public int PriceOfferPrinterLeftMargin => m_Adapter.PriceOfferPrinterLeftMargin;
    }
}
