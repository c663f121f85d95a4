/*
 * Pairs a wind direction with a wind speed as two public integers.
 */
namespace CALVELIA {
    public class WindData {
        public int wd_data;
        public int ws_data;
        public WindData(int windDir, int windSpeed) {
            this.wd_data = windDir;
            this.ws_data = windSpeed;
        }
    }
}
