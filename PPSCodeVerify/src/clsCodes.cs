/*
 * Plain record of a customer's licence data, similar to CodesType but built from auto-properties,
 * and with PPSNAME added. The constructor stamps CreatedDate with the current UTC time.
 * clsUsercode uses it as its Header.
 */
using System;
using System.Collections.Generic;

namespace PPSCodeVerify
{
    public class clsCodes
    {
        #region Properties
        /// <summary>
        /// The list and both strings start empty rather than null, so callers can append to them at
        /// once.
        /// </summary>
        public List<int> Codes { get; set; } = new List<int>();
        public string AreaCode { get; set; } = string.Empty;
        public string TreeLetterCode { get; set; } = string.Empty;
        private bool _Metar = false;
        private bool _SurfaceWeather = false;
        public int MaxWeight { get; set; }//maximum weight restricted by the operator
        public int MaxWeightServiceProvider { get; set; }//maximum weight that service provider can process
        public bool ACUKWIK { get; set; }//acukwik data valid
        public bool TELREREX_SMS { get; set; }//telrerex valid
        public bool TELREREX { get; set; }//telrerex valid
        public bool PriceCalc { get; set; }//price calc valid
        public bool FBO { get; set; }//FBO valid
        public bool ADS { get; set; }//ADS valid
        public bool NOTAM { get; set; }//NOTAM valid
        public bool Brarafen { get; set; }//brarafen valid
        public bool Overflight { get; set; }//overflights valid
        public bool EROPSETOPS { get; set; }//eropsetops valid
        public bool RECALC { get; set; }//recalc valid
        public DateTime CreatedDate { get; set; }//created date
        public bool ScheduleFlightPlanning { get; set; }
        public bool MissionManager { get; set; }
        public string GeoCoverage { get; set; } = string.Empty;
        public string PPSNAME { get; set; }
        #endregion
        /// <summary>
        /// Sets CreatedDate to UTC now. PPSNAME stays null until assigned.
        /// </summary>
        public clsCodes()
        {
            CreatedDate = DateTime.UtcNow;
        }
    }
}
