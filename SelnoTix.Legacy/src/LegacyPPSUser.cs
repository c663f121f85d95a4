/*
 * Legacy user record that implements IUser with identity by Id. Equals and GetHashCode look only
 * at Id, so two instances with the same Id are equal whatever their names or accounts. Sorting
 * instead uses account name plus user name, so ordering and equality follow different keys. The
 * current account is the only mutable state, and the password is exposed only in Base64 form.
 */
using System;
using System.Data;
using System.Text;
using ASInterfaces;
using ASInterfaces.DataInterfaces;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASIoUtility;
using SelnoTix.Domain.ASInterfaces.UserInterfaces;
using Microsoft.VisualBasic.CompilerServices;

namespace SelnoTix.Legacy
{
    public class LegacyPPSUser : IUser, IComparable<IUser>, IEquatable<IUser>
    {
        #region Private member
        private readonly long m_Id;
        private IAccount m_CurrentAccount;
        private readonly bool m_IsValid;
        private readonly string m_Password;
        private readonly IUserName m_UserName;

        /// <summary>
        /// Orders by an ordinal comparison of the account name joined to the user name. For
        /// example, account "A" with user "bc" gives "Abc", which sorts before "B" with "a", giving
        /// "Ba". A null other sorts after this instance.
        /// </summary>
        public int CompareTo(IUser other)
        {
           if (other == null)
           {
             return 1;
           }

           if (m_CurrentAccount == null || m_UserName == null || other.CurrentAccount == null || other.UserName == null)
           {
              // Conversions.ToInteger(false) is 0, so a missing account or user name on either
              // side makes the two compare as equal.
              return Conversions.ToInteger(false);
           }

           string encrypt1 = m_CurrentAccount.Name + m_UserName.UserName;
           string encrypt2 = other.CurrentAccount.Name + other.UserName.UserName;

           return string.Compare(encrypt1, encrypt2, StringComparison.Ordinal);
        }
        #endregion

        #region Constructors
        public LegacyPPSUser(long id, string userName, string password, IAccount currentAccount, bool isValid)
        {
            this.m_Id = id;
            // The raw string is wrapped in LegacyPPSUserName, and UserNameString and CompareTo
            // read it back through UserName.
            this.m_UserName = new LegacyPPSUserName(userName);
            this.m_Password = password;
            this.m_CurrentAccount = currentAccount;
            this.m_IsValid = isValid;
        }
        #endregion

        #region IUser interface members
        public string UserNameString
        {
            get { return this.m_UserName.UserName; }
        }

        public IAccount CurrentAccount
        {
            get { return this.m_CurrentAccount; }
            set { this.m_CurrentAccount = value; }
        }

        public bool IsValid
        {
            get { return this.m_IsValid; }
        }
        #endregion


        public long Id
        {
            get { return this.m_Id; }
            // The Id is fixed at construction, and assigning it always throws
            // NotSupportedException.
            set { throw new NotSupportedException(); }
        }

        public string Password
        {
            // Base64 of the UTF-8 bytes, encoded again on every read, so "abc" yields "YWJj".
            // EncodedPassword returns this same value.
            get { return Convert.ToBase64String(Encoding.UTF8.GetBytes(m_Password)); }
        }

        public IUserName UserName
        {
            get { return this.m_UserName; }
        }

        public IUserLicense UserLicense
        {
            get
            {
                throw new NotImplementedException("License access for legacy user class is not implemented.");
            }
        }

        public string EncodedPassword
        {
            get
            {
               return Password;
            }
        }

        public bool Equals(IUser other)
        {
            if (other == null)
            {
                return false;
            }
            return Id == other.Id;
        }

        public bool Equals(LegacyPPSUser other)
        {
            if (other == null)
            {
                return false;
            }
            return Id == other.Id;
        }

        public override bool Equals(object obj)
        {
            // Any object that is not an IUser, including null, compares unequal through the IUser
            // overload.
            return Equals(obj as IUser);
        }

        /// <summary>
        /// Overrides object.GetHashCode, so hash collections hash by Id.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
