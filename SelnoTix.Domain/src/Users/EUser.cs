/*
 * Represents a user with an id, a user name, a password, a current account and a system-user flag.
 * Setters raise PropertyChanged, and the CurrentAccount and SystemUser setters raise it only when
 * the value really changes. Equality and hashing use Id alone. Sorting compares user names in the
 * current culture, ignoring case. IsValid joins the validity of the user name, the account and the
 * password.
 */
using ASInterfaces.UserInterfaces;
using System;
using System.ComponentModel;
using SelnoTix.NavigationDatabase.Interfaces;
using SelnoTix.Domain.Configurations.Entity.Users;
using System.Text;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.Users
{
    /// <summary>
    /// This class encapsulates the user information, which includes user name, account information, it's ICAO ID.
    /// </summary>
    public class EUser : IUser, IComparable<IUser>, IEquatable<IUser>, Identifiable<String>, IEquatable<EUser>, INotifyPropertyChanged
    {

        #region MEMBER VARIABLES

        long m_Id;
        IUserName m_UserName;
        string m_Password;
        IAccount m_CurrentAccount;
        bool m_SystemUser;

        #endregion


        #region CONSTRUCTION

        public EUser()
        {
            // Starts with an empty EUserName, so UserName is never null after this constructor.
            UserName = new EUserName();
        }

        public EUser(IAccount account)
        {
            // The user name comes from the account's ICAO id with an empty second argument; a null
            // account throws here.
            UserName = new EUserName(account.ICAO_ID, "");
            CurrentAccount = account;
        }
        public EUser(long id, IUserName userName, string password, IAccount currentAccount)
        {
            this.m_Id = id;
            this.m_UserName = userName;
            this.m_Password = password;
            this.m_CurrentAccount = currentAccount;
        }


        /// <summary>
        /// Copies the references, so the copy shares its user name and account objects with the
        /// original; m_SystemUser is left at false.
        /// </summary>
        protected EUser(EUser other)
        {
            this.m_Id = other.m_Id;
            this.m_UserName = other.m_UserName;
            this.m_Password = other.m_Password;
            this.m_CurrentAccount = other.m_CurrentAccount;
        }
        #endregion

        #region IUser Members

        public bool IsValid
        {
            get
            {
                // A password made only of whitespace makes the user invalid, just as a missing
                // account or an invalid account does.
                return (m_UserName != null && m_UserName.IsValid && CurrentAccount != null && CurrentAccount.IsValid 
                    && !string.IsNullOrWhiteSpace(Password)
                    );
                }
        }


        public long Id
        {
            get
            {
                return m_Id;
            }

            set
            {
                m_Id = value;
                RaisePropertyChanged("Id");
            }
        }


        public IUserName UserName
        {
            get
            {
                return m_UserName;
            }
            set
            {
                m_UserName = value;
                RaisePropertyChanged("UserName");
            }
        }


        /// <summary>
        /// Throws when UserName is null.
        /// </summary>
        public string UserNameString { get { return m_UserName.UserName; } }


        /// <summary>
        /// Always null here; it is virtual so that derived users can supply a licence.
        /// </summary>
        public virtual IUserLicense UserLicense { get { return null; } }


        public string Password
        {
            get
            {
                return m_Password;
            }

            set
            {
                m_Password = value;
                RaisePropertyChanged("Password");
            }
        }


        public IAccount CurrentAccount
        {
            get
            {
                return m_CurrentAccount;
            }

            set
            {
                // Compares references, so assigning the same account again raises no event.
                if (m_CurrentAccount != value)
                {
                    m_CurrentAccount = value;
                    RaisePropertyChanged("CurrentAccount");
                }
            }
        }


        public bool SystemUser
        {
            get
            {
                return m_SystemUser;
            }
            set
            {
                if (m_SystemUser != value)
                {
                    m_SystemUser = value;
                    RaisePropertyChanged("SystemUser");
                }
            }
        }



        public string GetIdentifier()
        {
            // User name "pilot" with account "ABC" gives "pilot@ABC"; needs a current account.
            return UserName.UserName + "@" + m_CurrentAccount.ICAO_ID;
        }

        #endregion

        #region IComparable<IUser> Members

        public int CompareTo(IUser other)
        {
            // Case is ignored, so "alice" sorts before "Bob"; both users need a non-null UserName.
            return StringComparer.CurrentCultureIgnoreCase.Compare(this.UserName.UserName, other.UserName.UserName);
        }

        #endregion

        #region IEquatable<IUser> Members

        public bool Equals(EUser other)
        {
            if (other == null)
                return false;

            // Only Id is compared, so two users with the same id but different names are equal.
            return (this.Id == other.Id);
        }

        public bool Equals(IUser other)
        {

            if (other == null)
                return false;

            return (this.Id == other.Id);
        }

        #endregion


        #region ADAPTER METHOD IMPLEMENTATIONS

        public override int GetHashCode()
        {
            // Consistent with Equals because both use Id alone.
            return this.Id.GetHashCode();
        }


        public override string ToString()
        {
            return this.UserName.ToString();
        }

        #endregion


        public event PropertyChangedEventHandler PropertyChanged;

        void RaisePropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        public String EncodedPassword {
            get {
                // The password's UTF-8 bytes are Base64-encoded after a "#" prefix, so "abc" gives
                // "#YWJj"; a null password makes GetBytes throw ArgumentNullException.
                return "#" + Convert.ToBase64String(Encoding.UTF8.GetBytes(Password));
            }
        }

    }
}
