/*
 * Base class for a service that takes commands and health checks over a local named-pipe WCF
 * endpoint and passes them to the subclass. StartService first opens the host and then runs
 * OnStartService. A failure in either step is logged as critical and rethrown. Opening the host
 * registers this instance with the process-wide forwarder, so the ASServiceCommunication objects
 * that WCF creates can reach it. StopService closes the host before OnStopService runs. Subclasses
 * can change the transport by overriding GetWCFBinding and GetWCFEndpointAddress, which
 * InitializeWCFHost reads.
 */
using System;

using SelnoTix.Utility.ASErrorHandling;
using SelnoTix.Foundation.WCFExtensions;

using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;


namespace SelnoTix.Foundation.TalneFen
{
    public abstract class ASServiceBase : IDisposable
    {
        protected ASLog m_log = ASLogManager.Instance.GetLogger(typeof(ASServiceBase));

        protected ServiceHost host;

        public virtual void StartService()
        {
            m_log.Info(String.Format("Starting service: {0}", ServiceName));

            try
            {
                InitializeWCFHost();

                m_log.Info("WCF host initialized");
            }
            catch(Exception e)
            {
                m_log.CriticalError("Error initializing WCF host", e);
                // A bare throw keeps the original stack trace, and OnStartService is never reached
                // when the host fails to open.
                throw;
            }


            try
            {
                OnStartService();
            }
            catch (Exception e)
            {
                m_log.CriticalError("Error during service initialiation", e);
                throw;
            }
        }

        /// <summary>
        /// This must be set before StartService, because it is logged there and substituted into
        /// the pipe address.
        /// </summary>
        public string ServiceName 
        { 
            get; 
            set; 
        }

        public virtual void StopService()
        {
            CloseWCFHost();

            OnStopService();
        }

        // default implemnation uses netpipe endpoint: 
        // derivative types may uitilize other, e.g. netTcp or http;
        protected virtual string GetWCFEndpointAddress()
        {
            return string.Format(ASServiceCommunication.NamedPipeAddressTemplate, 
                                    ServiceName);
        }

        protected virtual System.ServiceModel.Channels.Binding GetWCFBinding()
        {
            // Security mode None matches the binding built in CreateNamedPipeClient, and both ends
            // of the pipe must agree.
            NetNamedPipeBinding binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
            return binding;
        }

        protected virtual void CloseWCFHost()
        {
            host.Close();
        }

        protected virtual void BeforeStartingWCFHost()
        {
            // to be overriden by children
        }
        
        protected virtual void InitializeWCFHost()
        {
            // This runs before Open so that calls arriving once the host listens already have a
            // target. The forwarder is a single static object, so the last service initialized in
            // the process receives all calls.
            ASServiceCommunicationForwarder.Instance.Service = this;

            // The host is given a type, so WCF constructs ASServiceCommunication instances itself,
            // and they reach this service only through the forwarder.
            host = new ServiceHost(typeof(ASServiceCommunication));
            host.AddServiceEndpoint(typeof(IASServiceCommunication), GetWCFBinding(), GetWCFEndpointAddress());

            // The resolver is installed before Open, while the host's description can still be
            // changed.
            GenericResolverInstaller.AddGenericResolver(host);

            host.Open();
        }

        protected abstract void OnStartService();
        protected abstract void OnStopService();

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ((IDisposable)host)?.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        public abstract bool IsHealthy();

        public abstract void HandleIncommingCommand(FCommand command);


    }
}
