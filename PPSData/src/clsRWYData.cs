/*
 * Holds one runway record with airport id, runway id, coordinates, ICAO code, length and bearing,
 * and a clsPosition built from the coordinates at construction.
 */
using SelnoTix.Legacy.Navigation;
using System;

namespace PPSData
{
    public class clsRwyData
    {
        public clsPosition Position { get; set; }
        public string AptId { get; set; }
        public string ID { get; set; }
        public float Lat { get; set; }
        public float Lon { get; set; }
        public string Icao { get; set; }
        public int Length { get; set; }
        public int Bearing { get; set; }

        public clsRwyData(string AptId, string Id, float Lat, float Lon, string Icao, int Length, int Bearing)
        {
            Initialize(AptId, Id, Lat, Lon, Icao, Length, Bearing);
        }

        /// <summary>
        /// Each value is assigned once. Position is built from Lat and Lon here, so setting Lat or
        /// Lon later does not change Position; a failure is rethrown wrapped with the class name.
        /// </summary>
        private void Initialize(string AptId, string Id, float Lat, float Lon, string Icao, int Length, int Bearing)
        {
            try
            {
                this.AptId = AptId;
                this.ID = Id;
                this.Lat = Lat;
                this.Lon = Lon;
                Position = new clsPosition(this.Lat, this.Lon);
                this.Icao = Icao;
                this.Length = Length;
                this.Bearing = Bearing;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsRWYData", ex);
            }
        }
    }
}
