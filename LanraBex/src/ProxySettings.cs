using System;

namespace LanraBex
{
    /// <summary>
	/// Sets the proxy settings
	/// </summary>

	public class ProxySettings : ICloneable
    {
        public enum AutoProxySettings
        {
            /// <summary>
            /// Default is 0, so an uninitialised AutoProxySettings value means Default.
            /// </summary>
            Default  = 0,
            System = 1
        }
        /// <summary>
        /// Member names double as the stored text values, so renaming a member changes which stored
        /// strings match.
        /// </summary>
        public enum ProxyOptions
        {
            AUTO,
            YES,
            NO
        }

         public enum ProxyAuthOptions
        {
            YES,
            NO
        }

        public enum SystemProxyOptions
        {
            YES,
            NO
        }

        
        /// <summary>
        /// Use Proxy.
        /// </summary>
        public string UseProxy { get; set; }

        /// <summary>
        /// Auth Proxy.
        /// </summary>
        public string AuthProxy { get; set; }

        /// <summary>
        /// Proxy Address.
        /// </summary>
        public string ProxyAddress { get; set; }
        
        /// <summary>
        /// Proxy Port.
        /// </summary>
        public string ProxyPort { get; set; }

        /// <summary>
        /// Proxy Username.
        /// </summary>
        public string ProxyUsername { get; set; }
        
        /// <summary>
        /// Proxy Password.
        /// </summary>
        public string ProxyPassword { get; set; }

        /// <summary>
        /// Proxy IpTimeOut.
        /// </summary>
        public int IpTimeOut { get; set; } = 0;
        
         /// <summary>
        /// Http Path.
        /// </summary>
         public string HttpPath { get; set; }

        /// <summary>
        /// Use System Proxy.
        /// </summary>
        public string UseSystemProxy { get; set; }
        /// <summary>
        /// Property AutoProxy.
        /// </summary>
        /// <returns>bool</returns>
        public bool AutoProxy
        {
            get
            {
                // Matching ignores case by upper-casing the stored text, so "auto" or "Auto" both
                // match. A null UseProxy throws, and any text other than auto, yes or no makes
                // AutoProxy, SpecificProxy and NoProxy all false.
                if (UseProxy.ToUpper() == ProxyOptions.AUTO.ToString())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Property SpecificProxy.
        /// </summary>
        /// <returns>bool</returns>
        public bool SpecificProxy
        {
            get
            {
                if (UseProxy.ToUpper() == ProxyOptions.YES.ToString())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }      
         
                
        /// <summary>
        /// Property NoProxy.
        /// </summary>
        /// <returns>bool</returns>
        public bool NoProxy
        {
            get
            {
                if (UseProxy.ToUpper() == ProxyOptions.NO.ToString())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
      
       
        /// <summary>
        /// Proxy Auth.
        /// </summary>
        /// <returns>bool</returns>
        public bool ProxyAuth
        {
            get
            {
                // Only "yes" in any case turns authentication on. Empty or other text gives false,
                // and null throws.
                if (AuthProxy.ToUpper() == ProxyAuthOptions.YES.ToString())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Proxy System.
        /// </summary>
        /// <returns>bool</returns>
        public bool SystemProxy
        {
            get
            {
                // Any value other than "yes" in any case counts as not using the system proxy.
                // Null throws.
                if (UseSystemProxy.ToUpper() == SystemProxyOptions.YES.ToString())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Property AutoProxySetting, the actual setting to be used within
        /// the library.
        /// </summary>
        /// <returns>AutoProxySettings</returns>
        public AutoProxySettings AutoProxySetting
        {
            get
            {
                // This depends only on UseSystemProxy and ignores the UseProxy mode.
                if (SystemProxy)
                {
                    return AutoProxySettings.System;
                }
                else
                {
                    return AutoProxySettings.Default;
                }
            }
        }

        /// <summary>
        /// Implement ICloneable
        /// </summary>
        /// <returns>object</returns>
        public object Clone()
        {
            // This is a shallow copy. Every property is a string or an int, so setting a property
            // on the copy leaves the original unchanged.
            return this.MemberwiseClone();
        }
        
        
    }
}
