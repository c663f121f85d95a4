/*
 * Keeps one NavigationManager per connection string in a shared static dictionary, made on first
 * request. The date overload resolves through SqlReader's default connection string.
 */
using System;
using System.Collections.Generic;
using SelnoTix.NavigationDatabase.Foundation;
using SelnoTix.NavigationDatabase.Route;

namespace SelnoTix.Domain.ASRoute
{
    /// <summary>
    /// Hands out one NavigationManager per NAV2 connection string. By date it gives the configured
    /// NAV2 database (the "NAV2" connection string).
    /// </summary>
    public static class NavigationDataManagerAccessor
    {
        private static readonly Dictionary<string, NavigationManager> s_Managers = new Dictionary<string, NavigationManager>();

        public static NavigationManager Instance(string connectionString)
        {
            // Lookup and insertion run under one lock, so concurrent first calls cannot build two
            // managers or make Add throw on a duplicate key.
            lock (s_Managers)
            {
                NavigationManager manager;
                // A null and an empty connection string both map to the "" key and share one
                // manager.
                if (!s_Managers.TryGetValue(connectionString ?? "", out manager))
                {
                    manager = new NavigationManager(connectionString);
                    s_Managers.Add(connectionString ?? "", manager);
                }
                return manager;
            }
        }

        public static NavigationManager Instance(DateTime date, bool shouldCleanUnloadTimeZone = false)
        {
            return Instance(new SqlReader().ConnectionString);
        }
    }
}
