using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SelnoTix.Tests
{
    /// <summary>
    /// Starts stubs/SqlServer (the SQL Server stand-in) on a free port of 127.0.0.1 with a temp data
    /// folder, and stops it on Dispose. Use as IClassFixture&lt;SqlServerFixture&gt;: point the
    /// program's connection-string setting at ConnectionString(catalog), make the catalog with
    /// CreateCatalog(catalog, "Folder/schema/x.sql"), put the test's rows in with Execute and
    /// read what the program wrote with Scalar.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        private readonly Process _process;
        private readonly List<string> _output = new List<string>();

        public int Port { get; }
        public string DataFolder { get; }
        public static string RepoRoot { get; } = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(ThisFile()), "..", ".."));

        public SqlServerFixture()
        {
            DataFolder = Path.Combine(Path.GetTempPath(), "selnotix-sql-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var start = new ProcessStartInfo("dotnet", "\"" + StandInDll() + "\" " + Port + " \"" + DataFolder + "\" --parent " + Process.GetCurrentProcess().Id)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            _process = Process.Start(start);
            var listening = new ManualResetEventSlim();
            _process.OutputDataReceived += (s, e) => { if (e.Data == null) return; lock (_output) _output.Add(e.Data); if (e.Data.Contains("listening")) listening.Set(); };
            _process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (_output) _output.Add(e.Data); };
            _process.BeginOutputReadLine();
            _process.BeginErrorReadLine();
            if (!listening.Wait(TimeSpan.FromSeconds(60)))
            {
                Dispose();
                throw new InvalidOperationException("SqlServer stand-in did not start: " + string.Join("\n", _output));
            }
        }

        private static string ThisFile([CallerFilePath] string path = "") => path;

        /// <summary>The stand-in's SqlServer.dll, built by the solution build (or here, if missing),
        /// in SELNOTIX_BUILD_DIR's bin/SqlServer or else in stubs/SqlServer/bin.</summary>
        private static string StandInDll()
        {
            string buildDir = Environment.GetEnvironmentVariable("SELNOTIX_BUILD_DIR");
            string bin = string.IsNullOrEmpty(buildDir) ? Path.Combine(RepoRoot, "stubs", "SqlServer", "bin") : Path.Combine(buildDir, "bin", "SqlServer");
            string Newest() => new[] { "Debug", "Release" }.Select(c => Path.Combine(bin, c, "SqlServer.dll"))
                .Where(File.Exists).OrderByDescending(File.GetLastWriteTimeUtc).FirstOrDefault();
            lock (BuildLock)
            {
                string dll = Newest();
                if (dll != null) return dll;
                var build = Process.Start(new ProcessStartInfo("dotnet", "build \"" + Path.Combine(RepoRoot, "stubs", "SqlServer", "SqlServer.csproj") + "\" -nologo -v q")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                });
                string log = build.StandardOutput.ReadToEnd();
                build.WaitForExit();
                return Newest() ?? throw new InvalidOperationException("SqlServer stand-in did not build: " + log);
            }
        }

        private static readonly object BuildLock = new object();

        public string ConnectionString(string catalog) =>
            "Data Source=127.0.0.1," + Port + ";Initial Catalog=" + catalog + ";User ID=selnotix;Password=selnotix";

        /// <summary>Creates the catalog and loads a schema file into it (a path relative to the
        /// repository root, e.g. "SelnoTix.NavigationDatabase/schema/nav2.sql").</summary>
        public void CreateCatalog(string catalog, string schemaPath = null)
        {
            Execute("master", "CREATE DATABASE [" + catalog.Replace("]", "]]") + "]");
            if (schemaPath != null) LoadSchema(catalog, schemaPath);
        }

        /// <summary>Runs a schema file (tables, and "-- PROCEDURE name @a, @b" sections) in a catalog.</summary>
        public void LoadSchema(string catalog, string schemaPath) =>
            Execute(catalog, File.ReadAllText(Path.Combine(RepoRoot, schemaPath)));

        /// <summary>Runs SQL in a catalog (parameters as SqlParameter), returning the rows affected.</summary>
        public int Execute(string catalog, string sql, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(ConnectionString(catalog)))
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs a query in a catalog and returns the first column of its first row.</summary>
        public object Scalar(string catalog, string sql, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(ConnectionString(catalog)))
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
            try
            {
                if (!_process.HasExited) _process.Kill();
                _process.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            _process.Dispose();
            // A later fixture may get this port again: its pooled connections to the stopped server must not be reused.
            SqlConnection.ClearAllPools();
            try { Directory.Delete(DataFolder, true); } catch (IOException) { }
        }
    }
}
