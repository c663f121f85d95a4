/*
 * Holds one CDR record for a route segment: validity dates, levels, category and an availability
 * pattern for each weekday. The constructor stores each weekday's pattern text. The Monday to
 * Sunday properties lazily turn that text into a clsAvailability covering 24 hours from today's
 * midnight. GetState reads the pattern for an estimated time's weekday and reports the state
 * around that time. ApplyCRAM writes a clsCRAMData time window into one or two of those day
 * objects. Clone rebuilds a record from the stored text, so changes made to the day objects are
 * not carried over.
 */
using System;
using System.Data;
using System.Text;
using Availability;
using SelnoTix.Legacy.Navigation;
using Microsoft.VisualBasic;

namespace SelnoTix.Legacy.NavItems
{
    public class clsCDRData
    {
        #region Private Members
        private bool pOutsideValPeriod = false;
        private string pCDR_Cat;
        private clsAvailability pMonday;
        private clsAvailability pTuesday;
        private clsAvailability pWednesday;
        private clsAvailability pThursday;
        private clsAvailability pFriday;
        private clsAvailability pSaturday;
        private clsAvailability pSunday;
        /// <summary>
        /// Raw per-day pattern text from the constructor. It is read only when the matching day
        /// property is first accessed, and by Clone.
        /// </summary>
        private string pstrMonday;
        private string pstrTuesday;
        private string pstrWednesday;
        private string pstrThursday;
        private string pstrFriday;
        private string pstrSaturday;
        private string pstrSunday;
        #endregion

        #region Properties

        public string Air_Route_Id { get; set; }
        public string From_Point_Id { get; set; }
        public string To_Point_Id { get; set; }
        public DateTime WEF { get; set; }
        public string WEFTime { get; set; }
        public DateTime UNT { get; set; }
        public string UNTTime { get; set; }
        public int Min { get; set; }
        public int Max { get; set; }
        public int Prior_Seq { get; set; }

        /// <summary>
        /// Setting the category also sets DefaultAvail: "1" gives Open, "2" Available, "3"
        /// NoAvailability, and null or any other text Undefined. Setting DefaultAvail directly
        /// afterwards overrides this until the category is set again.
        /// </summary>
        public string CDR_Cat
        {
            get
            {
                return pCDR_Cat;
            }
            set
            {
                pCDR_Cat = value;
                switch (pCDR_Cat ?? "")
                {
                    case "1":
                        DefaultAvail = AvailType.Open;
                        break;
                    case "2":
                        DefaultAvail = AvailType.Available;
                        break;
                    case "3":
                        DefaultAvail = AvailType.NoAvailability;
                        break;
                    default:
                        DefaultAvail = AvailType.Undefined;
                        break;
                }
            }
        }
        public string FS { get; set; }
        public AvailType DefaultAvail { get; set; }
        public clsAvailability Availability { get; set; }
        public DateTime Dato { get; set; }

        /// <summary>
        /// Created on first read, not in the constructor, so its window is the date on which it is
        /// first read. Later reads reuse that object even after midnight. Assigning a value
        /// replaces the cached object. The other six day properties follow the same rule.
        /// </summary>
        public clsAvailability Monday
        {
            get
            {
                if (pMonday == null)
                {
                    pMonday = new clsAvailability(DateTime.Today, DateTime.Today.AddHours(24.0), pstrMonday);
                }
                return pMonday;
            }
            set
            {
                pMonday = value;
            }
        }

        public clsAvailability Tuesday
        {
            get
            {
                if (pTuesday == null)
                {
                    pTuesday = new clsAvailability(DateTime.Today, DateTime.Today.AddHours(24.0), pstrTuesday);
                }
                return pTuesday;
            }
            set
            {
                pTuesday = value;
            }
        }

        public clsAvailability Wednesday
        {
            get
            {
                if (pWednesday == null)
                {
                    pWednesday = new clsAvailability(DateTime.Today, DateTime.Today.AddHours(24.0), pstrWednesday);
                }
                return pWednesday;
            }
            set
            {
                pWednesday = value;
            }
        }
        public clsAvailability Thursday
        {
            get
            {
                if (pThursday == null)
                {
                    pThursday = new clsAvailability(DateTime.Today, DateTime.Today.AddHours(24.0), pstrThursday);
                }
                return pThursday;
            }
            set
            {
                pThursday = value;
            }
        }

