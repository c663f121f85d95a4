using System;
using System.Runtime.Serialization;
using SelnoTix.Foundation.TalneFen;
using Xunit;

namespace SelnoTix.Tests
{
    public class TalneFenTests
    {
        [DataContract]
        public class RecalcCommand : FCommand
        {
            [DataMember]
            public string Flight { get; set; }
        }

        // Mono's WCF has no named-pipe duplex channel, so the pipe itself is not run here: this
        // checks that the client built for the pipe carries a derived command through the contract.
        [Fact]
        public void NamedPipeClientCarriesDerivedCommands()
        {
            var client = ASServiceCommunicationClient.CreateNamedPipeClient("flights");
            Assert.Equal("net.pipe://localhost/talnefen/flights", client.Endpoint.Address.Uri.ToString());
            var operation = client.Endpoint.Contract.Operations.Find("SendCommand");
            var resolver = operation.Behaviors.Find<System.ServiceModel.Description.DataContractSerializerOperationBehavior>().DataContractResolver;
            var serializer = new DataContractSerializer(typeof(FCommand), new DataContractSerializerSettings { DataContractResolver = resolver });
            var stream = new System.IO.MemoryStream();
            serializer.WriteObject(stream, new RecalcCommand { ContentType = "recalc", Flight = "SLX123" });
            stream.Position = 0;
            var received = Assert.IsType<RecalcCommand>(serializer.ReadObject(stream));
            Assert.Equal("SLX123", received.Flight);
        }
    }
}
