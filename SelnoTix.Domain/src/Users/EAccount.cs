/*
 * Represents a user account with an id, a three-character ICAO id, a name, a folder path, an
 * auto-upload flag and an optional alternate filing account. Setters raise PropertyChanged so
 * bound views update. Setters whose value feeds IsValid also raise it for IsValid. Equality
 * compares id, ICAO id and name, and the hash uses the id alone, so accounts that are equal always
 * hash alike.
 */
using System;
using System.ComponentModel;
using SelnoTix.Utility.ASIoUtility;
using ASInterfaces.UserInterfaces;
using SelnoTix.NavigationDatabase.Interfaces;

namespace SelnoTix.Domain.Users {

    /// <summary>
    /// Encapsulates the user account.
    /// </summary>
    public class EAccount : IAccount, Identifiable<String>, IEquatable<EAccount>, INotifyPropertyChanged {
        /// <summary>
        /// When this flag is on, IsValid also needs m_AlternateFilingAccount to be non-null.
        /// </summary>
        bool m_EnableAlternateFilingAccount;
        IAccount m_AlternateFilingAccount;

        public EAccount() { }


        /// <summary>
        /// Sets fields directly, so no change notifications are raised during construction.
        /// </summary>
        public EAccount(long accountId, string idICAO, string name, ASDirectory path, bool isActiveAutoUploafAccount = false) {
            this.m_Id = accountId;
            this.m_IcaoId = idICAO;
            this.m_Name = name;
            this.m_Path = path;
            this.m_IsActiveAutoUploadAccount = isActiveAutoUploafAccount;
        }


        #region IAccount Members

        long m_Id;
        /// <summary>
        /// Gets or sets the accountId.
        /// </summary>
        public long AccountId {
            get { return m_Id; }

            set {
                m_Id = value;
                RaisePropertyChanged("AccountID");
            }
        }


        string m_IcaoId;
        /// <summary>
        /// Gets or sets the ICAO_ID.
        /// </summary>
        public string ICAO_ID {
            get {
                return m_IcaoId;
            }
            set {
                m_IcaoId = value;
                RaisePropertyChanged("ICAO_ID");
                RaisePropertyChanged("IsValid");
            }
        }
        string m_Name;
        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        public string Name {
            get { return m_Name; }
            set {
                m_Name = value;
                RaisePropertyChanged("Name");
                RaisePropertyChanged("IsValid");
            }
        }

        ASDirectory m_Path;
        /// <summary>
        /// Gets or sets the file system path.
        /// </summary>
        public ASDirectory Path {
            get { return m_Path; }
            // Unlike the other setters, this one raises no PropertyChanged.
            set { m_Path = value; }
        }


        bool m_IsActiveAutoUploadAccount;
        /// <summary>
        /// Gets or sets whether this is the active auto upload account.
        /// </summary>
        public bool IsActiveAutoUploadAccount {
            get { return m_IsActiveAutoUploadAccount; }
            set {
                m_IsActiveAutoUploadAccount = value;
                RaisePropertyChanged("IsActiveAutoUploadAccount");
            }
        }

        /// <summary>
        /// validates whether the account is fully setup or not.
        /// </summary>
        public bool IsValid {
            // Valid needs a non-null three-character ICAO id, an alternate account when that
            // option is on, and a non-empty name: "ABC" with name "Main" passes, while "AB" fails.
            get {
                if (m_IcaoId is null) {
                    return false;
                }
                if (m_IcaoId.Length != 3) { //all accounts must use a 3 character unique ID
                    return false;
                }
                if(m_EnableAlternateFilingAccount == true && m_AlternateFilingAccount is null)
                {
                    return false;
                }
                return !String.IsNullOrEmpty(Name);
            }
        }


        /// <summary>
        /// Indicats if the account is a FSP account or not
        /// </summary>
        public bool IsFSPAccount {
            get {
                // Compares while ignoring case, so "fsp North" counts; Name must not be null.
                return this.Name.StartsWith("FSP", StringComparison.CurrentCultureIgnoreCase);
            }
        }



        public bool EnableAlternateFilingAccount
        {
            get
            {
                return m_EnableAlternateFilingAccount;
            }

            set
            {
                m_EnableAlternateFilingAccount = value ;
                RaisePropertyChanged("EnableAlternateFilingAccount");
                RaisePropertyChanged("IsValid");
            }
        }



        public IAccount AlternateFilingAccount
        {
            get
            {
                return m_AlternateFilingAccount;
            }

            set
            {
                m_AlternateFilingAccount = value;
                RaisePropertyChanged("AlternateFilingAccount");
                RaisePropertyChanged("IsValid");
            }
        }



        #endregion

        /// <summary>
        /// Returns a string representation of an instance of the account.
        /// </summary>
        /// <returns>The ICAO ID and the name joined by '@'.</returns>
        public String GetIdentifier() {
            // An account "ABC" named "Main" gives "ABC@Main".
            return ICAO_ID + "@" + m_Name;
        }

        public bool Equals(EAccount other) {
            if (this == other) {
                if ((this.ICAO_ID == other.ICAO_ID) && this.Name == other.Name) {
                    return true;
                }
                return false;
            }
            // Different accounts are equal only when AccountId, ICAO_ID and Name all match; a null
            // argument gives false.
            return ((other != null) && (this.AccountId == other.AccountId) && (this.ICAO_ID == other.ICAO_ID) && (this.Name == other.Name));
        }

        #region ADAPTER IMPLEMENTATION
        public override bool Equals(object obj) {
            // Objects of any other type, and null, are never equal to an account.
            if ((obj == null) || !(obj is EAccount)) return false;
            return Equals(obj as EAccount);
        }

        public override int GetHashCode() {
            // Uses the id alone, so changing AccountId while the account sits in a hashed
            // collection leaves it in the wrong bucket.
            return this.AccountId.GetHashCode();
        }

        public override string ToString() {
            // Name must not be null here.
            return this.Name.ToString() ;
        }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises only when at least one handler is subscribed.
        /// </summary>
        void RaisePropertyChanged(String name) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

    }

}
