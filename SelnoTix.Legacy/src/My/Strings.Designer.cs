namespace My.Resources
{
    /// <summary>
    ///   The INI keys of the PPS startup command files (Strings.resx).
    /// </summary>
    internal class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("SelnoTix.Legacy.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        internal static string PPSStartupCmd_CompanyDataDir => ResourceManager.GetString("PPSStartupCmd_CompanyDataDir");
        internal static string PPSStartupCmd_CommonAppDataDir => ResourceManager.GetString("PPSStartupCmd_CommonAppDataDir");
        internal static string PPSStartupCmd_UserTempDir => ResourceManager.GetString("PPSStartupCmd_UserTempDir");
        internal static string InputDataDirPrefix => ResourceManager.GetString("InputDataDirPrefix");
        internal static string PPSCommandPrefix => ResourceManager.GetString("PPSCommandPrefix");
        internal static string PPSSharedMutexNamePrefix => ResourceManager.GetString("PPSSharedMutexNamePrefix");
    }
}
