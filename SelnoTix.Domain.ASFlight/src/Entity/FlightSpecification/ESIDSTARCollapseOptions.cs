/*
 * Holds four boolean collapse switches for the main and alternate routes, all false on
 * construction since the constructor sets nothing. Each setter returns early when the value is
 * unchanged. Otherwise it opens an ASPropertyAutoTransaction naming the property, writes the
 * backing field and commits inside a using block. GetPropertyEventHandler exposes the
 * PropertyChanged delegate to code outside the class.
 */
namespace SelnoTix.Domain.ASFlight.Entity.FlightSpecification
{
    using SelnoTix.Utilities.ASDesignPatterns.TransactionControl;
    using System.ComponentModel;
    using SelnoTix.Domain.ASInterfaces.EntityInterfaces;

    public class ESIDSTARCollapseOptions : INotifyPropertyTransactionEnabledObject, IESIDSTARCollapseOptions
    {
        private bool m_CollapseMainRouteSID;
        private bool m_CollapseMainRouteSTAR;
        private bool m_CollapseAlternateRouteSIDMissedApproach;
        private bool m_CollapseAlternateRouteSTAR;

        public ESIDSTARCollapseOptions()
        {
        }

        #region -- Properties --
        public bool CollapseMainRouteSID
        {
            get
            {
                return m_CollapseMainRouteSID;
            }
            set
            {
                // Equal values skip the whole block, so no transaction is created; for example,
                // assigning false on a fresh object does nothing.
                if (m_CollapseMainRouteSID != value)
                {
                    // The string literal is the only property identification handed to the
                    // transaction, so it must match the property name exactly and be renamed along
                    // with it.
                    using (var transaction = new ASPropertyAutoTransaction(this, "CollapseMainRouteSID"))
                    {
                        m_CollapseMainRouteSID = value;
                        // Commit follows the field write and stays inside the using, so the
                        // transaction is committed before it is disposed.
                        transaction.Commit();
                    }
                }
            }
        }

        public bool CollapseMainRouteSTAR
        {
            get
            {
                return m_CollapseMainRouteSTAR;
            }
            set
            {
                // Same early return as the other setters: an unchanged value opens no transaction.
                if (m_CollapseMainRouteSTAR != value)
                {
                    using (var transaction = new ASPropertyAutoTransaction(this, "CollapseMainRouteSTAR"))
                    {
                        m_CollapseMainRouteSTAR = value;
                        transaction.Commit();
                    }
                }
            }
        }

        public bool CollapseAlternateRouteSIDMissedApproach
        {
            get
            {
                return m_CollapseAlternateRouteSIDMissedApproach;
            }
            set
            {
                if (m_CollapseAlternateRouteSIDMissedApproach != value)
                {
                    // The literal must match this property's name, as in the other setters.
                    using (var transaction = new ASPropertyAutoTransaction(this, "CollapseAlternateRouteSIDMissedApproach"))
                    {
                        m_CollapseAlternateRouteSIDMissedApproach = value;
                        transaction.Commit();
                    }
                }
            }
        }

        public bool CollapseAlternateRouteSTAR
        {
            get
            {
                return m_CollapseAlternateRouteSTAR;
            }
            set
            {
                if (m_CollapseAlternateRouteSTAR != value)
                {
                    using (var transaction = new ASPropertyAutoTransaction(this, "CollapseAlternateRouteSTAR"))
                    {
                        m_CollapseAlternateRouteSTAR = value;
                        transaction.Commit();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Returns the current delegate, or null when nothing is subscribed; outside code needs it
        /// because a field-like event can only be invoked within its declaring class.
        /// </summary>
        public PropertyChangedEventHandler GetPropertyEventHandler()
        {
            return PropertyChanged;
        }

        #region -- ITransactionEnabledObject --
        /// <summary>
        /// Has no default value and stays null until assigned.
        /// </summary>
        public ITransactionController TransactionController { get; set; }
        #endregion
        #region -- INotifyPropertyChanged --

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
