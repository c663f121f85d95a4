/*
 * Concrete certification subtype; adds no members to the shared base.
 */
namespace SelnoTix.AircraftEditor
{
    public class AircraftEditorAdequateCertification : AircraftEditorAircraftCertification
    {
    }
}
