/*
 * Exposes read-only layout numbers for three print targets: the flight log in portrait, the flight
 * log in landscape, and the price offer. Each target has a page width in characters, a page length
 * in lines, a font size and a left margin.
 */
namespace SelnoTix.Domain.ASInterfaces.SettingsInterfaces
{
    public interface IEPPSPrinterSettings
    {
        int FlightlogPrinterPortraitPageWidthCharacters { get; }
        int FlightlogPrinterPortraitPageLengthLines { get; }
        int FlightlogPrinterPortraitFontSize { get; }
        int FlightlogPrinterPortraitLeftMargin { get; }
        int FlightlogPrinterLandscapePageWidthCharacters { get; }
        int FlightlogPrinterLandscapePageLengthLines { get; }
        int FlightlogPrinterLandscapeFontSize { get; }
        int FlightlogPrinterLandscapeLeftMargin { get; }
        int PriceOfferPrinterPageWidthCharacters { get; }
        int PriceOfferPrinterPageLengthLines { get; }
        int PriceOfferPrinterFontSize { get; }
        int PriceOfferPrinterLeftMargin { get; }
    }
}
