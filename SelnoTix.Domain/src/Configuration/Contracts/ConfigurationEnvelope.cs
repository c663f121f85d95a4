using System;

namespace SelnoTix.Configuration.Contracts
{
    /// <summary>
    /// A web configuration as delivered in JSON: the configuration object and when it was last
    /// changed.
    /// </summary>
    public class ConfigurationEnvelope<T>
    {
        public DateTime TimeStamp { get; set; }
        public T Configuration { get; set; }
    }
}

namespace SelnoTix.Configuration.Contracts.PPS.Printer
{
    /// <summary>
    /// The page layout of one printout.
    /// </summary>
    public class PrinterContract
    {
        public int PageWidthChar { get; set; }
        public int PageLengthLines { get; set; }
        public int FontSize { get; set; }
        public int MarginLeft { get; set; }
    }

    public class PrinterSettingsContract
    {
        public PrinterContract LandscapePrinter { get; set; }
        public PrinterContract PortraitPrinter { get; set; }
        public PrinterContract PriceOfferPrinter { get; set; }
    }
}
