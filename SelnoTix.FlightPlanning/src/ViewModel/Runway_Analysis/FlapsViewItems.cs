/*
 * Wraps one aircraft flap configuration as a selectable list item for the runway analysis session
 * view, with a display label, a selection flag and the flight phase it applies to. The constructor
 * sets only the parent, so callers must assign OriginalItem, and FlapSetting if shown, before
 * binding. Selection changes reach views through PropertyChanged, raised only when the flag
 * changes.
 */
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces.Aircraft;
using SelnoTix.FlightPlanning.Annotations;
using JetBrains.Annotations;
using SelnoTix.Utility.ASErrorHandling;
using System;
using System.ComponentModel;

namespace SelnoTix.FlightPlanning.ViewModel.Runway_Analysis
{
    public class FlapsViewItems : INotifyPropertyChanged
    {
        public FlapsViewItems(RunwayAnalysisSessionViewModel parent)
        {
            Parent = parent;
        }

        public string FlapSetting { get; set; }

        private bool m_IsSelected;
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                // Notifies only on a real change, so assigning the current value does nothing.
                if (m_IsSelected != value)
                {
                    m_IsSelected = value;
                    RaisePropertyChanged("IsSelected");
                }
            }
        }

        public RunwayAnalysisSessionViewModel Parent { get; set; }

        /// <summary>
        /// OriginalItem is cast to IERunwayAnalysisFlapSetting on every read. This throws an
        /// InvalidCastException if the configuration does not implement that interface, and a
        /// NullReferenceException if OriginalItem is unset.
        /// </summary>
        public RunwayAnalysisFlightPhase FlapPhase { get { return ((IERunwayAnalysisFlapSetting)OriginalItem).FlightPhase; } }

        public IEAircraftFlapsConfiguration OriginalItem { get; set; }

        [NotifyPropertyChangedInvocator]
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            // A handler exception is logged as a warning and swallowed, so it never reaches the
            // IsSelected setter's caller. Handlers after the failing one in the invocation list
            // are skipped.
            try
            {
                var handler = PropertyChanged;
                handler?.Invoke(
                    this, new PropertyChangedEventArgs(propertyName));
            }
            catch (Exception exception)
            {
                ASLogManager.Instance
                    .GetLogger(typeof(FlapsViewItems))
                    .Warning("RaisePropertyChanged", exception);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
