/*
 * Names the contact and remark fields kept for the ground services at a stop, with a general
 * Remarks entry at the end.
 */
namespace AircraftFoundation
{
    public enum PPSInfoCategory
    {
        /// <summary>
        /// Each service has exactly four entries in the fixed order Name, Phone, Fax, Remark.
        /// </summary>
        HandlingName, HandlingPhone, HandlingFax, HandlingRemark,
        AISName, AISPhone, AISFax, AISRemark,
        METName, METPhone, METFax, METRemark,
        CateringName, CateringPhone, CateringFax, CateringRemark,
        MaintenanceName, MaintenancePhone, MaintenanceFax, MaintenanceRemark,
        FuelName, FuelPhone, FuelFax, FuelRemark,
        Hotel1Name, Hotel1Phone, Hotel1Fax, Hotel1Remark,
        Hotel2Name, Hotel2Phone, Hotel2Fax, Hotel2Remark,
        CustomsName, CustomsPhone, CustomsFax, CustomsRemark,
        Remarks
    }

}
