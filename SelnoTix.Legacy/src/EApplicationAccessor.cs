/*
 * Holds the process-wide application instance in a static field and exposes it, along with its
 * generic manager repository, to legacy code. SetApplicationInstance must run first; until then,
 * or after it is given null, both getters throw.
 */
using SelnoTix.Domain.ASInterfaces.ApplicationInterface;
using SelnoTix.Domain.ASInterfaces.ManagerInterfaces.ManagerRepository;
using System;

namespace SelnoTix.Legacy
{
    public class EApplicationAccessor
    {
        protected EApplicationAccessor()
        {
        }
        private static IASApplication s_ApplicationInstance;
        public static IASApplication ApplicationInstance
        {
            get
            {
                if(s_ApplicationInstance == null)
                {
                    throw new Exception("Application instance is not set. Invoke 'StartApplication' at startup.");
                }
                return s_ApplicationInstance;
            }
        }

        /// <summary>
        /// Each read goes through ApplicationInstance, so it throws in the same way when no
        /// instance is set.
        /// </summary>
        public static IGenericManagersRepository GenericInstance
        {
            get => ApplicationInstance.GenericManagerRepository;
        }

        public static void SetApplicationInstance(IASApplication appInstance)
        {
            s_ApplicationInstance = appInstance;
        }
    }
}
