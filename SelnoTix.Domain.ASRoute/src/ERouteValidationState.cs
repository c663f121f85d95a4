using SelnoTix.Foundation.BeldeZa.FlightPlanValidationAndRouteAssistanceServiceReference;
using System;
using System.Collections.Generic;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// Holds the navigation and regional check results as tri-state values and derives IsValid and
    /// ValidationMessage from them. Every change to an input raises the derived property names too,
    /// so bindings to the derived values refresh.
    /// </summary>
    public class ERouteValidationState : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Tracks if the flightRoutevalidation is currently underway or has finished
        /// </summary>
        public bool HasBeenValidated { get; private set; }

        /// <summary>
        /// Makes concurrent SetStates calls run one at a time. Reset and the constructors assign
        /// without it.
        /// </summary>
        private readonly Object stateLock = new Object();

        private bool? m_IsNavValid;

        private bool? m_IsCFMUValid;

        public List<IFPSError> NMValidationErrors;

        public List<InputValidationError> NMInputErrors;

        private String m_NavValidationMessage;

        private String m_CFMUValidationMessage;

        /// <summary>
        /// Defaults to true. Setting it raises no change notification, so IsValid listeners only
        /// re-read it on the next result change.
        /// </summary>
        public bool IsSubjectToNMValidation { get; set; } = true;

        public ERouteValidationState()
        {
            HasBeenValidated = false;
        }

        /// <summary>
        /// Marks the state as validated even when both results are passed as null. No handler can
        /// be attached yet, so the change events raised here go nowhere.
        /// </summary>
        public ERouteValidationState(bool? isNavValid, bool? isCfmuValid, string navValidationMessage, string cfmuValidationMessage)
        {
            IsNAVValid = isNavValid;
            IsRegionValid = isCfmuValid;
            NavValidationMessage = navValidationMessage;
            CFMUValidationMessage = cfmuValidationMessage;
            HasBeenValidated = true;
        }

        /// <summary>
        /// Each setter raises its own events, so listeners see intermediate combinations before all
        /// four values are cleared.
        /// </summary>
        public void Reset()
        {
            IsNAVValid = null;
            IsRegionValid = null;
            NavValidationMessage = null;
            CFMUValidationMessage = null;
            HasBeenValidated = false;
        }

        public void SetStates(bool? isNavValid, bool? isCfmuValid, string navValidationMessage, string cfmuValidationMessage)
        {
            // Change handlers run while this lock is held.
            lock (stateLock)
            {
                IsNAVValid = isNavValid;
                IsRegionValid = isCfmuValid;
                NavValidationMessage = navValidationMessage;
                CFMUValidationMessage = cfmuValidationMessage;
                // Set last and raises no event. Listeners reacting to IsValid still read the
                // previous HasBeenValidated.
                HasBeenValidated = true;
            }
        }

        /// <summary>
        ///     true if valid, false if not valid, null if not validated yet
        /// </summary>
        public bool? IsNAVValid
        {
            get { return m_IsNavValid; }
            private set
            {
                m_IsNavValid = value;
                this.RaisePropertyChanged("IsNAVValid");
                this.RaisePropertyChanged("IsValid");
            }
        }

        /// <summary>
        ///     true if valid, false if not valid, null if not validated yet
        /// </summary>
        public bool? IsRegionValid
        {
            get { return m_IsCFMUValid; }
            private set
            {
                m_IsCFMUValid = value;
                this.RaisePropertyChanged("IsValid");
                this.RaisePropertyChanged("IsRegionValid");
            }
        }

        /// <summary>
        ///     Combined validation state
        /// </summary>
        public bool? IsValid
        {
            // Example: navigation null and regional true gives true, whether or not the regional
            // check applies.
            get
            {
                // if both are unknown the validation status is unknown
                if (IsNAVValid == null && IsRegionValid == null)
                {
                    return null;
                }

                // if NAV is unknown and NM validation failed -> not valid
                if (IsNAVValid == null && IsRegionValid == false)
                {
                    return false;
                }

                // if NAV validation failed -> not valid
                if (IsNAVValid == false)
                {
                    return false;
                }

                // if NM validation is not needed the route is valid
                if (!IsSubjectToNMValidation)
                {
                    // Navigation is true or null here. For instance, navigation true and regional
                    // still null gives true when the regional check does not apply.
                    return true;
                }

                // if NM validation is needed return result of cfmu validation
                if (IsRegionValid == true)
                {
                    return true;
                }

                // combine results of NAV and CFMU validation
                return IsNAVValid == true && IsRegionValid == true;
            }
        }

        /// <summary>
        ///     validation message for nav route validation
        /// </summary>
        public String NavValidationMessage
        {
            get { return m_NavValidationMessage; }
            private set
            {
                m_NavValidationMessage = value;
                this.RaisePropertyChanged("NavValidationMessage");
                RaisePropertyChanged("ValidationMessage");
            }
        }

        /// <summary>
        ///     validation message for cfmu validation
        /// </summary>
        public String CFMUValidationMessage
        {
            get { return m_CFMUValidationMessage; }
            private set
            {
                m_CFMUValidationMessage = value;
                this.RaisePropertyChanged("CFMUValidationMessage");
                this.RaisePropertyChanged("ValidationMessage");
            }
        }

        /// <summary>
        ///     validation out message
        /// </summary>
        public String ValidationMessage
        {
            get
            {
                // The regional message is used only when navigation passed and the regional check
                // failed. Otherwise the navigation message is returned, even while the regional
                // result is null.
                if (IsNAVValid == true && IsRegionValid == false)
                {
                    return m_CFMUValidationMessage;
                }
                return m_NavValidationMessage;
            }
        }




        #region Events

        /// <summary>
        /// Wraps the Observable property change event of the INotifyPropertyChanged interface.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This event is raised any time any property within the ViewModel changes value
        /// </summary>
        /// <param name="propertyName"></param>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged is null)
            {
                /* No subscribers, return */
                return;
            }
            PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

        #endregion

}
