/*
 * Groups nested enums under one class: most name column positions in data tables, as the region
 * title says, and the rest name route, criteria, SRS, ash concentration and load-method choices.
 * Members without explicit values count up from 0, and an explicit starting value shifts every
 * member after it.
 */
namespace PPSData.FastroutingData
{
    public class Enums
    {
        #region "Table Columns"

        public enum PaxInfoColumns
        {
            Id,
            Type,
            Text1,
            Text2,
            Lat,
            Lon
        }
        /// <summary>
        /// NAVColumns and NAVDataColumns share names but not order: Type is 6 here and 7 in
        /// NAVDataColumns, and Name is 8 here and 6 there, so the two are not interchangeable.
        /// </summary>
        public enum NAVColumns
        {
            Id,
            Icao,
            Freq,
            Lat,
            Lon,
            Var,
            Type,
            Awy,
            Name,
            Nummer,
            FIR,
            RVSMEnEx,
            MNPSEnEx,
            RecordId,
            Cycle,
            Area,
            MinFL,
            MaxFl,
            SubType,
            ContainsDigit
        }
        public enum NAVDataColumns
        {
            Id,
            Icao,
            Freq,
            Lat,
            Lon,
            Var,
            Name,
            Type,
            RecordId,
            Cycle,
            Area,
            Fir,
            Awy,
            Number,
            MinFl,
            MaxFl,
            SubType,
            ContainsDigit,
            RVSMEnEx,
            MNPSEnEx
        }
        /// <summary>
        /// AwySegmentColumns repeats AwyColumns from Id at 0 through CDR at 17, and AwyColumns adds
        /// RADId 18, CruiseTable 19, NavId 20 and RecordId 21.
        /// </summary>
        public enum AwyColumns
        {
            Id,
            PtId,
            Comp,
            MinFl,
            MaxFl,
            Mea,
            Curs,
            Oneway,
            Icao,
            Lat,
            Lon,
            Direction,
            FIR,
            Closed,
            Weekend,
            Number,
            RADString,
            CDR,
            RADId,
            CruiseTable,
            NavId,
            RecordId
        }
        public enum AwySegmentColumns
        {
            Id,
            PtId,
            Comp,
            MinFl,
            MaxFl,
            Mea,
            Curs,
            Oneway,
            Icao,
            Lat,
            Lon,
            Direction,
            FIR,
            Closed,
            Weekend,
            Number,
            RADString,
            CDR
        }
        /// <summary>
        /// Counts from Id at 0 to ValidTo at 18, with Monday to Sunday at 8 to 14.
        /// </summary>
        public enum CDRColumns
        {
            Id,
            Air_Route_Id,
            From_Point_Id,
            To_Point_Id,
            Min,
            Max,
            FS,
            Availability,
            Monday,
            Tuesday,
            Wednesday,
            Thursday,
            Friday,
            Saturday,
            Sunday,
            CDR_Cat,
            Route,
            ValidFrom,
            ValidTo
        }
        public enum StoredRouteType
        {
            Company,
            TELREREX,
            Resent,
            CFMU,
            USRoute,
            Standard
        }
        /// <summary>
        /// Starts at 1, so From is 1 and NotVia is 4. The default value 0 matches no member here,
        /// nor in SQLCriteriaType, SIDSTARAvlbColumns, UDWPColumns, UserAptColumns or
        /// NAVLoadMethod.
        /// </summary>
        public enum ViaNotViaColumns
        {
            From = 1,
            To,
            Via,
            NotVia
        }
        public enum SQLCriteriaType
        {
            SQL = 1,
            StoredProcedure
        }
        public enum SIDColumns
        {
            AptId,
            Rwy,
            Id,
            Dist
        }
        /// <summary>
        /// Starts at 4, giving Lat 5, Lon 6, FIR 7, SIDID 8 and NAVNumber 9, so the values continue
        /// after SIDColumns' 0 to 3 without overlap; STARPointColumns does the same after
        /// STARColumns.
        /// </summary>
        public enum SIDPointColumns
        {
            Id = 4,
            Lat,
            Lon,
            FIR,
            SIDID,
            NAVNumber
        }
        public enum STARColumns
        {
            AptId,
            Rwy,
            Id,
            Dist
        }
        public enum STARPointColumns
        {
            Id = 4,
            Lat,
            Lon,
            FIR,
            STARID,
            NAVNumber
        }
        /// <summary>
        /// Runs from Toa at 1 to Remarks at 11.
        /// </summary>
        public enum SIDSTARAvlbColumns
        {
            Toa = 1,
            AptID,
            SIDSTARId,
            PtId,
            Open,
            FromToAPT,
            Rwy,
            DOW,
            ValidFrom,
            ValidTo,
            Remarks
        }

        /// <summary>
        /// Runs from ID at 1 to Remark at 10, while UserAptColumns below runs from ID at 1 to
        /// Remark at 9.
        /// </summary>
        public enum UDWPColumns
        {
            ID = 1,
            FIR,
            Freq,
            Lat,
            Lon,
            Var,
            Type,
            Name,
            NotInUse,
            Remark
        }

        public enum UserAptColumns
        {
            ID = 1,
            Name,
            Lat,
            Lon,
            Var,
            Elev,
            RwyL,
            Iata,
            Remark
        }

        public enum AptColumns
        {
            Id,
            Iata,
            Lat,
            Lon,
            Var,
            Name,
            Elev,
            RwyL,
            FIR,
            IFR,
            AirportOfEntry
        }

        public enum SRSType
        {
            SRS,
            RAD,
            NAT
        }

        public enum VulcAshConcentrationType {
            High,
            Medium,
            Low
        }

        /// <summary>
        /// Runs from Binary at 1 up to CSV at 5.
        /// </summary>
        public enum NAVLoadMethod
        {
            Binary = 1,
            Serialized,
            Vista,
            SQLExpress,
            CSV
        }
        #endregion
    }
}
