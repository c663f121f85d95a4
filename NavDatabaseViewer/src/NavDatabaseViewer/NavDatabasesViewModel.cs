/*
 * Root view model of the navigation database browser: it holds the user and the repository and
 * builds the airports, navaids and airways tabs, giving each itself as parent and the same
 * repository.
 */
using ASInterfaces.UserInterfaces;
using GalaSoft.MvvmLight;
using NavigationDatabase.Route;

namespace NavDatabaseViewer
{
    /// <summary>
    /// The view model of NavDatabasesView: the user and the navigation repository that the browser
    /// tabs share.
    /// </summary>
    public class NavDatabasesViewModel : ViewModelBase
    {
        public NavDatabasesViewModel(IUser user, NavigationRepository navRepo, AdditionalProcedureDistanceDataProvider additionalDistances)
        {
            User = user;
            NavRepo = navRepo;
            // Only the airports tab receives the extra-distance provider, which may be null.
            Airports = new AirportsViewModel(this, navRepo, additionalDistances);
            Navaids = new NavaidsViewModel(this, navRepo);
            Airways = new AirwaysViewModel(this, navRepo);
        }

        public IUser User { get; private set; }

        public NavigationRepository NavRepo { get; private set; }

        public AirportsViewModel Airports { get; private set; }

        public NavaidsViewModel Navaids { get; private set; }

        public AirwaysViewModel Airways { get; private set; }
    }
}
