using System.Collections.Generic;

namespace SelnoTix.Foundation.ASPDFCreator
{
    /// <summary>The part of the load sheet a text item is printed in.</summary>
    public enum MBDocumentPart
    {
        BODY_GENERAL_INFORM,
        BODY_CREW,
        BODY_AUTHORIZATION
    }

    /// <summary>A labelled text line of the load sheet (aircraft, flight, airports, crew, signature).</summary>
    public class LoadSheetBasicItem
    {
        public string ItemID { get; set; }
        public string ItemValue { get; set; }
        public string UserFriendlyText { get; set; }
        public MBDocumentPart Location { get; set; }
    }

    /// <summary>A row of the mass table: actual mass, its limit and the centre of gravity, with last-minute-change columns.</summary>
    public class LoadSheetMassItem
    {
        public string ItemID { get; set; }
        public string UserFriendlyText { get; set; }
        public string ActualValue { get; set; }
        public string LimitValue { get; set; }
        public string CgValue { get; set; }
        public string LmcValue { get; set; }
        public string CgLmcValue { get; set; }
    }

    /// <summary>One compartment or tank of a load distribution table: its mass and amount (seats, ballast).</summary>
    public class LoadDistributionItem
    {
        public string ItemID { get; set; }
        public string MassValue { get; set; }
        public string Amount { get; set; }
    }

    /// <summary>A load distribution table (crew, pax, payload or fuel) with its totals; tables print by DisplayOrder.</summary>
    public class LoadDistributionItemCollection
    {
        public string CollectionID { get; set; }
        public List<LoadDistributionItem> AllItems { get; set; }
        public string TotalAmount { get; set; }
        public string TotalMass { get; set; }
        public int DisplayOrder { get; set; }
    }
}
