using System;
using System.Collections.Generic;
using SelnoTix.Foundation.BeldeZa;
using SelnoTix.Foundation.BeldeZa.BraraFenUserServiceReference;
using SelnoTix.Utility.ASErrorHandling;

namespace SelnoTix.Domain.Configurations.UserRights
{
    public enum EUserRightType
    {
        Admin,
        PlanningOffice,
        PERSPECTIVE_TABLES
    }

    /// <summary>
    /// The rights of a user as the user service gives them (CB user): user administration for Admin
    /// and the perspective tables, company settings administration for the planning office. A user
    /// the service does not give, or a service that cannot be reached, has no rights.
    /// </summary>
    public class MUserRightsManager
    {
        private static readonly ASLog s_Log = ASLogManager.Instance.GetLogger(typeof(MUserRightsManager));
        private readonly Dictionary<string, CBUser> m_Users = new Dictionary<string, CBUser>();

        public static MUserRightsManager Instance { get; } = new MUserRightsManager();

        public bool IsRight(string userName, string password, EUserRightType right)
        {
            var user = GetUser(userName, password);
            if (user == null)
            {
                return false;
            }
            return right == EUserRightType.PlanningOffice ? user.CompanySettingsAdminRights : user.UserAdminRights;
        }

        private CBUser GetUser(string userName, string password)
        {
            var key = userName + "\n" + password;
            lock (m_Users)
            {
                if (!m_Users.TryGetValue(key, out var user))
                {
                    try
                    {
                        user = WebServiceFactoryFacade.GetBraraFenUserService().GetCBUser(userName, password);
                    }
                    catch (Exception e)
                    {
                        s_Log.Warning("The rights of user " + userName + " cannot be read", e);
                        return null;
                    }
                    m_Users[key] = user;
                }
                return user;
            }
        }
    }
}
