/*
 * Builds a SOAP credentials header and attaches it to calls made on a WCF client channel. User
 * opens an OperationContextScope on the channel, adds a SelnoTixCredentials header to that scope's
 * outgoing headers, and returns the scope. Calls on the channel carry the header until the caller
 * disposes the returned object.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace SelnoTix.Services.Security
{
    public enum CredentialType
    {
        SelnoTix = 0,
        BraraFen = 1,
    }

    /// <summary>
    /// The SOAP header that carries the caller's credentials ("SelnoTixCredentials",
    /// http://www.selnotix.dk/security).
    /// </summary>
    [DataContract(Name = "SelnoTixCredentials", Namespace = SelnoTixSecurityContext.Namespace)]
    public class SelnoTixCredentials
    {
        [DataMember(Order = 0)]
        public string Username { get; set; }

        [DataMember(Order = 1)]
        public string Password { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false)]
        public string Account { get; set; }

        [DataMember(Order = 3)]
        public CredentialType Type { get; set; }
    }

    /// <summary>
    /// Attaches the credentials header to every call made on the channel inside the using block.
    /// </summary>
    public static class SelnoTixSecurityContext
    {
        public const string HeaderName = "SelnoTixCredentials";
        public const string Namespace = "http://www.selnotix.dk/security";

        public static IDisposable User(IClientChannel channel, string username, string password, string account = null)
        {
            // The scope must exist before OperationContext.Current is read, because Current is the
            // context this scope installs.
            var scope = new OperationContextScope(channel);
            // Type is always SelnoTix here, whatever the other arguments are.
            var credentials = new SelnoTixCredentials { Username = username, Password = password, Account = account, Type = CredentialType.SelnoTix };
            // The final true marks the header mustUnderstand, so the receiver has to process it.
            OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(HeaderName, Namespace, credentials, true));
            return scope;
        }
    }
}
