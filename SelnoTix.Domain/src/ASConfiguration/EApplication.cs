/*
 * Sets up and hands out one shared application object that gives access to the manager
 * repositories. StartApplication must run first, because it stores the manager factory. Instance
 * then creates the object on first use, and the constructor builds a generic managers repository
 * from that factory and registers the object with EApplicationAccessor. The static helpers
 * GenericInstance, DefaultUserInstance and UserInstance all go through Instance, so before
 * StartApplication they throw EApplicationException. Every static member is read and written under
 * s_StaticMemberLock.
 */
using System;
using ASInterfaces.UserInterfaces;
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Domain.ASInterfaces.ApplicationInterface;
using SelnoTix.Domain.Configurations.Exceptions;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using SelnoTix.Domain.ManagerRepository;
using SelnoTix.Legacy;


namespace ASConfiguration {
    public class EApplication : IASApplication {

        #region MEMBER VARIABLES

        /// <summary>
        /// Built by initialiseApplication and replaced each time that method runs; readers reach it
        /// through GenericManagerRepository, which checks initialisation first.
        /// </summary>
        IGenericManagersRepository m_GenericManagerRepository;

        #endregion

        #region STATIC MEMBER VARIABLES

        static object s_StaticMemberLock = new object(); // This object is used to ensure thread safety for static members

        /// <summary>
        /// Created lazily by Instance, never directly; validateInitialisation needs both this and
        /// s_ManagerFactory set.
        /// </summary>
        static EApplication s_Application = null;
        static IManagerFactory s_ManagerFactory = null;

        #endregion

        #region  CONSTRUCTION

        /// <summary>
        /// Protected, so outside code gets the object only through Instance; a null factory throws
        /// before anything is built.
        /// </summary>
        protected EApplication(IManagerFactory factory) {
            if (factory == null) {
                throw new EApplicationException("Illegal manager factory specified in Application startup.", SeverityLevel.Exception);
            }

            this.initialiseApplication(factory);
        }

        /// <summary>
        /// Gets the single Application instance.
        /// </summary>
        public static IASApplication Instance {
            // Creation happens inside the lock so concurrent first calls build only one object;
            // the read after the lock returns what was assigned inside it.
            get {
                lock (s_StaticMemberLock) {
                    if (s_Application == null) {
                        if (s_ManagerFactory == null) {
                            throw new EApplicationException("'StartApplication' must be invoked before accessing Application Instance.", SeverityLevel.Exception);
                        }

                        s_Application = new EApplication(s_ManagerFactory);
                    }
                }

                return s_Application;
            }
        }

        public static IGenericManagersRepository GenericInstance {
            get {
                return Instance.GenericManagerRepository;
            }
        }


        public static IUserSpecificManagersRepository DefaultUserInstance {
            get {
                // With no current user the result is null rather than a repository; GetCurrentUser
                // is called once for the check and again for the lookup.
                if( GenericInstance.ApplicationSettings.GetCurrentUser() is null ) {
                    return null;
                }

                return UserInstance( GenericInstance.ApplicationSettings.GetCurrentUser() );
            }
        }


        public static IUserSpecificManagersRepository UserInstance( ASInterfaces.UserInterfaces.IUser user ) {
            return Instance.GenericManagerRepository.UserInstance( user );
        }


        /// <summary>
        /// Callers must run this before any other member; a null factory throws before the stored
        /// factory is touched.
        /// </summary>
        public static void StartApplication(IManagerFactory factory) {
            lock (s_StaticMemberLock) {
                if (factory == null) {
                    throw new EApplicationException("Illegal manager factory specified for 'StartApplication' method.", SeverityLevel.Exception);
                }

                // Instance is read on the next line while this lock is still held, which works
                // because C# locks are reentrant for the same thread.
                s_ManagerFactory = factory;

                // injecting the singleton object into the Global variable for software in developement.
                // This is done to maintain backwards compatibility.
                EApplicationAccessor.SetApplicationInstance(EApplication.Instance);

                // Instance has just returned the object, so this re-runs initialisation with the
                // new factory and rebuilds the repository of an object that already existed.
                if (s_Application != null) {
                    s_Application.initialiseApplication(s_ManagerFactory);
                }

            }
        }
        #endregion


        #region IApplication implementations

        public IGenericManagersRepository GenericManagerRepository {
            get {
                validateInitialisation();

                return m_GenericManagerRepository;
            }
        }


        public IUserSpecificManagersRepository DefaultUserSpecificManagerRepository {
            get {
                validateInitialisation();

                // The as cast yields null when the default repository does not implement
                // IUserSpecificManagersRepository.
                return this.m_GenericManagerRepository.GetDefaultUserManagerRepository() as IUserSpecificManagersRepository ;
            }
        }

        #endregion

        /// <summary>
        /// Virtual so a subclass can change setup; each call replaces the repository and registers
        /// this object again with the accessor.
        /// </summary>
        protected virtual void initialiseApplication(IManagerFactory factory) {
            m_GenericManagerRepository = new MGenericManagersRepository(factory);

            // injecting the singleton object into the Global variable for software in developement, however
            // this is not singleton as the actual singleton will be returned via a property accessor.
            EApplicationAccessor.SetApplicationInstance(this);
        }
 
        protected virtual void validateInitialisation() {
            lock (s_StaticMemberLock) {
                // Both the object and the factory must be set; a missing one throws here instead
                // of giving a null repository.
                if (s_Application == null || s_ManagerFactory == null) {
                    throw new EApplicationException("The application has not been property initialised. Invoke 'StartApplication' before doing anything else in the application.", SeverityLevel.Exception);
                }
            }
        }
    }
}
