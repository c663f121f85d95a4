// Stands in for the SqlServerTypes.Loader source file of the Microsoft.SqlServer.Types package, which
// loads the native SqlServerSpatial and msvcr DLLs from <root>\SqlServerTypes\x86|x64.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace SqlServerTypesIntegration.SqlServerTypes
{
    public static class Loader
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr LoadLibrary(string libname);

        /// <summary>Loads the native SQL Server types DLLs of this process's bitness, where they are present.</summary>
        public static void LoadNativeAssemblies(string rootApplicationPath)
        {
            string dir = Path.Combine(rootApplicationPath, "SqlServerTypes", IntPtr.Size > 4 ? "x64" : "x86");
            LoadNativeAssembly(dir, "msvcr120.dll");
            LoadNativeAssembly(dir, "SqlServerSpatial140.dll");
        }

        private static void LoadNativeAssembly(string nativeBinaryPath, string assemblyName)
        {
            string path = Path.Combine(nativeBinaryPath, assemblyName);
            if (!File.Exists(path)) return;
            if (LoadLibrary(path) == IntPtr.Zero)
                throw new Exception(string.Format("Error loading {0} (ErrorCode: {1})", assemblyName, Marshal.GetLastWin32Error()));
        }
    }
}
