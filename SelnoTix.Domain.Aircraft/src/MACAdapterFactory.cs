/*
 * Supplies aircraft data adapters from one shared factory: callers take Instance, then pass a
 * location to GetAdapter, which turns a directory address into an adapter over its path and
 * rejects every other address kind.
 */
using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Domain.ASInterfaces.AdapterInterfaces;
using SelnoTix.Domain.ASInterfaces.EntityInterfaces;
using SelnoTix.Domain.ASLocation;
using System;
using SelnoTix.Domain.Aircraft.Ressources;

namespace SelnoTix.Domain.Aircraft
{
    public class MACAdapterFactory : IMAdapterFactory<string, IEAircraft>  
    {
        #region singleton

        private static MACAdapterFactory instance; 
        /// <summary>
        /// The private constructor leaves Instance as the only way to get a factory.
        /// </summary>
        private MACAdapterFactory() { } 

        public static MACAdapterFactory Instance
        {
            get
            {
                // The factory is created on first access and reused afterwards.
                if (instance == null)
                {
                    instance = new MACAdapterFactory();
                }

                return instance;
            }
        }
        #endregion

        #region IMAdapterFactory

        public IMGenericAdapter<string, IEAircraft> GetAdapter(IAddress adress)
        {
            if (adress is MDirectoryAddress)
            {
                return new MAircraftAC6Adapter(((MDirectoryAddress)adress).Path);

            }
            else
            {
                // A null address also ends here, because the type test is false for null.
                throw new ASAircraftException(SeverityLevel.error, StringRessource.ERR_DATA_LOCATION_NOT_SUPPORTED, new NotImplementedException(), null);
            }
        }

        #endregion
    }
}
