/*
 * Two-member equipment enum; A is zero, so it is the default.
 */
namespace SelnoTix.UIUtilities.ASEquipmentsSelector
{
    public enum EquipmentType
    {
        A,
        B,
    }
}
