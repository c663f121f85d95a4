using System.Collections.Generic;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Domain.Configurations.Mediator.User
{
    /// <summary>
    /// The users logged in during this run of the program, so that a later log-in of the same user
    /// can skip the dialog.
    /// </summary>
    public class MLoginManager
    {
        private static readonly MLoginManager s_Instance = new MLoginManager();

        public static MLoginManager Instance() => s_Instance;

        public Dictionary<IUser, IUser> LoggedInUsers { get; } = new Dictionary<IUser, IUser>();
    }
}
