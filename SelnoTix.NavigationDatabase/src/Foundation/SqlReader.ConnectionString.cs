namespace SelnoTix.NavigationDatabase.Foundation {
    using System.Configuration;

    public partial class SqlReader {
        /// <summary>
        /// Reads the NAV2 database given by connectionString; without one, the "NAV2" connection
        /// string of the application configuration.
        /// </summary>
        public SqlReader(string connectionString = null) {
            if (string.IsNullOrEmpty(connectionString)) {
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings["NAV2"];
                connectionString = setting == null ? null : setting.ConnectionString;
            }
            this.ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }
    }
}