        public clsAvailability Friday
        {
            get
            {
                if (pFriday == null)
                {
                    pFriday = new clsAvailability(DateTime.Today, DateTime.Today.AddHours(24.0), pstrFriday);
                }
                return pFriday;
            }
            set
            {
                pFriday = value;
            }
        }

        public clsAvailability Saturday
        {
            get
            {
                if (pSaturday == null)
                {
                    pSaturday = new clsAvailability(DateTime.Today, DateTime.Today.AddHours(24.0), pstrSaturday);
                }
                return pSaturday;
            }
            set
            {
                pSaturday = value;
            }
        }

        public clsAvailability Sunday
        {
            get
            {
                if (pSunday == null)
                {
                    pSunday = new clsAvailability(DateTime.Today, DateTime.Today.AddHours(24.0), pstrSunday);
                }
                return pSunday;
            }
            set
            {
                pSunday = value;
            }
        }
        public clsPosition FromPos { get; set; }
        public clsPosition ToPos { get; set; }
        public string Route { get; set; }
        public int FromPointId { get; set; }
        public int ToPointId { get; set; }

        #endregion


        #region Constructor
        public clsCDRData()
        {
        }

        public clsCDRData(string Air_Route_Id, string From_Point_Id, string To_Point_Id, int Min, int Max, string FS, string CDR_Cat, string Monday, string Tuesday, string Wednesday, string Thursday, string Friday, string Saturday, string Sunday, DateTime WEF, DateTime UNT, string Route)
            : this()
        {
            Initialize(Air_Route_Id, From_Point_Id, To_Point_Id, Min, Max, FS, CDR_Cat, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday, Sunday, WEF, UNT, Route);
        }

        private void Initialize(string Air_Route_Id, string From_Point_Id, string To_Point_Id, int Min, int Max, string FS, string CDR_Cat, string Monday, string Tuesday, string Wednesday, string Thursday, string Friday, string Saturday, string Sunday, DateTime WEF, DateTime UNT, string Route)
        {
            try
            {
                this.Air_Route_Id = Air_Route_Id;
                this.From_Point_Id = From_Point_Id;
                this.To_Point_Id = To_Point_Id;
                this.Min = Min;
                this.Max = Max;
                this.FS = FS;
                // Assigned through the property so that DefaultAvail is derived from it.
                this.CDR_Cat = CDR_Cat;
                // Only the text is stored; no clsAvailability is built until a day property is
                // read.
                this.pstrMonday = Monday;
                this.pstrTuesday = Tuesday;
                this.pstrWednesday = Wednesday;
                this.pstrThursday = Thursday;
                this.pstrFriday = Friday;
                this.pstrSaturday = Saturday;
                this.pstrSunday = Sunday;
                this.WEF = WEF;
                this.UNT = UNT;
                this.Route = Route;
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsCDRData", ex);
            }

        }
        #endregion

