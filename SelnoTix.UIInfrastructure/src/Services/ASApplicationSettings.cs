using System;
using System.IO;

namespace SelnoTix.UIInfrastructure.Services
{
    /// <summary>
    /// Where the shell keeps what the user arranged on screen (layouts and the like).
    /// </summary>
    public static class ASApplicationSettings
    {
        /// <summary>
        /// The user's folder for screen layouts, created when missing.
        /// </summary>
        public static string GetUserInterfacePersistenceFolder()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SelnoTix", "UserInterface");
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
