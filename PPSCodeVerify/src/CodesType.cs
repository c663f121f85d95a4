/*
 * Holds one customer's licence data: the price list IDs, area and coverage strings, weight limits
 * and one on/off flag per licensed module. Verify builds a fresh instance from the customer code
 * service, writes it to an XML cache file with XmlSerializer, and reads it back on later runs.
 * CreatedDate records when the data was fetched, and Verify uses it to decide whether the cache is
 * still current. Every member is a plain get/set pair over a private field. The only logic is in
 * the defaults and in the constructor's timestamp.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace PPSCodeVerify
{
    /// <summary>
    /// XmlSerializer ignores this attribute. It serializes the public read/write properties and
    /// needs the public parameterless constructor below, so a new property is cached only if it has
    /// both a getter and a setter.
    /// </summary>
    [Serializable]
    public class CodesType
    {
        private bool _Metar = false;
        private bool _SurfaceWeather = false;
        /// <summary>
        /// Starts as an empty list so Verify can Add to a fresh instance without creating one
        /// first.
        /// </summary>
        private List<int> _Codes = new List<int>();
        /// <summary>
        /// Starts empty so Verify can concatenate area codes onto it directly.
        /// </summary>
        private string _Areacode = string.Empty;
        /// <summary>
        /// An empty string means "not set yet". Verify checks Length == 0 before copying the
        /// service value in.
        /// </summary>
        private string _TreeLetterCode = string.Empty;

        /// <summary>
        /// Both weights start at 0. Verify only ever raises them to the largest MaxWeight found
        /// among the matching entries.
        /// </summary>
        private int _MaxWeight;//maximum weight restricted by the operator
        private int _MaxWeightServiceProvider;//maximum weight that service provider can process

        /// <summary>
        /// This field backs the public TELREREX property. There is no separate _TELREREX field.
        /// </summary>
        private bool _AmexyValid;
        private bool _TELREREX_SMS;
        private bool _PriceCalc;
        private bool _FBO;
        private bool _ADS;
        private bool _NOTAM;
        private bool _Brarafen;
        private bool _EROPSETOPS;
        private bool _ACUKWIK;
        private bool _OVERFLIGHT;
        private bool _RECALC;
        /// <summary>
        /// Assigned in the constructor and then overwritten by the stored value when the object is
        /// deserialized.
        /// </summary>
        private DateTime _CreatedDate;

        private bool _ScheduleFlightPlanning;
        private bool _MissionManager;
        private bool _APGRunwayAnalysis;
        private bool _FlightAgenda;
        private bool _CountryBorderIntersections;
        private bool _RaimPrediction;
        private bool _ICAOFlightPlanning;
        private bool _RouteOptimization;
        private bool _WSIFusionIntegration;
        private bool _AeroDataRunwayAnalysis;
        private bool _AeroDataDriftdown;
        private bool _AutoDispatch;
        private bool _RunwayToRunway;
        private int _CustomerID;
        private bool _RiskAssessment;
        /// <summary>
        /// Starts empty. Verify appends the area code of each role-4 entry with no separator.
        /// </summary>
        private string _GeoCoverage = string.Empty;
        
        public int CustomerID
        {
            get
            {
                return this._CustomerID;
            }
            set
            {
                this._CustomerID = value;
            }
        }
        /// <summary>
        /// Receives every PriceListID from the service in service order. Duplicates are kept,
        /// because Verify adds without checking.
        /// </summary>
        public List<int> Codes
        {
            get
            {
                return this._Codes;
            }
            set
            {
                this._Codes = value;
            }
        }
        /// <summary>
        /// This is a concatenation of the area codes of all entries, whatever their role. For
        /// example, "EU" then "NA" gives "EUNA".
        /// </summary>
        public string AreaCode
        {
            get
            {
                return this._Areacode;
            }
            set
            {
                _Areacode = value;
            }
        }
        public string TreeLetterCode
        {
            get
            {
                return this._TreeLetterCode;
            }
            set
            {
                _TreeLetterCode = value;
            }
        }
        public int MaxWeight
        {
            get
            {
                return _MaxWeight;
            }
            set
            {
                _MaxWeight = value;
            }
        }
        public int MaxWeightServiceProvider
        {
            get
            {
                return _MaxWeightServiceProvider;
            }
            set
            {
                _MaxWeightServiceProvider = value;
            }
        }
        public bool ACUKWIK
        {
            get
            {
                return _ACUKWIK;
            }
            set
            {
                _ACUKWIK = value;
            }
        }
        public bool TELREREX_SMS
        {
            get
            {
                return _TELREREX_SMS;
            }
            set
            {
                _TELREREX_SMS = value;
            }
        }
        /// <summary>
        /// Reads and writes _AmexyValid. The XML element is still named TELREREX, because
        /// XmlSerializer uses the property name.
        /// </summary>
        public bool TELREREX
        {
            get
            {
                return _AmexyValid;
            }
            set
            {
                _AmexyValid = value;
            }
        }
        public string GeoCoverage
        {
            get
            {
                return this._GeoCoverage;
            }
            set
            {
                this._GeoCoverage = value;
            }
        }
        public bool PriceCalc
        {
            get
            {
                return _PriceCalc;
            }
            set
            {
                _PriceCalc = value;
            }
        }
        public bool FBO
        {
            get
            {
                return _FBO;
            }
            set
            {
                _FBO = value;
            }
        }
        public bool ADS
        {
            get
            {
                return _ADS;
            }
            set
            {
                _ADS = value;
            }
        }
        public bool NOTAM
        {
            get
            {
                return _NOTAM;
            }
            set
            {
                _NOTAM = value;
            }
        }
        public bool Brarafen
        {
            get
            {
                return _Brarafen;
            }
            set
            {
                _Brarafen = value;
            }
        }

        public bool Overflight
        {
            get
            {
                return _OVERFLIGHT;
            }
            set
            {
                _OVERFLIGHT = value;
            }
        }
        public bool EROPSETOPS
        {
            get
            {
                return _EROPSETOPS;
            }
            set
            {
                _EROPSETOPS = value;
            }
        }
        public bool RECALC
        {
            get
            {
                return _RECALC;
            }
            set
            {
                _RECALC = value;
            }
        }
        /// <summary>
        /// Serialized with the other data. Verify compares only its UTC calendar date with today's
        /// UTC date, so the time of day does not affect whether the cache is reused.
        /// </summary>
        public DateTime CreatedDate
        {
            get
            {
                return _CreatedDate;
            }
            set
            {
                _CreatedDate = value;
            }
        }

        /// <summary>
        /// Determines customer right to do flight planning schedule
        /// true==allowed to use it
        /// false==not allowed to use it
        /// </summary>
        public bool ScheduleFlightPlanning
        {
            get
            {
                return _ScheduleFlightPlanning;
            }
            set
            {
                _ScheduleFlightPlanning = value;
            }
        }
        public bool MissionManager
        {
            get
            {
                return _MissionManager;
            }
            set
            {
                _MissionManager = value;
            }
        }
        public bool APGRunwayAnalysis
        {
            get
            {
                return _APGRunwayAnalysis;
            }
            set
            {
                _APGRunwayAnalysis = value;
            }
        }
        public bool FlightAgenda
        {
            get
            {
                return _FlightAgenda;
            }
            set
            {
                _FlightAgenda = value;
            }
        }

        public bool CountryBorderIntersections
        {
            get
            {
                return _CountryBorderIntersections;
            }
            set
            {
                _CountryBorderIntersections = value;
            }
        }

        public bool RaimPrediction
        {
            get
            {
                return _RaimPrediction;
            }
            set
            {
                _RaimPrediction = value;
            }
        }

        public bool ICAOFlightPlanning
        {
            get
            {
                return _ICAOFlightPlanning;
            }
            set
            {
                _ICAOFlightPlanning = value;
            }
        }

        public bool RouteOptimization
        {
            get
            {
                return _RouteOptimization;
            }
            set
            {
                _RouteOptimization = value;
            }
        }

        public bool WSIFusionIntegration
        {
            get
            {
                return _WSIFusionIntegration;
            }
            set
            {
                _WSIFusionIntegration = value;
            }
        }
        public bool AeroDataRunwayAnalysis
        {
            get
            {
                return _AeroDataRunwayAnalysis;
            }
            set
            {
                _AeroDataRunwayAnalysis = value;
            }
        }

        public bool AeroDataDriftdown
        {
            get
            {
                return _AeroDataDriftdown;
            }
            set
            {
                _AeroDataDriftdown = value;
            }
        }

        public bool AutoDispatch
        {
            get
            {
                return _AutoDispatch;
            }
            set
            {
                _AutoDispatch = value;
            }
        }

        public bool RunwayToRunway
        {
            get
            {
                return _RunwayToRunway;
            }
            set
            {
                _RunwayToRunway = value;
            }
        }
        public bool RiskAssessment
        {
            get
            {
                return _RiskAssessment;
            }
            set
            {
                _RiskAssessment = value;
            }
        }

        /// <summary>
        /// Stamps the creation time in UTC. During deserialization XmlSerializer runs this first
        /// and then assigns the stored CreatedDate, so a loaded object carries the date it was
        /// originally fetched.
        /// </summary>
        public CodesType()
        {
            this._CreatedDate = DateTime.UtcNow;
        }
    }
}
