/*
 * Concrete certification subtype that adds nothing to the inherited name, emergency distance and
 * time.
 */
namespace SelnoTix.UIUtilities.AircraftViewer.AircraftData
{
    public class AircraftViewerAdequateCertification : AircraftViewerAircraftCertification
    {
    }
}
