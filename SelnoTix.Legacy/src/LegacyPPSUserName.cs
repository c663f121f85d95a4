/*
 * Holds one username string and splits it into a fixed three-character account prefix and the
 * remaining name part. Validity is computed from the stored string each time it is read. The
 * prefix and name part are only readable when the name is valid, and their setters always throw
 * NotSupportedException.
 */
using System;
using System.ComponentModel;

namespace SelnoTix.Legacy
{
    public class LegacyPPSUserName : ASInterfaces.UserInterfaces.IUserName, INotifyPropertyChanged
    {        
        #region Events ...

        public event PropertyChangedEventHandler PropertyChanged;        

        #endregion Events ...

        #region Properties ...

        public string AccountPrefix
        {
            get {
                // For "ABCjoe" this returns "ABC". A string of three or fewer characters throws
                // instead.
                if (IsValid == true)
                    return m_UserName.Substring(0, 3);
                else
                    throw new Exception("Username not valid");                
            }
            set {
                throw new NotSupportedException();   
            }
        }

        public bool IsValid
        {
            get {
                if (String.IsNullOrEmpty(m_UserName) == true)
                    return false;
                // The length must be more than three so the name part is never empty. For example,
                // "ABCD" is valid and its name part is "D".
                if (m_UserName.Length <= 3)
                    return false;                
                return true;
            }
        }

        public string NamePart
        {
            get
            {
                if (IsValid == true)
                    return m_UserName.Substring(3);
                else
                    throw new Exception("Username not valid");
            }
            set
            {
                throw new NotSupportedException();
            }           
        }

        public string UserName
        {
            get { return m_UserName; }            
        }

        #endregion Properties ...

        #region Fields ...

        private string m_AccountPrefix;
        private bool m_IsValid;
        private string m_NamePart;
        private string m_UserName;

        #endregion Fields ...

        #region Constructor/Destructor ...

        /// <summary>
        /// The value is stored as given. Null or short input is accepted here and only makes
        /// IsValid false later.
        /// </summary>
        public LegacyPPSUserName(string Username)
        {
            m_UserName = Username;   
        }

        #endregion Constructor/Destructor ...
    }
}
