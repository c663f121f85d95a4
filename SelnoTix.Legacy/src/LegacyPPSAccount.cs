/*
 * Read-only account record that implements IAccount from values fixed at construction. Only the
 * auto-upload flag can change afterwards, and it always starts false. The alternate-filing members
 * are not supported and throw on any read.
 */
using System;
using ASInterfaces;
using ASInterfaces.DataInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASIoUtility;

namespace SelnoTix.Legacy
{
    public class LegacyPPSAccount : IAccount
    {
        #region Private member
        private long m_AccountId;
        private string m_ICAO_ID;
        private bool m_IsValid;
        private string m_Name;
        /// <summary>
        /// The directory is stored as given, with no existence check.
        /// </summary>
        private ASDirectory m_Path;
        private bool m_IsActiveAutoUploadAccount;
        #endregion

        #region Constructors
        public LegacyPPSAccount(long AccountId, string ICAO_ID, bool IsValid, string Name, ASDirectory Path)
        {
            this.m_AccountId = AccountId;
            this.m_ICAO_ID = ICAO_ID;
            this.m_IsValid = IsValid;
            this.m_Name = Name;
            this.m_Path = Path;
            // The flag is not a constructor parameter, so callers set it through
            // IsActiveAutoUploadAccount after creation.
            this.m_IsActiveAutoUploadAccount = false;
        }
        #endregion

        #region IAccount interface members
        public long AccountId
        {
            get { return this.m_AccountId; }
        }

        public string ICAO_ID
        {
            get { return this.m_ICAO_ID; }
        }

        public bool IsValid
        {
            get { return this.m_IsValid; }
        }

        public string Name
        {
            get { return this.m_Name; }
        }

        public ASDirectory Path
        {
            get { return this.m_Path; }
        }

        public bool IsActiveAutoUploadAccount
        {
            get { return this.m_IsActiveAutoUploadAccount; }
            set { this.m_IsActiveAutoUploadAccount = value; }
        }

        /// <summary>
        /// Checks if account is FSP Account
        /// </summary>
        public bool IsFSPAccount
        {
            // Decided only by the name prefix: "FSP Main" gives true and "fsp Main" gives false. A
            // null Name throws NullReferenceException.
            get { return this.Name.StartsWith("FSP"); }
        }

        public bool EnableAlternateFilingAccount { get { throw new NotSupportedException(); } }

        public IAccount AlternateFilingAccount { get { throw new NotSupportedException(); } }

        #endregion
    }
}
