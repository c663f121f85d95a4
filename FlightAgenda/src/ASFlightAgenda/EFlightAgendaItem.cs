using System;
using GalaSoft.MvvmLight;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

namespace ASFlightAgenda.Entity
{
    /// <summary>
    /// One row of the flight agenda: a flight repeated on the weekdays of Days ("1234567" or
    /// "1000100" style, Monday first; '0', '-' or '.' is a day off) from FromDate to ToDate, at
    /// the times of day Std and Sta (UTC; an Sta before the Std arrives the next day).
    /// </summary>
    public class EFlightAgendaItem : ObservableObject, IEFlightAgendaItem
    {
        private string m_FlightNumber;
        private string m_Aircraft;
        private string m_DepartureAirport;
        private string m_ArrivalAirport;
        private string m_Pic;
        private TimeSpan m_Std;
        private TimeSpan m_Sta;
        private string m_Days = "1234567";
        private DateTime m_FromDate = DateTime.UtcNow.Date;
        private DateTime m_ToDate = DateTime.UtcNow.Date;

        public string FlightNumber { get { return m_FlightNumber; } set { Set(() => FlightNumber, ref m_FlightNumber, value); } }

        /// <summary>The aircraft's registration.</summary>
        public string Aircraft { get { return m_Aircraft; } set { Set(() => Aircraft, ref m_Aircraft, value); } }

        public string DepartureAirport { get { return m_DepartureAirport; } set { Set(() => DepartureAirport, ref m_DepartureAirport, value); } }

        public string ArrivalAirport { get { return m_ArrivalAirport; } set { Set(() => ArrivalAirport, ref m_ArrivalAirport, value); } }

        /// <summary>The pilot in command's crew code.</summary>
        public string Pic { get { return m_Pic; } set { Set(() => Pic, ref m_Pic, value); } }

        public TimeSpan Std { get { return m_Std; } set { Set(() => Std, ref m_Std, value); } }

        public TimeSpan Sta { get { return m_Sta; } set { Set(() => Sta, ref m_Sta, value); } }

        public string Days { get { return m_Days; } set { Set(() => Days, ref m_Days, value); } }

        public DateTime FromDate { get { return m_FromDate; } set { Set(() => FromDate, ref m_FromDate, value); } }

        public DateTime ToDate { get { return m_ToDate; } set { Set(() => ToDate, ref m_ToDate, value); } }

        /// <summary>Whether the flight operates on the date's weekday.</summary>
        public bool OperatesOn(DateTime date)
        {
            int day = ((int)date.DayOfWeek + 6) % 7;
            return m_Days != null && day < m_Days.Length && "0-. ".IndexOf(m_Days[day]) < 0;
        }
    }
}
