// Stands in for the message-header reading that Mono's XmlSerializer message formatter leaves out:
// on Mono, [MessageHeader] members of a received message contract stay empty. This behavior reads
// them back from the message (as Mono wrote them) for the proxy and for a service host.
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace MELRIRIA.OpenSpaceService
{
    public partial class DFFileServiceClient
    {
        /// <summary>
        /// Adds the header behavior to this client's endpoint before the base builds the channel.
        /// The runtime built for that channel then uses the wrapped formatters.
        /// </summary>
        protected override IDFFileService CreateChannel()
        {
            this.Endpoint.Behaviors.Add(new MessageHeaderBehavior());
            return base.CreateChannel();
        }
    }

    /// <summary>
    /// Fills the message-header members of received message contracts.
    /// </summary>
    public class MessageHeaderBehavior : IEndpointBehavior
    {
        /// <summary>
        /// No binding parameters or endpoint checks are needed; the work is done in the Apply
        /// methods.
        /// </summary>
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Wraps each operation's existing formatter instead of replacing it. SOAP
            // serialization stays with the original formatter, and only reply reading gains the
            // header pass.
            foreach (ClientOperation operation in clientRuntime.Operations)
                operation.Formatter = new HeaderFormatter { Client = operation.Formatter };
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            foreach (DispatchOperation operation in endpointDispatcher.DispatchRuntime.Operations)
                operation.Formatter = new HeaderFormatter { Dispatch = operation.Formatter };
        }

        /// <summary>
        /// One type serves both sides. A client instance has only Client set and a dispatch
        /// instance only Dispatch, so each must be called only by its own runtime.
        /// </summary>
        private class HeaderFormatter : IClientMessageFormatter, IDispatchMessageFormatter
        {
            public IClientMessageFormatter Client;
            public IDispatchMessageFormatter Dispatch;

            public Message SerializeRequest(MessageVersion messageVersion, object[] parameters)
            {
                return Client.SerializeRequest(messageVersion, parameters);
            }

            public object DeserializeReply(Message message, object[] parameters)
            {
                // The original formatter must build the reply object first; FillHeaders then
                // writes the header values into it.
                object reply = Client.DeserializeReply(message, parameters);
                FillHeaders(reply, message);
                return reply;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                Dispatch.DeserializeRequest(message, parameters);
                // On the service side the message contract is the first parameter. An operation
                // with no parameters gets nothing filled.
                FillHeaders(parameters.Length > 0 ? parameters[0] : null, message);
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                return Dispatch.SerializeReply(messageVersion, parameters, result);
            }

            private static void FillHeaders(object messageContract, Message message)
            {
                if (messageContract == null)
                    return;
                // GetFields returns only public fields, so header members must be public fields,
                // as they are in Messages.cs, to be filled.
                foreach (var field in messageContract.GetType().GetFields())
                {
                    var header = (MessageHeaderAttribute)Attribute.GetCustomAttribute(field, typeof(MessageHeaderAttribute));
                    if (header == null)
                        continue;
                    string name = header.Name ?? field.Name;
                    int index = message.Headers.FindHeader(name, header.Namespace ?? "");
                    // A missing header leaves the field as it was. Otherwise a
                    // DataContractSerializer rooted at the header's name and namespace reads the
                    // value, such as a string for ClientCompanyIdentifier or a ClientInfo array
                    // for SearchResultList.
                    if (index >= 0)
                        field.SetValue(messageContract, new DataContractSerializer(field.FieldType, name, header.Namespace ?? "").ReadObject(message.Headers.GetReaderAtHeader(index)));
                }
            }
        }
    }
}
