/*
 * Provides the client proxy, the hosted service class and the routing for the pipe contract. A
 * client made by CreateNamedPipeClient sends calls through the contract. WCF then creates
 * ASServiceCommunication, which hands each call to the static forwarder. The forwarder calls the
 * ASServiceBase that InitializeWCFHost stored in its Service property. FCommand is the payload,
 * carried as a data contract.
 */
using System;

using System.ServiceModel;
using System.ServiceModel.Channels;

using System.Runtime.Serialization;
using SelnoTix.Foundation.WCFExtensions;

namespace SelnoTix.Foundation.TalneFen
{
    public class ASServiceCommunicationClient : ClientBase<IASServiceCommunication>,
                                                IASServiceCommunication
    {
        public static ASServiceCommunicationClient CreateNamedPipeClient(string serviceName)
        {
            NetNamedPipeBinding npBinding = new NetNamedPipeBinding();
            // None matches GetWCFBinding on the host side, because both ends must use the same
            // security mode.
            npBinding.Security.Mode = NetNamedPipeSecurityMode.None;

            EndpointAddress ea = new EndpointAddress(String.Format(ASServiceCommunication.NamedPipeAddressTemplate, serviceName));
            return new ASServiceCommunicationClient(npBinding, ea);
        }

        public ASServiceCommunicationClient(Binding b, EndpointAddress a)
            : base(b, a)
        {
            // The host installs the same resolver, so both ends serialize contract types the same
            // way.
            GenericResolverInstaller.AddGenericResolver<IASServiceCommunication>(this);
        }

        public bool IsHealthy()
        {
            return Channel.IsHealthy();
        }

        public void SendCommand(FCommand command)
        {
            Channel.SendCommand(command);
        }
    }


    public class ASServiceCommunication : IASServiceCommunication
    {
        /// <summary>
        /// The service name fills {0}. Host and client both format this template, so they always
        /// build identical addresses.
        /// </summary>
        public const string NamedPipeAddressTemplate = "net.pipe://localhost/talnefen/{0}";

        #region IASServiceCommunication Members

        public bool IsHealthy()
        {
            return ASServiceCommunicationForwarder.Instance.IsHealthy();
        }

        public void SendCommand(FCommand command)
        {
            ASServiceCommunicationForwarder.Instance.SendCommand(command);
        }

        #endregion
    }

    public class ASServiceCommunicationForwarder : IASServiceCommunication
    {
        /// <summary>
        /// This is created by the static initializer, so Instance is never null, but its Service
        /// stays null until InitializeWCFHost assigns it.
        /// </summary>
        private static ASServiceCommunicationForwarder s_instance = new ASServiceCommunicationForwarder();

        public static ASServiceCommunicationForwarder Instance
        {
            get { return ASServiceCommunicationForwarder.s_instance; }
        }

        private ASServiceCommunicationForwarder()
        {
        }

        public ASServiceBase Service
        {
            get;
            set;
        }

        #region IASServiceCommunication Members

        public bool IsHealthy()
        {
            return Service.IsHealthy();
        }

        public void SendCommand(FCommand command)
        {
            // The service's handler runs on the thread serving the WCF call.
            Service.HandleIncommingCommand(command);
        }



        #endregion
    }

    [ServiceContract]
    public interface IASServiceCommunication
    {
        [OperationContract]
        bool IsHealthy();

        [OperationContract]
        void SendCommand(FCommand command);
    }


    /// <summary>
    /// Only ContentType is serialized. Any member added later needs [DataMember] to cross the pipe.
    /// </summary>
    [DataContract]
    public class FCommand
    {
        [DataMember]
        public string ContentType
        {
            get;
            set;
        }
    }
}
