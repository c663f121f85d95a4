/*
 * Holds fuel percentages and flags for RCF planning, and raises RCFSettingsChanged whenever
 * IsRCFERAFlight is assigned.
 */
using System;

namespace SelnoTix.Domain.ASFlight.FlightSpecification
{
    public class RcfSettings
    {
        private bool m_IsRCFERAFlight;
        public int RCFFuelDPDestPercentage { get; set; }
        public int RCFFuelDepRCFDest2Percentage { get; set; }
        public int RCFFuelDepDest2IfERAEnabledPercentage { get; set; }
        public int RCFFuelDEST2ALTNPercentage { get; set; }
        public bool IsERAAirportRequired { get; set; }

        public bool IsRCFERAFlight
        {
            get => m_IsRCFERAFlight;
            // The event fires on every assignment, even when the value is unchanged; the other
            // properties raise nothing.
            set
            {
                m_IsRCFERAFlight = value;
                RaiseRCFSettingsChanged();
            }
        }

        /// <summary>
        /// Subscribers receive null event args.
        /// </summary>
        private void RaiseRCFSettingsChanged() => RCFSettingsChanged?.Invoke(this, null);

        public bool HaveSettingsBeenInitialized { get; set; }

        public event EventHandler RCFSettingsChanged;

    }
}
