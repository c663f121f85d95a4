/*
 * Loads one login account's record from the brarafen database by user name, checks a supplied
 * password and the account's validity stamp, and builds a personal entry link that carries a code
 * fetched from the database. The constructor normalises the name and calls LoadCBLoginData, which
 * fills every field through the protected Set methods. The public properties only read those
 * fields and their setters always throw, so a subclass that overrides a Set method changes what is
 * stored. Secure is the one writable property, and it also decides WebProtocol. Redirect
 * directories fall back from user to company to a database default, and each fallback is a fresh
 * query.
 */
namespace SelnoTix.Legacy
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Runtime.CompilerServices;
    using System.Text;

    [Serializable]
    public class CBUser
    {
        // Fields
        private bool _boActiveUser;
        private bool _boAdminRights;
        private bool _boCompanySettingsAdminRights;
        private bool _boSearchRights;
        private bool _boSecure;
        private bool _boWindows = true;
        private bool _boWriteMsgRights;
        /// <summary>
        /// Holds the stored password as read from the row; Validate compares against it and
        /// get_Link passes it to GetCode.
        /// </summary>
        private string _sPassword = "";
        private string _sPPSName = "";
        private string _sRedirectVirtDirForCompany = "";
        private string _sRedirectVirtDirForUser = "";
        private string _sThreeLetterICAOCode = "";
        private string _sUserFirstName = "";
        private string _sUserLastName = "";
        private string _sUserName = "";
        private string _sUserRemarks = "";
        /// <summary>
        /// Either a 12-character yyyyMMddHHmm stamp or one of the two sentinel strings that
        /// Validate tests first.
        /// </summary>
        private string _sValidTo = "";
        /// <summary>
        /// Kept in step with _boSecure by the Secure setter, and starts as http to match _boSecure
        /// being false.
        /// </summary>
        private string _sWebProtocol = "http";

        // Methods
        public CBUser()
        {
        }

        public CBUser(string sUserName)
        {
            // Apostrophes are doubled, then the name is upper-cased and trimmed, so "ab'c "
            // becomes "AB''C". This normalised form is what LoadCBLoginData sends as @UserName and
            // stores as UserName.
            this._sUserName = Strings.Trim(Strings.UCase(Strings.Replace(sUserName, "'", "''", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary)));
            // When no row matches, this throws out of the constructor through
            // ThrowInvalidationException, so no partly filled instance is returned.
            this.LoadCBLoginData(this._sUserName);
        }

        /// <summary>
        /// These protected virtual setters and Secure are the only ways fields change;
        /// LoadCBLoginData calls each of them once per load.
        /// </summary>
        protected virtual void SetAdminRights(bool boAdminRights)
        {
            this._boAdminRights = boAdminRights;
        }

        protected virtual void SetCompanySettingsAdminRights(bool boCompanySettingsAdminRights)
        {
            this._boCompanySettingsAdminRights = boCompanySettingsAdminRights;
        }

        protected virtual void SetActiveUser(bool boActiveUser)
        {
            this._boActiveUser = boActiveUser;
        }

        /// <summary>
        /// Asks the database for the default redirect directory for UserName. Any failure,
        /// including a failed connection, returns an error marker text instead of throwing, and
        /// that text is then handed on as the directory.
        /// </summary>
        private string GetRedirectDirDefault()
        {
            string redirectDir = "";
            string cmdText = "as_WebCBLogin_GetDefaultRedirectVirtDir";
            using (SqlConnection conn = new SqlConnection(DataBase.SqlConnStr(DataBases.brarafen)))
            {
                try
                {
                    using (SqlCommand command = new SqlCommand())
                    {
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = cmdText;
                        command.Parameters.AddWithValue("@UserName", UserName);
                        conn.Open();
                        redirectDir = Conversions.ToString(command.ExecuteScalar());
                    }
                }
                catch (Exception exception1)
                {
                    ProjectData.SetProjectError(exception1);
                    redirectDir = "* ERROR IN GetRedirectDirDefault Function *";
                    ProjectData.ClearProjectError();
                }
                return redirectDir;
            }
        }

        /// <summary>
        /// Fetches the code for a user and password pair through a stored procedure. Every
        /// exception becomes a fixed error marker text, so callers always get a string.
        /// </summary>
        public static string GetCode(string sUserName, string sPW)
        {
            string str = "";
            string cmdText = "GetCode";
            using (SqlConnection conn = new SqlConnection(DataBase.SqlConnStr(DataBases.brarafen)))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    try
                    {
                        command.CommandText = cmdText;
                        command.Connection = conn;
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.AddWithValue("@UserName", sUserName);
                        command.Parameters.AddWithValue("@Password", sPW);
                        conn.Open();
                        str = Conversions.ToString(command.ExecuteScalar());
                    }
                    catch (Exception exception1)
                    {
                        ProjectData.SetProjectError(exception1);
                        str = "* ERROR IN GetCode Function *";
                        ProjectData.ClearProjectError();
                    }
                    return str;
                }
            }
        }

        /// <summary>
        /// Builds the link as protocol, sFirstPartOfURL, redirect directory, MissionsList.aspx,
        /// then a query of UserName, Code and Protocol. The protocol rule is applied twice, at the
        /// start and in Protocol: local development always gives http; otherwise an SSL page gives
        /// https and any other page gives WebProtocol. Example: a Secure user with both flags false
        /// gives "https" + sFirstPartOfURL + RedirectVirtDirForUser +
        /// "MissionsList.aspx?UserName=NAME&amp;Code=CODE&amp;Protocol=https".
        /// </summary>
        public string get_Link(string sFirstPartOfURL = "://www.flightportal.example/", bool boLocalDev = false, bool boSSLPage = false)
        {
            StringBuilder builder = new StringBuilder();
            if (boSSLPage)
            {
                if (boLocalDev)
                {
                    builder.Append("http");
                }
                else
                {
                    builder.Append("https");
                }
            }
            else if (boLocalDev)
            {
                builder.Append("http");
            }
            else
            {
                builder.Append(this.WebProtocol);
            }
            builder.Append(sFirstPartOfURL);
            // Local development links leave out the redirect directory, so its database fallbacks
            // are never queried.
            if (!boLocalDev)
            {
                builder.Append(this.RedirectVirtDirForUser);
            }
            builder.Append("MissionsList.aspx?UserName=");
            builder.Append(this.UserName);
            builder.Append("&Code=");
            // Each call makes a database round trip, and on failure the error marker text is
            // placed in the link as the code.
            builder.Append(GetCode(this.UserName, this._sPassword));
            builder.Append("&Protocol=");
            if (boSSLPage)
            {
                if (boLocalDev)
                {
                    builder.Append("http");
                    return builder.ToString();
                }
                builder.Append("https");
                return builder.ToString();
            }
            if (boLocalDev)
            {
                builder.Append("http");
                return builder.ToString();
            }
            builder.Append(this.WebProtocol);
            return builder.ToString();
        }

        /// <summary>
        /// Reads the single account row by column position, in the order CBUserFields names, and
        /// passes each column to the matching Set method; only the first row is used. Columns 13
        /// and 14 may be null, while the other columns are read with typed getters that expect
        /// values. Connection and query errors are not caught here.
        /// </summary>
        public void LoadCBLoginData(string sUserName)
        {
            string cmdText = "as_CBUser_GetData";
            using (SqlConnection conn = new SqlConnection(DataBase.SqlConnStr(DataBases.brarafen)))
            {
                using (SqlCommand command = new SqlCommand())
                {
                    command.CommandText = cmdText;
                    command.Connection = conn;
                    command.CommandType = CommandType.StoredProcedure;
                    command.Parameters.AddWithValue("@UserName", sUserName);
                    conn.Open();
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // UserName is set to the name passed in, not to a value taken from the
                            // row.
                            this.SetUserName(sUserName);
                            this.SetPPSName(reader.GetString(0));
                            this.SetAdminRights(reader.GetBoolean(1));
                            this.SetCompanySettingsAdminRights(reader.GetBoolean(2));
                            // Goes through the Secure setter so that WebProtocol switches too.
                            this.Secure = reader.GetBoolean(3);
                            this.SetActiveUser(reader.GetBoolean(4));
                            this.SetPassword(reader.GetString(5));
                            this.SetUserFirstName(reader.GetString(6));
                            this.SetUserLastName(reader.GetString(7));
                            this.SetUserRemarks(reader.GetString(8));
                            this.SetRedirectVirtDirForUser(reader.GetString(9));
                            this.SetRedirectVirtDirForCompany(reader.GetString(10));
                            this.SetThreeLetterICAOCode(reader.GetString(11));
                            this.SetValidTo(reader.GetString(12));
                            // A null rights column here and in column 14 counts as granted.
                            if (!(reader.GetValue(13) is DBNull))
                            {
                                this.SetSearchRights(reader.GetBoolean(13));
                            }
                            else
                            {
                                this.SetSearchRights(true);
                            }
                            if (!(reader.GetValue(14) is DBNull))
                            {
                                this.SetWriteMsgRights(reader.GetBoolean(14));
                            }
                            else
                            {
                                this.SetWriteMsgRights(true);
                            }
                        }
                        else
                        {
                            // No row for this name: the virtual hook throws by default, and a
                            // subclass may override it.
                            this.ThrowInvalidationException(sUserName);
                        }
                    }
                }
            }
        }

        protected virtual void SetPassword(string sPassword)
        {
            this._sPassword = sPassword;
        }

        protected virtual void SetPPSName(string sPPSName)
        {
            this._sPPSName = sPPSName;
        }

        protected virtual void SetRedirectVirtDirForCompany(string sRedirectVirtDirForCompany)
        {
            this._sRedirectVirtDirForCompany = sRedirectVirtDirForCompany;
        }

        protected virtual void SetRedirectVirtDirForUser(string sRedirectVirtDirForUser)
        {
            this._sRedirectVirtDirForUser = sRedirectVirtDirForUser;
        }

        protected virtual void SetThreeLetterICAOCode(string sThreeLetterICAOCode)
        {
            this._sThreeLetterICAOCode = sThreeLetterICAOCode;
        }

        protected virtual void SetUserFirstName(string sUserFirstName)
        {
            this._sUserFirstName = sUserFirstName;
        }

        protected virtual void SetUserLastName(string sUserLastName)
        {
            this._sUserLastName = sUserLastName;
        }

        protected virtual void SetUserName(string sUserName)
        {
            this._sUserName = sUserName;
        }

        protected virtual void SetUserRemarks(string sUserRemarks)
        {
            this._sUserRemarks = sUserRemarks;
        }

        protected virtual void SetValidTo(string sValidTo)
        {
            this._sValidTo = sValidTo;
        }

        protected virtual void SetSearchRights(bool boSearchRights)
        {
            this._boSearchRights = boSearchRights;
        }

        protected virtual void SetWriteMsgRights(bool boWriteMsgRights)
        {
            this._boWriteMsgRights = boWriteMsgRights;
        }


        /// <summary>
        /// Raises a general exception naming the user; LoadCBLoginData calls it when no row is
        /// found.
        /// </summary>
        protected virtual void ThrowInvalidationException(string sUserName)
        {
            throw new Exception("Incorrect login or company record not found for user " + sUserName);
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns the first failure: empty UserName, password
        /// mismatch, inactive account, then the validity stamp. The password comparison ignores
        /// case because both sides are upper-cased.
        /// </summary>
        public UserStatus Validate(string sPassword)
        {
            // A default-constructed instance never loaded data, so its empty UserName always fails
            // here.
            if (string.IsNullOrEmpty(this.UserName))
            {
                return UserStatus.USER_PASSWORD_INVALID;
            }
            bool flag = (Strings.UCase(sPassword) ?? "") != (Strings.UCase(this._sPassword) ?? "");
            if (flag)
            {
                return UserStatus.USER_PASSWORD_INVALID;
            }
            if (!this._boActiveUser)
            {
                return UserStatus.USER_ACCOUNT_INACTIVE;
            }
            // All nines means no expiry, and the clock check is skipped.
            if (Operators.CompareString(this._sValidTo, "999999999999", false) == 0)
            {
                return UserStatus.VALID;
            }
            // All zeros marks the company account as closed, whatever the time.
            if (Operators.CompareString(this._sValidTo, "000000000000", false) == 0)
            {
                return UserStatus.COMPANY_ACCOUNT_CLOSED;
            }
            // Now is formatted as yyyyMMddHHmm and compared as text. With equal-length digit
            // strings this orders like time, so the account times out once the current minute is
            // later than ValidTo, and the exact minute of ValidTo still passes.
            if (Operators.CompareString(Strings.Format(DateTime.Now, "yyyyMMddHHmm").ToString(), this._sValidTo, false) > 0)
            {
                return UserStatus.COMPANY_ACCOUNT_TIMEOUT;
            }
            return UserStatus.VALID;
        }

        // Properties
        public virtual bool ActiveUser
        {
            get
            {
                return this._boActiveUser;
            }
            set
            {
                // The public setters on these properties always throw; values change only through
                // the protected Set methods.
                throw new Exception("Property cannot be set");
            }
        }

        public virtual bool CompanySettingsAdminRights
        {
            get
            {
                return this._boCompanySettingsAdminRights;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string Password
        {
            get
            {
                return this._sPassword;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string PPSName
        {
            get
            {
                return this._sPPSName;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        /// <summary>
        /// Every read runs GetRedirectDirDefault, so every read queries the database.
        /// </summary>
        public string RedirectDirDefault
        {
            get
            {
                return this.GetRedirectDirDefault();
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string RedirectVirtDirForCompany
        {
            get
            {
                // An empty or null company directory falls back to the database default.
                if (string.IsNullOrEmpty(this._sRedirectVirtDirForCompany))
                {
                    return this.RedirectDirDefault;
                }
                return this._sRedirectVirtDirForCompany;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string RedirectVirtDirForUser
        {
            get
            {
                // Fallback chain: the user directory, else the company directory, else the
                // database default. A read costs one query when both stored values are empty.
                if (string.IsNullOrEmpty(this._sRedirectVirtDirForUser))
                {
                    return this.RedirectVirtDirForCompany;
                }
                return this._sRedirectVirtDirForUser;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string ThreeLetterICAOCode
        {
            get
            {
                return this._sThreeLetterICAOCode;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string UserFirstName
        {
            get
            {
                return this._sUserFirstName;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string UserLastName
        {
            get
            {
                return this._sUserLastName;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string UserName
        {
            get
            {
                return this._sUserName;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string UserRemarks
        {
            get
            {
                return this._sUserRemarks;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual bool UserAdminRights
        {
            get
            {
                return this._boAdminRights;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual string ValidTo
        {
            get
            {
                return this._sValidTo;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual bool Secure
        {
            get
            {
                return this._boSecure;
            }
            // The only writable property: it stores the flag and sets WebProtocol to https for
            // true and to http for false.
            set
            {
                this._boSecure = value;
                if (value)
                {
                    this._sWebProtocol = "https";
                }
                else
                {
                    this._sWebProtocol = "http";
                }
            }
        }

        public virtual string WebProtocol
        {
            get
            {
                return this._sWebProtocol;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual bool SearchRights
        {
            get
            {
                return this._boSearchRights;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        public virtual bool WriteMsgRights
        {
            get
            {
                return this._boWriteMsgRights;
            }
            set
            {
                throw new Exception("Property cannot be set");
            }
        }

        /// <summary>
        /// Setter counterpart of get_Link; it always throws, whatever arguments are passed.
        /// </summary>
        public void set_Link(string sFirstPartOfURL = "://www.flightportal.example/", bool boLocalDev = false, bool boSSLPage = false, string value = null)
        {
            throw new Exception("Property cannot be set");
        }

        /// <summary>
        /// Column positions of the account row that LoadCBLoginData reads; the reader uses the same
        /// numbers as literals.
        /// </summary>
        private enum CBUserFields
        {
            PPSName = 0,
            AdminRights = 1,
            CompanySettingsAdminRights = 2,
            ForcedSecureLogin = 3,
            ActiveUserName = 4,
            Password = 5,
            FirstName = 6,
            LastName = 7,
            Remarks = 8,
            IndivUserVirtDirRedirection = 9,
            CompanyVirtDirRedirection = 10,
            CompanyThreeLetterICAOIdentifier = 11,
            CBAccountValidity = 12,
            SearchRights = 13,
            WriteMsgRights = 14
        }

        /// <summary>
        /// Results returned by Validate. VALID covers both the all-nines stamp and a stamp that has
        /// not yet passed.
        /// </summary>
        public enum UserStatus
        {
            VALID = 0,
            USER_PASSWORD_INVALID = 1,
            USER_ACCOUNT_INACTIVE = 2,
            COMPANY_ACCOUNT_TIMEOUT = 3,
            COMPANY_ACCOUNT_CLOSED = 4
        }
    }
}
