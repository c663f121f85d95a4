namespace SelnoTix.Domain.Configurations.Adapters
{
    /// <summary>
    /// The printer settings of the flight log (portrait, landscape) and price offer printouts,
    /// under the names the PPS settings file and the web configuration use.
    /// </summary>
    public enum PPSPrinterSettingsCodes
    {
        PortraitPageWidth,
        PortraitPrinterPageWidthCharacters,
        PortraitPageLength,
        PortraitPageHeight,
        PortraitPrinterPageLengthLines,
        PortraitFontSize,
        PortraitPrinterFontSize,
        PortraitLeftMargin,
        PortraitMarginLeft,
        PortraitPrinterLeftMargin,
        LandscapePageWidth,
        LandscapePrinterPageWidthCharacters,
        LandscapePageLength,
        LandscapePageHeight,
        LandscapePrinterPageLengthLines,
        LandscapeFontSize,
        LandscapePrinterFontSize,
        LandscapeLeftMargin,
        LandscapeMarginLeft,
        LandscapePrinterLeftMargin,
        PriceOfferPageWidth,
        PriceOfferPrinterPageWidthCharacters,
        PriceOfferPageLength,
        PriceOfferPageHeight,
        PriceOfferPrinterPageLengthLines,
        PriceOfferFontSize,
        PriceOfferPrinterFontSize,
        PriceOfferLeftMargin,
        PriceOfferMarginLeft,
        PriceOfferPrinterLeftMargin
    }

    public interface IMPPSPrinterSettingsAdapter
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

    /// <summary>
    /// Which of the two data folders (A or B) holds the active data; NotAppliable when none is set.
    /// </summary>
    public enum DataVersion
    {
        NotAppliable,
        A,
        B
    }
}
