/*
 * Plain data pair: an ETOPS distance and its minutes text.
 */
namespace PPSData
{
    public class EtopsCertification
    {
        public int Distance;

        public string Minutes = "";
    }
}
