using System;
using System.Collections.Generic;
using ASInterfaces.UserInterfaces;
using SelnoTix.Domain.ASInterfaces.DependencyInjection;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ASInterfaces.SettingsInterfaces;
using SelnoTix.Domain.Configurations;
using SelnoTix.Domain.Configurations.Exceptions;
using SelnoTix.Domain.Users;
using SelnoTix.Utility.ASErrorHandling;
using Unity;

namespace SelnoTix.Domain.ManagerRepository
{
    /// <summary>
    /// The managers shared by all users: the application settings, the licence manager and one
    /// manager repository per user, whose managers the factory creates.
    /// </summary>
    public class MGenericManagersRepository : IGenericManagersRepository
    {
        private readonly IManagerFactory m_Factory;
        private readonly Dictionary<long, MUserSpecificManagersRepository> m_UserRepositories = new Dictionary<long, MUserSpecificManagersRepository>();
        private readonly object m_Lock = new object();
        private IDomainSettings m_ApplicationSettings;

        /// <summary>
        /// Registers the users' licence manager and settings (given the user) unless the program
        /// registered its own.
        /// </summary>
        public MGenericManagersRepository(IManagerFactory factory)
        {
            m_Factory = factory;
            if (!ASServiceLocator.Services.IsRegistered<IMUserLicenseManager>())
            {
                ASServiceLocator.Services.RegisterInstance<IMUserLicenseManager>(new MUserLicenseManager());
            }
            if (!ASServiceLocator.Services.IsRegistered<IUserSettings>())
            {
                ASServiceLocator.Services.RegisterType<IUserSettings, MUserSettings>();
            }
        }

        public IDomainSettings ApplicationSettings
        {
            get
            {
                lock (m_Lock)
                {
                    return m_ApplicationSettings ?? (m_ApplicationSettings = new MDomainSettings());
                }
            }
        }

        /// <summary>The repository of the current user, or null when there is none.</summary>
        public IManagersRepository GetDefaultUserManagerRepository()
        {
            var user = ApplicationSettings.GetCurrentUser();
            return user == null ? null : UserInstance(user);
        }

        /// <summary>One repository per user id, created on first use.</summary>
        public IUserSpecificManagersRepository UserInstance(IUser user)
        {
            if (user == null)
            {
                throw new EApplicationException("No user given for the user specific managers.", SeverityLevel.Exception);
            }
            lock (m_Lock)
            {
                if (!m_UserRepositories.TryGetValue(user.Id, out var repository))
                {
                    repository = new MUserSpecificManagersRepository(m_Factory, user);
                    m_UserRepositories[user.Id] = repository;
                }
                return repository;
            }
        }

        /// <summary>
        /// The licence manager the program registered in the service locator; without one no licence
        /// can be read and this throws.
        /// </summary>
        public IMUserLicenseManager GetUserLicenseManager()
        {
            if (!ASServiceLocator.Services.IsRegistered<IMUserLicenseManager>())
            {
                throw new EApplicationException("No user licence manager is registered.", SeverityLevel.Exception);
            }
            return ASServiceLocator.Services.Resolve<IMUserLicenseManager>();
        }

        public object ResolveManager(Type managerType)
        {
            return ASServiceLocator.Services.IsRegistered(managerType) ? ASServiceLocator.Services.Resolve(managerType) : null;
        }
    }
}
