/*
 * Pairs one NAV2 database connection with the handler that answers queries over it. The manager
 * builds a NavigationRepository from the connection string and then a NavigationHandler over that
 * same repository, so both properties always share one repository.
 */
using NavigationDatabase.Route;

namespace SelnoTix.NavigationDatabase.Route
{
    /// <summary>One NAV2 database: its repository and the handler over it.</summary>
    public class NavigationManager
    {
        public NavigationManager(string connectionString)
        {
            this.Repository = new NavigationRepository(connectionString);
            this.NavigationHandler = new NavigationHandler(this.Repository);
        }

        public NavigationRepository Repository { get; private set; }
        public NavigationHandler NavigationHandler { get; private set; }
    }

    public partial class NavigationHandler
    {
        private readonly NavigationRepository m_Repository;

        public NavigationHandler(NavigationRepository repository)
        {
            m_Repository = repository;
        }

        /// <summary>The production version of the NAV2 data (MetaInformation).</summary>
        public string GetNavigationDatabaseProductionToolVersion()
        {
            // Delegates to the repository's reader.
            return m_Repository.Reader.GetProductionToolVersion();
        }
    }
}
