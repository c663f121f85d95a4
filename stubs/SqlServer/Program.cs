// Stands in for SQL Server, which these machines lack: a TDS 7.4 listener on 127.0.0.1 that answers
// System.Data.SqlClient (PRELOGIN without encryption, LOGIN7, SQL batches, RPC calls) and hands each
// statement to SQLite, one database file per catalog in a data folder. See README_SqlServer.md.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 0;
            string dataDir = null;
            var schemas = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--schema" && i + 1 < args.Length)
                {
                    string[] kv = args[++i].Split('=', 2);
                    if (kv.Length != 2) return Usage();
                    schemas[kv[0]] = Path.GetFullPath(kv[1]);
                }
                else if (args[i] == "--parent" && i + 1 < args.Length && int.TryParse(args[++i], out int parent))
                    new Thread(() => WatchParent(parent)) { IsBackground = true }.Start();
                else if (port == 0 && int.TryParse(args[i], out int p)) port = p;
                else if (dataDir == null) dataDir = args[i];
                else return Usage();
            }
            if (port <= 0 || dataDir == null) return Usage();
            Directory.CreateDirectory(dataDir);
            var engine = new Engine(Path.GetFullPath(dataDir), schemas);
            foreach (string catalog in schemas.Keys)
                if (!engine.Exists(catalog)) engine.Create(catalog);

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SqlServer stand-in listening on 127.0.0.1," + port + ", data in " + engine.DataDir);
            Console.Out.Flush();
            int spid = 51;
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                var connection = new TdsConnection(client, engine, (ushort)Interlocked.Increment(ref spid));
                new Thread(connection.Run) { IsBackground = true }.Start();
            }
        }

        /// <summary>Ends the stand-in once the process that started it (a test run) is gone.</summary>
        private static void WatchParent(int pid)
        {
            while (true)
            {
                Thread.Sleep(2000);
                try
                {
                    using var parent = Process.GetProcessById(pid);
                    if (parent.HasExited) Environment.Exit(0);
                }
                catch (ArgumentException)
                {
                    Environment.Exit(0);
                }
            }
        }

        private static int Usage()
        {
            Console.Error.WriteLine("usage: SqlServer <port> <data folder> [--schema Catalog=schema.sql]... [--parent pid]");
            return 2;
        }
    }
}