        #region Functions
        /// <summary>
        /// Returns the pattern character for the slots that end within 20 minutes either side of
        /// ETO, or an empty string when no slot matches.
        /// </summary>
        public string GetState(DateTime ETO)
        {
            char[] openstr = null;
            DateTime startDate;
            DateTime stopDate;
            long periodSeconds;
            double dvlper;
            long ETOsec;
            long ETOsecM;
            int durationMin = 20;
            string tmpstr = "";

            try
            {
                // Uses the text form of that weekday's clsAvailability, read as one character per
                // equal slot of the day.
                switch (ETO.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        openstr = Monday.ToString().ToCharArray();
                        break;
                    case DayOfWeek.Tuesday:
                        openstr = Tuesday.ToString().ToCharArray();
                        break;
                    case DayOfWeek.Wednesday:
                        openstr = Wednesday.ToString().ToCharArray();
                        break;
                    case DayOfWeek.Thursday:
                        openstr = Thursday.ToString().ToCharArray();
                        break;
                    case DayOfWeek.Friday:
                        openstr = Friday.ToString().ToCharArray();
                        break;
                    case DayOfWeek.Saturday:
                        openstr = Saturday.ToString().ToCharArray();
                        break;
                    case DayOfWeek.Sunday:
                        openstr = Sunday.ToString().ToCharArray();
                        break;
                }

                startDate = new DateTime(ETO.Year, ETO.Month, ETO.Day);
                stopDate = startDate.AddHours(24);

                // A whole day is 86400 seconds, so each slot spans 86400 divided by the pattern
                // length: 96 characters give 900-second slots. An empty pattern means the loop
                // below never runs, so the result is empty.
                periodSeconds = DateAndTime.DateDiff(DateInterval.Second, startDate, stopDate, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
                dvlper = (double)periodSeconds / (double)openstr.Length;

                // ETOsec and ETOsecM are the window bounds, ETO minus and plus durationMin, in
                // seconds from ETO's midnight. Near midnight ETOsec goes negative or ETOsecM
                // exceeds 86400, and only this day's slots are checked.
                ETOsec = DateAndTime.DateDiff(DateInterval.Second, startDate, ETO.AddMinutes(-durationMin), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);
                ETOsecM = DateAndTime.DateDiff(DateInterval.Second, startDate, ETO.AddMinutes(durationMin), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1);


                // Slot i ends at i*dvlper seconds and is checked when that end lies inside the
                // window. Trace for ETO 10:00 with 96 slots: the window is 34800 to 37200, so
                // slots 39, 40 and 41 (ending at 35100, 36000 and 36900) are read.
                for (long i = 1; i <= openstr.Length; i++)
                {
                    if (i * dvlper >= ETOsec & i * dvlper <= ETOsecM)
                    {
                        // The digits '0' to '5' are tested. '0' and '1' are remembered but
                        // scanning goes on, so a later slot overwrites them; '2' to '5' stop the
                        // scan at once. With slots "1", "0", "1" the result is "1"; with "1", "3",
                        // "0" it is "3". Any other character leaves the result unchanged.
                        if (openstr[(int)(i - 1)] == (char)48)
                        {
                            tmpstr = "0";
                        }
                        else if (openstr[(int)(i - 1)] == (char)49)
                        {
                            tmpstr = "1";
                        }
                        else if (openstr[(int)(i - 1)] == (char)50)
                        {
                            tmpstr = "2";
                            break;
                        }
                        else if (openstr[(int)(i - 1)] == (char)51)
                        {
                            tmpstr = "3";
                            break;
                        }
                        else if (openstr[(int)(i - 1)] == (char)52)
                        {
                            tmpstr = "4";
                            break;
                        }
                        else if (openstr[(int)(i - 1)] == (char)53)
                        {
                            tmpstr = "5";
                            break;
                        }
                    }

                }

                return tmpstr;
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsCDRData", ex);
            }
        }

        /// <summary>
        /// Marks the CRAM's ValidFrom to ValidTo window on the day objects for those weekdays. Only
        /// the hours and minutes of each time are used, added to the day object's own PeriodStart,
        /// not to the CRAM's date.
        /// </summary>
        public void ApplyCRAM(clsCRAMData CRAM)
        {
            clsAvailability Avail = null;
            DateTime PeriodStart;
            DateTime PeriodEnd;
            bool SecondDay = false;
            AvailType Type = AvailType.Undefined;

            try
            {
                // The first day object is chosen by ValidFrom's weekday, not by its date.
                switch (CRAM.ValidFrom.DayOfWeek)
                {
                    case DayOfWeek.Sunday:
                        Avail = Sunday;
                        break;
                    case DayOfWeek.Monday:
                        Avail = Monday;
                        break;
                    case DayOfWeek.Tuesday:
                        Avail = Tuesday;
                        break;
                    case DayOfWeek.Wednesday:
                        Avail = Wednesday;
                        break;
                    case DayOfWeek.Thursday:
                        Avail = Thursday;
                        break;
                    case DayOfWeek.Friday:
                        Avail = Friday;
                        break;
                    case DayOfWeek.Saturday:
                        Avail = Saturday;
                        break;
                }

                // Runs at most twice. A window starting and ending on the same day-of-month is
                // written in one pass. Otherwise the first pass runs from ValidFrom to the end of
                // that day, and the second from the start of the ValidTo weekday's object to
                // ValidTo. Example: Monday 22:00 to Tuesday 02:00 marks Monday from 22:00 to its
                // PeriodEnd, then Tuesday from its PeriodStart to 02:00. Days in between are not
                // written.
                while (true)
                {
                    if (!SecondDay)
                    {
                        PeriodStart = Avail.PeriodStart.AddHours(CRAM.ValidFrom.Hour).AddMinutes(CRAM.ValidFrom.Minute);
                    }
                    else
                    {
                        // On the second pass, the period starts at the beginning of the ValidTo
                        // day.
                        PeriodStart = Avail.PeriodStart;
                    }
                    // Only the day-of-month numbers are compared. On the second pass SecondDay
                    // also takes this branch and is reset, so the loop ends after that write.
                    if (CRAM.ValidFrom.Day == CRAM.ValidTo.Day | SecondDay)
                    {
                        PeriodEnd = Avail.PeriodStart.AddHours(CRAM.ValidTo.Hour).AddMinutes(CRAM.ValidTo.Minute);
                        SecondDay = false;
                    }
                    else
                    {
                        PeriodEnd = Avail.PeriodEnd;
                        SecondDay = true;
                    }

                    // LACDR maps to Unavailable and LCATSRTE to OutTemporarilyClosed. Any other
                    // route type, including null, keeps the type from the previous pass or
                    // Undefined.
                    if ((CRAM.AirRouteType ?? "") == (CRAMAvailabilityType.LACDR.ToString() ?? ""))
                    {
                        Type = AvailType.Unavailable;
                    }
                    else if ((CRAM.AirRouteType ?? "") == (CRAMAvailabilityType.LCATSRTE.ToString() ?? ""))
                    {
                        Type = AvailType.OutTemporarilyClosed;
                    }

                    // Type is not reset between passes, so both days receive the same state.
                    Avail.SetAvailability(PeriodStart, PeriodEnd, Type);

                    if (!SecondDay)
                        break;

                    // Switches to the object for ValidTo's weekday before the second pass; it may
                    // be created at this point by the lazy getter.
                    switch (CRAM.ValidTo.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            Avail = Sunday;
                            break;
                        case DayOfWeek.Monday:
                            Avail = Monday;
                            break;
                        case DayOfWeek.Tuesday:
                            Avail = Tuesday;
                            break;
                        case DayOfWeek.Wednesday:
                            Avail = Wednesday;
                            break;
                        case DayOfWeek.Thursday:
                            Avail = Thursday;
                            break;
                        case DayOfWeek.Friday:
                            Avail = Friday;
                            break;
                        case DayOfWeek.Saturday:
                            Avail = Saturday;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

                throw new Exception("NAVItems - clsCDRData", ex);
            }
        }

        /// <summary>
        /// Rebuilds the record from the constructor fields and the raw pattern text, so the clone's
        /// day objects are created fresh on first read. ApplyCRAM changes, Availability, Dato,
        /// FromPos, ToPos, FromPointId, ToPointId, WEFTime, UNTTime and Prior_Seq are not copied.
        /// DefaultAvail is derived again from the category.
        /// </summary>
        public clsCDRData Clone()
        {
            try
            {
                clsCDRData cdrdata = new clsCDRData(Air_Route_Id, From_Point_Id, To_Point_Id, Min, Max, FS, pCDR_Cat, pstrMonday, pstrTuesday, pstrWednesday, pstrThursday, pstrFriday, pstrSaturday, pstrSunday, WEF, UNT, Route);
                return cdrdata;
            }
            catch (Exception ex)
            {
                throw new Exception("NAVItems - clsCDRData", ex);
            }

        }

        /// <summary>
        /// Same BitConverter helpers as in clsAirWaySegment: machine byte order and reads from
        /// index 0. Too short an array makes them throw the wrapped exception.
        /// </summary>
        private byte[] IntToByteArray(int Int)
        {
            try
            {
                return BitConverter.GetBytes(Int);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAPTData", ex);
            }
        }

        private int ByteArrayToInteger(byte[] Arr)
        {
            try
            {
                return BitConverter.ToInt32(Arr, 0);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAPTData", ex);
            }
        }

        private byte[] IntToByteArray(short Sht)
        {
            try
            {
                return BitConverter.GetBytes(Sht);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAPTData", ex);
            }
        }

        private short ByteArrayToshort(byte[] Arr)
        {
            try
            {
                return BitConverter.ToInt16(Arr, 0);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAPTData", ex);
            }
        }

        private float ByteArrayToSingle(byte[] Arr)
        {
            try
            {
                return BitConverter.ToSingle(Arr, 0);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAPTData", ex);
            }
        }


        private byte[] SingleToByteArray(float Sng)
        {
            try
            {
                return BitConverter.GetBytes(Sng);
            }
            catch (Exception ex)
            {
                throw new Exception("PPSData - clsAPTData", ex);
            }
        }

        #endregion
    }
}
